namespace CalbeLorAdmin.AddOnWizards {

    /// <summary>
    ///   The add-on wizard's texts (txtres.resx).
    /// </summary>
    internal class txtres {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalbeLorAdmin.AddOnWizards.txtres", typeof(txtres).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string AddOnAlreadyProccessed {
            get { return ResourceManager.GetString("AddOnAlreadyProccessed"); }
        }

        internal static string AddOnAuthoriseFeatures {
            get { return ResourceManager.GetString("AddOnAuthoriseFeatures"); }
        }

        internal static string AddOnClickFinish {
            get { return ResourceManager.GetString("AddOnClickFinish"); }
        }

        internal static string AddOnCompaniesNeedBeUpdated {
            get { return ResourceManager.GetString("AddOnCompaniesNeedBeUpdated"); }
        }

        internal static string AddOnCredentialsError {
            get { return ResourceManager.GetString("AddOnCredentialsError"); }
        }

        internal static string AddOnErrorWhileOpen {
            get { return ResourceManager.GetString("AddOnErrorWhileOpen"); }
        }

        internal static string AddOnFeatureRole {
            get { return ResourceManager.GetString("AddOnFeatureRole"); }
        }

        internal static string AddOnFileDoesntExist {
            get { return ResourceManager.GetString("AddOnFileDoesntExist"); }
        }

        internal static string AddOnFileMenuProcessingFailed {
            get { return ResourceManager.GetString("AddOnFileMenuProcessingFailed"); }
        }

        internal static string AddOnFileProcessingFailed {
            get { return ResourceManager.GetString("AddOnFileProcessingFailed"); }
        }

        internal static string AddOnIncorrectGUID {
            get { return ResourceManager.GetString("AddOnIncorrectGUID"); }
        }

        internal static string AddOnInstallationError {
            get { return ResourceManager.GetString("AddOnInstallationError"); }
        }

        internal static string AddOnInstallationFailed {
            get { return ResourceManager.GetString("AddOnInstallationFailed"); }
        }

        internal static string AddOnInstallationOK {
            get { return ResourceManager.GetString("AddOnInstallationOK"); }
        }

        internal static string AddOnNotExistsInDatabase {
            get { return ResourceManager.GetString("AddOnNotExistsInDatabase"); }
        }

        internal static string AddOnPackageClientFileWarning {
            get { return ResourceManager.GetString("AddOnPackageClientFileWarning"); }
        }

        internal static string AddOnPackageFilter {
            get { return ResourceManager.GetString("AddOnPackageFilter"); }
        }

        internal static string AddOnPackageNoSignatureProceed {
            get { return ResourceManager.GetString("AddOnPackageNoSignatureProceed"); }
        }

        internal static string AddOnPackageNotSigned {
            get { return ResourceManager.GetString("AddOnPackageNotSigned"); }
        }

        internal static string AddOnPackageSignatureAnomalyWarning {
            get { return ResourceManager.GetString("AddOnPackageSignatureAnomalyWarning"); }
        }

        internal static string AddOnPackageSignatureTrustCA {
            get { return ResourceManager.GetString("AddOnPackageSignatureTrustCA"); }
        }

        internal static string AddOnPackageSignatureWarning {
            get { return ResourceManager.GetString("AddOnPackageSignatureWarning"); }
        }

        internal static string AddOnPackageSigned {
            get { return ResourceManager.GetString("AddOnPackageSigned"); }
        }

        internal static string AddOnProcessFailed {
            get { return ResourceManager.GetString("AddOnProcessFailed"); }
        }

        internal static string AddOnProcessOK {
            get { return ResourceManager.GetString("AddOnProcessOK"); }
        }

        internal static string AddOnSelectFile {
            get { return ResourceManager.GetString("AddOnSelectFile"); }
        }

        internal static string AddOnTooLarge {
            get { return ResourceManager.GetString("AddOnTooLarge"); }
        }

        internal static string AddOnUpgradeDifferentType {
            get { return ResourceManager.GetString("AddOnUpgradeDifferentType"); }
        }

        internal static string AddOnUpgradeFailed {
            get { return ResourceManager.GetString("AddOnUpgradeFailed"); }
        }

        internal static string AddOnUpgradeQuestion {
            get { return ResourceManager.GetString("AddOnUpgradeQuestion"); }
        }

        internal static string AddOnUpgradeVersionEqual {
            get { return ResourceManager.GetString("AddOnUpgradeVersionEqual"); }
        }

        internal static string AddOnValidationFailed {
            get { return ResourceManager.GetString("AddOnValidationFailed"); }
        }

        internal static string AddOnWizardNext {
            get { return ResourceManager.GetString("AddOnWizardNext"); }
        }

        internal static string AddOnWizardUpgradeFailed {
            get { return ResourceManager.GetString("AddOnWizardUpgradeFailed"); }
        }

        internal static string RequireAllClientsToBeLoggedOutDuringInstallation {
            get { return ResourceManager.GetString("RequireAllClientsToBeLoggedOutDuringInstallation"); }
        }

        internal static string RestartServer {
            get { return ResourceManager.GetString("RestartServer"); }
        }

        internal static string ServerIsRestarting {
            get { return ResourceManager.GetString("ServerIsRestarting"); }
        }
    }
}
