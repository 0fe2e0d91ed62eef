namespace CalbeLorAdmin.AdminAPI
{
    /// <summary>Why an admin service operation failed; carried to the client in a ResultInfo.</summary>
    public enum ResultCode
    {
        Success = 0,
        AddOnGeneralFail,
        AddOnAlreadyProccessed,
        AddOnFileMenuProcessingFailed,
        AddOnFileProcessingFailed,
        AddOnFileTooLarge,
        AddOnNotExistsInDatabase,
        AddOnNotFirstInstalled,
        AddOnProcessingAlreadyUnderWay,
        AddOnProcessingCannotInstallAddOn,
        AddOnUpgradeDifferentType,
        AddOnUpgradeFailed,
        AddOnUpgradeVersionEqual,
        AddOnValidationFailed,
        AddonInstallationError,
        AddonPackageGenerateFailed,
        InstallerUsersLoggedIn,
        ModelCompilationFailed,
        ModelHasChildren,
        ModelParentDoesNotExist,
        OSExtensionsDeployFault,
        UnexpectedErrorInstalling,

        /// <summary>The client's name for a package over the size limit.</summary>
        FileTooLarge = AddOnFileTooLarge,
        /// <summary>The client's name for users still logged on during an install that needs them out.</summary>
        LoggedOnUsers = InstallerUsersLoggedIn,
        /// <summary>The installer's name for a package of the other kind (core component / add-on).</summary>
        NewPackageCantBeSuperSededBecauseTheyAreOfDifferentFlavours = AddOnUpgradeDifferentType,
        /// <summary>The installer's name for a package whose version is already installed.</summary>
        NewVersionInstallingIsTheSameOrOlderThanExisting = AddOnUpgradeVersionEqual,
        /// <summary>The installer's name for a package that fails validation.</summary>
        ValidationFailed = AddOnValidationFailed
    }
}
