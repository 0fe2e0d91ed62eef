namespace CalbeLorAdmin.MMCSnapIn {

    /// <summary>
    ///   The snap-in's texts and icons (txtres.resx).
    /// </summary>
    internal class txtres {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CalbeLorAdmin.MMCSnapIn.txtres", typeof(txtres).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string Form_TargetAddEditFieldAction {
            get { return ResourceManager.GetString("Form_TargetAddEditFieldAction"); }
        }

        internal static string Form_TargetAddEditFieldGuid {
            get { return ResourceManager.GetString("Form_TargetAddEditFieldGuid"); }
        }

        internal static string Form_TargetAddEditFieldName {
            get { return ResourceManager.GetString("Form_TargetAddEditFieldName"); }
        }

        internal static string Form_TargetAddEditGroupName {
            get { return ResourceManager.GetString("Form_TargetAddEditGroupName"); }
        }

        internal static string Form_TargetAddEditGroupTextForExisting {
            get { return ResourceManager.GetString("Form_TargetAddEditGroupTextForExisting"); }
        }

        internal static string Form_TargetAddEditGuidNotValid {
            get { return ResourceManager.GetString("Form_TargetAddEditGuidNotValid"); }
        }

        internal static string Page_Alert_Email {
            get { return ResourceManager.GetString("Page_Alert_Email"); }
        }

        internal static string Page_Alert_Interval12Hours {
            get { return ResourceManager.GetString("Page_Alert_Interval12Hours"); }
        }

        internal static string Page_Alert_Interval1Day {
            get { return ResourceManager.GetString("Page_Alert_Interval1Day"); }
        }

        internal static string Page_Alert_Interval1Hour {
            get { return ResourceManager.GetString("Page_Alert_Interval1Hour"); }
        }

        internal static string Page_Alert_Interval1Week {
            get { return ResourceManager.GetString("Page_Alert_Interval1Week"); }
        }

        internal static string Page_Alert_Interval2Hours {
            get { return ResourceManager.GetString("Page_Alert_Interval2Hours"); }
        }

        internal static string Page_Alert_Interval30Minutes {
            get { return ResourceManager.GetString("Page_Alert_Interval30Minutes"); }
        }

        internal static string Page_Alert_Interval4Hours {
            get { return ResourceManager.GetString("Page_Alert_Interval4Hours"); }
        }

        internal static string Page_Alert_Interval6Hours {
            get { return ResourceManager.GetString("Page_Alert_Interval6Hours"); }
        }

        internal static string Page_Alert_InvervalZeroMinutes {
            get { return ResourceManager.GetString("Page_Alert_InvervalZeroMinutes"); }
        }

        internal static string Page_Alerts_AlertNameCannotBeEmpty {
            get { return ResourceManager.GetString("Page_Alerts_AlertNameCannotBeEmpty"); }
        }

        internal static string Page_Alerts_AlertTypeDBBackupCompleted {
            get { return ResourceManager.GetString("Page_Alerts_AlertTypeDBBackupCompleted"); }
        }

        internal static string Page_Alerts_AlertTypeLowDiskSpace {
            get { return ResourceManager.GetString("Page_Alerts_AlertTypeLowDiskSpace"); }
        }

        internal static string Page_Alerts_AlertTypeNotDescribed {
            get { return ResourceManager.GetString("Page_Alerts_AlertTypeNotDescribed"); }
        }

        internal static string Page_Alerts_AlertTypeUserLocked {
            get { return ResourceManager.GetString("Page_Alerts_AlertTypeUserLocked"); }
        }

        internal static string Page_Alerts_ErrorOnNode {
            get { return ResourceManager.GetString("Page_Alerts_ErrorOnNode"); }
        }

        internal static string Page_BaseAssignment_AssignAll {
            get { return ResourceManager.GetString("Page_BaseAssignment_AssignAll"); }
        }

        internal static string Page_BaseAssignment_AssignOne {
            get { return ResourceManager.GetString("Page_BaseAssignment_AssignOne"); }
        }

        internal static string Page_BaseAssignment_RemoveAll {
            get { return ResourceManager.GetString("Page_BaseAssignment_RemoveAll"); }
        }

        internal static string Page_BaseAssignment_RemoveOne {
            get { return ResourceManager.GetString("Page_BaseAssignment_RemoveOne"); }
        }

        internal static string Page_Companies_AvailableUsers {
            get { return ResourceManager.GetString("Page_Companies_AvailableUsers"); }
        }

        internal static string Page_Companies_NoParent {
            get { return ResourceManager.GetString("Page_Companies_NoParent"); }
        }

        internal static string Page_Companies_SelectedUsers {
            get { return ResourceManager.GetString("Page_Companies_SelectedUsers"); }
        }

        internal static string Page_Companies_UserAllCompaniesAccess {
            get { return ResourceManager.GetString("Page_Companies_UserAllCompaniesAccess"); }
        }

        internal static string Page_CompanyEdit_btnOK_Click_CompNameReq {
            get { return ResourceManager.GetString("Page_CompanyEdit_btnOK_Click_CompNameReq"); }
        }

        internal static string Page_CompanyEdit_btnOK_Click_CompanyDBNameClash {
            get { return ResourceManager.GetString("Page_CompanyEdit_btnOK_Click_CompanyDBNameClash"); }
        }

        internal static string Page_CompanyEdit_btnOK_Click_CompanyDBNameNotAlphaNumeric {
            get { return ResourceManager.GetString("Page_CompanyEdit_btnOK_Click_CompanyDBNameNotAlphaNumeric"); }
        }

        internal static string Page_CompanyEdit_btnOK_Click_CompanyNameClash {
            get { return ResourceManager.GetString("Page_CompanyEdit_btnOK_Click_CompanyNameClash"); }
        }

        internal static string Page_Features_AddCoreFeature {
            get { return ResourceManager.GetString("Page_Features_AddCoreFeature"); }
        }

        internal static string Page_Features_AddUserDefinedFeature {
            get { return ResourceManager.GetString("Page_Features_AddUserDefinedFeature"); }
        }

        internal static string Page_Features_EditAddOnFeature {
            get { return ResourceManager.GetString("Page_Features_EditAddOnFeature"); }
        }

        internal static string Page_Features_EditCoreFeature {
            get { return ResourceManager.GetString("Page_Features_EditCoreFeature"); }
        }

        internal static string Page_Features_EditUserDefinedFeature {
            get { return ResourceManager.GetString("Page_Features_EditUserDefinedFeature"); }
        }

        internal static string Page_Licence_NoValidLicence {
            get { return ResourceManager.GetString("Page_Licence_NoValidLicence"); }
        }

        internal static string Page_Licence_SystemEnabled {
            get { return ResourceManager.GetString("Page_Licence_SystemEnabled"); }
        }

        internal static string Page_Licence_SystemExpired {
            get { return ResourceManager.GetString("Page_Licence_SystemExpired"); }
        }

        internal static string Page_Licence_SystemNotEnabled {
            get { return ResourceManager.GetString("Page_Licence_SystemNotEnabled"); }
        }

        internal static string Page_SiteProp_EnterDBName {
            get { return ResourceManager.GetString("Page_SiteProp_EnterDBName"); }
        }

        internal static string Page_SiteProp_EnterSQLServerName {
            get { return ResourceManager.GetString("Page_SiteProp_EnterSQLServerName"); }
        }

        internal static string ProgressForm_ConfirmCloseAction {
            get { return ResourceManager.GetString("ProgressForm_ConfirmCloseAction"); }
        }

        internal static string SiteStatus_OnCloud {
            get { return ResourceManager.GetString("SiteStatus_OnCloud"); }
        }

        internal static string SiteStatus_OnPremise {
            get { return ResourceManager.GetString("SiteStatus_OnPremise"); }
        }

        internal static string SnapIn_DisableRestrictedMode {
            get { return ResourceManager.GetString("SnapIn_DisableRestrictedMode"); }
        }

        internal static string SnapIn_Enable {
            get { return ResourceManager.GetString("SnapIn_Enable"); }
        }

        internal static string SnapIn_EnableRestrictedMode {
            get { return ResourceManager.GetString("SnapIn_EnableRestrictedMode"); }
        }

        internal static string SnapIn_RootDisplayName {
            get { return ResourceManager.GetString("SnapIn_RootDisplayName"); }
        }

        internal static string Snapin_CredentialsError {
            get { return ResourceManager.GetString("Snapin_CredentialsError"); }
        }

        internal static string SystemAccountCannotBeRemovedFromACompany {
            get { return ResourceManager.GetString("SystemAccountCannotBeRemovedFromACompany"); }
        }

        internal static string UpdateAllProgressForm_ConfirmCloseAction {
            get { return ResourceManager.GetString("UpdateAllProgressForm_ConfirmCloseAction"); }
        }

        internal static string WebService_AddressNotValid {
            get { return ResourceManager.GetString("WebService_AddressNotValid"); }
        }

        internal static global::System.Drawing.Icon AddNew_16 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("AddNew_16"); }
        }

        internal static global::System.Drawing.Icon Admin_32 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Admin_32"); }
        }

        internal static global::System.Drawing.Icon FeatureManual_16 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("FeatureManual_16"); }
        }

        internal static global::System.Drawing.Icon FeatureNew_16 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("FeatureNew_16"); }
        }

        internal static global::System.Drawing.Icon FeaturesGroup_16 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("FeaturesGroup_16"); }
        }

        internal static global::System.Drawing.Icon UserDisabled_32 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("UserDisabled_32"); }
        }

        internal static global::System.Drawing.Icon User_32 {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("User_32"); }
        }
    }
}
