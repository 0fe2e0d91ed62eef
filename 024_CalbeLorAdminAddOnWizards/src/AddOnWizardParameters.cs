namespace CalbeLorAdmin.AddOnWizards
{
    using CalbeLorAdmin.Controls.Wizard;
    using CalbeLorAdmin.DBSchema.AddOns;
    using CalbeLorAdmin.ManifestSchema;

    /// <summary>Whether the wizard installs a new add-on or upgrades an installed one.</summary>
    internal enum WizardModeEnum
    {
        Install,
        Upgrade
    }

    /// <summary>
    /// What the add-on wizard's pages share: the package chosen, the add-on picked from it, the conflicts found, and
    /// the outcome the summary page shows.
    /// </summary>
    internal class AddOnWizardParametersStub
    {
        public AddOnWizardParametersStub()
        {
            WizardMode = WizardModeEnum.Install;
        }

        public WizardModeEnum WizardMode { get; set; }

        /// <summary>Only core components are offered (and accepted) in core component mode, only add-ons otherwise.</summary>
        public bool CoreComponentMode { get; set; }

        /// <summary>One page does the whole install (every matching add-on of the package) without the conflict pages.</summary>
        public bool SimpleModeWizard { get; set; }

        /// <summary>The server restarts by itself after a restart-needing install (cloud-hosted).</summary>
        public bool CloudHosted { get; set; }

        public string SDBXPath { get; set; }

        public string ComponentName { get; set; }

        /// <summary>The key of the chosen add-on in its component.</summary>
        public string AddOnHash { get; set; }

        public Manifest Manifest { get; set; }

        /// <summary>The installed add-on an upgrade replaces.</summary>
        public int AddOnToBeUpdatedId { get; set; }

        public Manifest AddOnToBeUpdatedManifest { get; set; }

        public RequirementConflicts ReqConflicts { get; set; }

        public FileNameConflicts FileConflicts { get; set; }

        public FeatureConflicts FeatureConflicts { get; set; }

        public IMConflicts IMConflicts { get; set; }

        public string Password { get; set; }

        public bool CredentialsFailed { get; set; }

        public bool ErrorOccurred { get; set; }

        public bool ServerRestarting { get; set; }

        public bool NeedDatabaseUpdate { get; set; }

        public bool NewFeaturesDefined { get; set; }

        /// <summary>One line per add-on installed or failed, for the summary page.</summary>
        public string InstallMessages { get; set; }

        /// <summary>The server's log of a failed install, shown by View log.</summary>
        public string Log { get; set; }
    }

    /// <summary>A page of the add-on wizard.</summary>
    internal class WizardPage : WizardFormPage<AddOnWizardParametersStub>
    {
    }
}
