namespace Telbezo.Palplus.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ".ResX"-Datei erneut, und führen Sie ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TerminalResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TerminalResources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telbezo.Palplus.Resources.TerminalResources", typeof(TerminalResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CheckTeachingScreenInstruction {
            get {
                return ResourceManager.GetString("CheckTeachingScreenInstruction", resourceCulture);
            }
        }
        
        public static string CheckTeachingWizardDescriptionModulePage {
            get {
                return ResourceManager.GetString("CheckTeachingWizardDescriptionModulePage", resourceCulture);
            }
        }
        
        public static string CheckTeachingWizardDescriptionPage1 {
            get {
                return ResourceManager.GetString("CheckTeachingWizardDescriptionPage1", resourceCulture);
            }
        }
        
        public static string CheckTeachingWizardInstructionText1 {
            get {
                return ResourceManager.GetString("CheckTeachingWizardInstructionText1", resourceCulture);
            }
        }
        
        public static string CheckToolCalibrationScreenInstruction {
            get {
                return ResourceManager.GetString("CheckToolCalibrationScreenInstruction", resourceCulture);
            }
        }
        
        public static string CheckToolCalibrationWizardDescriptionPage1 {
            get {
                return ResourceManager.GetString("CheckToolCalibrationWizardDescriptionPage1", resourceCulture);
            }
        }
        
        public static string CheckToolCalibrationWizardDescriptionPage2 {
            get {
                return ResourceManager.GetString("CheckToolCalibrationWizardDescriptionPage2", resourceCulture);
            }
        }
        
        public static string CheckToolCalibrationWizardDescriptionToolPage {
            get {
                return ResourceManager.GetString("CheckToolCalibrationWizardDescriptionToolPage", resourceCulture);
            }
        }
        
        public static string CheckToolCalibrationWizardInstructionText1 {
            get {
                return ResourceManager.GetString("CheckToolCalibrationWizardInstructionText1", resourceCulture);
            }
        }
        
        public static string CheckToolCalibrationWizardInstructionText2 {
            get {
                return ResourceManager.GetString("CheckToolCalibrationWizardInstructionText2", resourceCulture);
            }
        }
        
        public static string CheckToolCalibrationWizardInstructionText3 {
            get {
                return ResourceManager.GetString("CheckToolCalibrationWizardInstructionText3", resourceCulture);
            }
        }
        
        public static string ColumnHeader_ActualTeachPoint {
            get {
                return ResourceManager.GetString("ColumnHeader_ActualTeachPoint", resourceCulture);
            }
        }
        
        public static string ColumnHeader_NeedleGuide {
            get {
                return ResourceManager.GetString("ColumnHeader_NeedleGuide", resourceCulture);
            }
        }
        
        public static string ColumnHeader_Position {
            get {
                return ResourceManager.GetString("ColumnHeader_Position", resourceCulture);
            }
        }
        
        public static string DefaultJobName {
            get {
                return ResourceManager.GetString("DefaultJobName", resourceCulture);
            }
        }
        
        public static string DescriptionText_AddModule {
            get {
                return ResourceManager.GetString("DescriptionText_AddModule", resourceCulture);
            }
        }
        
        public static string DescriptionText_ChangePassword {
            get {
                return ResourceManager.GetString("DescriptionText_ChangePassword", resourceCulture);
            }
        }
        
        public static string DescriptionText_MakeUserBackup {
            get {
                return ResourceManager.GetString("DescriptionText_MakeUserBackup", resourceCulture);
            }
        }
        
        public static string DescriptionText_SetMachineName {
            get {
                return ResourceManager.GetString("DescriptionText_SetMachineName", resourceCulture);
            }
        }
        
        public static string DeviceFunction_VAxis {
            get {
                return ResourceManager.GetString("DeviceFunction_VAxis", resourceCulture);
            }
        }
        
        public static string DeviceFunction_WAxis {
            get {
                return ResourceManager.GetString("DeviceFunction_WAxis", resourceCulture);
            }
        }
        
        public static string DeviceFunction_XAxis {
            get {
                return ResourceManager.GetString("DeviceFunction_XAxis", resourceCulture);
            }
        }
        
        public static string DeviceFunction_YAxis {
            get {
                return ResourceManager.GetString("DeviceFunction_YAxis", resourceCulture);
            }
        }
        
        public static string DeviceFunction_ZAxis {
            get {
                return ResourceManager.GetString("DeviceFunction_ZAxis", resourceCulture);
            }
        }
        
        public static string DialogText_CopyJobFailed {
            get {
                return ResourceManager.GetString("DialogText_CopyJobFailed", resourceCulture);
            }
        }
        
        public static string DialogText_CopyMethodFailed {
            get {
                return ResourceManager.GetString("DialogText_CopyMethodFailed", resourceCulture);
            }
        }
        
        public static string DialogText_CreateJobFailed {
            get {
                return ResourceManager.GetString("DialogText_CreateJobFailed", resourceCulture);
            }
        }
        
        public static string DialogText_CreateMethodFailed {
            get {
                return ResourceManager.GetString("DialogText_CreateMethodFailed", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteJob {
            get {
                return ResourceManager.GetString("DialogText_DeleteJob", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteJobFailed {
            get {
                return ResourceManager.GetString("DialogText_DeleteJobFailed", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteJobNotAllowed {
            get {
                return ResourceManager.GetString("DialogText_DeleteJobNotAllowed", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteMethod {
            get {
                return ResourceManager.GetString("DialogText_DeleteMethod", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteMethodFailed {
            get {
                return ResourceManager.GetString("DialogText_DeleteMethodFailed", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteMethodNotAllowed {
            get {
                return ResourceManager.GetString("DialogText_DeleteMethodNotAllowed", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteScript {
            get {
                return ResourceManager.GetString("DialogText_DeleteScript", resourceCulture);
            }
        }
        
        public static string DialogText_DeleteScriptFailed {
            get {
                return ResourceManager.GetString("DialogText_DeleteScriptFailed", resourceCulture);
            }
        }
        
        public static string DialogText_DiffrentChromatographObjects {
            get {
                return ResourceManager.GetString("DialogText_DiffrentChromatographObjects", resourceCulture);
            }
        }
        
        public static string DialogText_ImportInvaldFilename {
            get {
                return ResourceManager.GetString("DialogText_ImportInvaldFilename", resourceCulture);
            }
        }
        
        public static string DialogText_ImportScriptFailed {
            get {
                return ResourceManager.GetString("DialogText_ImportScriptFailed", resourceCulture);
            }
        }
        
        public static string DialogText_ImportScriptIsInvalid {
            get {
                return ResourceManager.GetString("DialogText_ImportScriptIsInvalid", resourceCulture);
            }
        }
        
        public static string DialogText_InvalidMethodParameters {
            get {
                return ResourceManager.GetString("DialogText_InvalidMethodParameters", resourceCulture);
            }
        }
        
        public static string DialogText_InvalidParameters {
            get {
                return ResourceManager.GetString("DialogText_InvalidParameters", resourceCulture);
            }
        }
        
        public static string DialogText_InvalidSampleParameters {
            get {
                return ResourceManager.GetString("DialogText_InvalidSampleParameters", resourceCulture);
            }
        }
        
        public static string DialogText_JobRefused {
            get {
                return ResourceManager.GetString("DialogText_JobRefused", resourceCulture);
            }
        }
        
        public static string DialogText_MethodExists {
            get {
                return ResourceManager.GetString("DialogText_MethodExists", resourceCulture);
            }
        }
        
        public static string DialogText_MethodWarning {
            get {
                return ResourceManager.GetString("DialogText_MethodWarning", resourceCulture);
            }
        }
        
        public static string DialogText_MoveJobFailed {
            get {
                return ResourceManager.GetString("DialogText_MoveJobFailed", resourceCulture);
            }
        }
        
        public static string DialogText_SaveTeachPoints {
            get {
                return ResourceManager.GetString("DialogText_SaveTeachPoints", resourceCulture);
            }
        }
        
        public static string DialogTitle_AutomaticAccessLevelReset {
            get {
                return ResourceManager.GetString("DialogTitle_AutomaticAccessLevelReset", resourceCulture);
            }
        }
        
        public static string DialogTitle_ChangeAccessLevel {
            get {
                return ResourceManager.GetString("DialogTitle_ChangeAccessLevel", resourceCulture);
            }
        }
        
        public static string DialogTitle_ChangeRobotType {
            get {
                return ResourceManager.GetString("DialogTitle_ChangeRobotType", resourceCulture);
            }
        }
        
        public static string DialogTitle_ConfirmStop {
            get {
                return ResourceManager.GetString("DialogTitle_ConfirmStop", resourceCulture);
            }
        }
        
        public static string DialogTitle_CopyBackup {
            get {
                return ResourceManager.GetString("DialogTitle_CopyBackup", resourceCulture);
            }
        }
        
        public static string DialogTitle_CopyModule {
            get {
                return ResourceManager.GetString("DialogTitle_CopyModule", resourceCulture);
            }
        }
        
        public static string DialogTitle_CreateStatusSnapshot {
            get {
                return ResourceManager.GetString("DialogTitle_CreateStatusSnapshot", resourceCulture);
            }
        }
        
        public static string DialogTitle_DeleteModule {
            get {
                return ResourceManager.GetString("DialogTitle_DeleteModule", resourceCulture);
            }
        }
        
        public static string DialogTitle_DeleteSubcomponent {
            get {
                return ResourceManager.GetString("DialogTitle_DeleteSubcomponent", resourceCulture);
            }
        }
        
        public static string DialogTitle_EditParameter {
            get {
                return ResourceManager.GetString("DialogTitle_EditParameter", resourceCulture);
            }
        }
        
        public static string DialogTitle_EnterDate {
            get {
                return ResourceManager.GetString("DialogTitle_EnterDate", resourceCulture);
            }
        }
        
        public static string DialogTitle_EnterTime {
            get {
                return ResourceManager.GetString("DialogTitle_EnterTime", resourceCulture);
            }
        }
        
        public static string DialogTitle_Error {
            get {
                return ResourceManager.GetString("DialogTitle_Error", resourceCulture);
            }
        }
        
        public static string DialogTitle_ExecuteTask {
            get {
                return ResourceManager.GetString("DialogTitle_ExecuteTask", resourceCulture);
            }
        }
        
        public static string DialogTitle_ExportDeviceConfig {
            get {
                return ResourceManager.GetString("DialogTitle_ExportDeviceConfig", resourceCulture);
            }
        }
        
        public static string DialogTitle_ExportTemplates {
            get {
                return ResourceManager.GetString("DialogTitle_ExportTemplates", resourceCulture);
            }
        }
        
        public static string DialogTitle_ImportDeviceConfig {
            get {
                return ResourceManager.GetString("DialogTitle_ImportDeviceConfig", resourceCulture);
            }
        }
        
        public static string DialogTitle_ImportTemplates {
            get {
                return ResourceManager.GetString("DialogTitle_ImportTemplates", resourceCulture);
            }
        }
        
        public static string DialogTitle_MachineServiceLSI {
            get {
                return ResourceManager.GetString("DialogTitle_MachineServiceLSI", resourceCulture);
            }
        }
        
        public static string DialogTitle_MachineServiceRSI {
            get {
                return ResourceManager.GetString("DialogTitle_MachineServiceRSI", resourceCulture);
            }
        }
        
        public static string DialogTitle_MachineServiceRTC {
            get {
                return ResourceManager.GetString("DialogTitle_MachineServiceRTC", resourceCulture);
            }
        }
        
        public static string DialogTitle_MakeUserBackup {
            get {
                return ResourceManager.GetString("DialogTitle_MakeUserBackup", resourceCulture);
            }
        }
        
        public static string DialogTitle_NewModule {
            get {
                return ResourceManager.GetString("DialogTitle_NewModule", resourceCulture);
            }
        }
        
        public static string DialogTitle_NewSubcomponent {
            get {
                return ResourceManager.GetString("DialogTitle_NewSubcomponent", resourceCulture);
            }
        }
        
        public static string DialogTitle_PersistDeviceConfig {
            get {
                return ResourceManager.GetString("DialogTitle_PersistDeviceConfig", resourceCulture);
            }
        }
        
        public static string DialogTitle_RemoteControl {
            get {
                return ResourceManager.GetString("DialogTitle_RemoteControl", resourceCulture);
            }
        }
        
        public static string DialogTitle_RestoreBackup {
            get {
                return ResourceManager.GetString("DialogTitle_RestoreBackup", resourceCulture);
            }
        }
        
        public static string DialogTitle_SaveDeviceAssignements {
            get {
                return ResourceManager.GetString("DialogTitle_SaveDeviceAssignements", resourceCulture);
            }
        }
        
        public static string DialogTitle_SaveReplacement {
            get {
                return ResourceManager.GetString("DialogTitle_SaveReplacement", resourceCulture);
            }
        }
        
        public static string DialogTitle_Schutdown {
            get {
                return ResourceManager.GetString("DialogTitle_Schutdown", resourceCulture);
            }
        }
        
        public static string DialogTitle_ServiceIssues {
            get {
                return ResourceManager.GetString("DialogTitle_ServiceIssues", resourceCulture);
            }
        }
        
        public static string DialogTitle_SetDateTime {
            get {
                return ResourceManager.GetString("DialogTitle_SetDateTime", resourceCulture);
            }
        }
        
        public static string DialogTitle_SetMachineName {
            get {
                return ResourceManager.GetString("DialogTitle_SetMachineName", resourceCulture);
            }
        }
        
        public static string DialogTitle_SetRegionalSettings {
            get {
                return ResourceManager.GetString("DialogTitle_SetRegionalSettings", resourceCulture);
            }
        }
        
        public static string DialogTitle_SetupNetwork {
            get {
                return ResourceManager.GetString("DialogTitle_SetupNetwork", resourceCulture);
            }
        }
        
        public static string DialogTitle_UnassignActiveChild {
            get {
                return ResourceManager.GetString("DialogTitle_UnassignActiveChild", resourceCulture);
            }
        }
        
        public static string DialogTitle_Warning {
            get {
                return ResourceManager.GetString("DialogTitle_Warning", resourceCulture);
            }
        }
        
        public static string ErrorMessage_Layout {
            get {
                return ResourceManager.GetString("ErrorMessage_Layout", resourceCulture);
            }
        }
        
        public static string FieldCaption_BackupTypeUnknown {
            get {
                return ResourceManager.GetString("FieldCaption_BackupTypeUnknown", resourceCulture);
            }
        }
        
        public static string FieldCaption_BackWitoutChange {
            get {
                return ResourceManager.GetString("FieldCaption_BackWitoutChange", resourceCulture);
            }
        }
        
        public static string FieldCaption_ChangeRobotType {
            get {
                return ResourceManager.GetString("FieldCaption_ChangeRobotType", resourceCulture);
            }
        }
        
        public static string FieldCaption_ExternalBackup {
            get {
                return ResourceManager.GetString("FieldCaption_ExternalBackup", resourceCulture);
            }
        }
        
        public static string FieldCaption_InstallationBackup {
            get {
                return ResourceManager.GetString("FieldCaption_InstallationBackup", resourceCulture);
            }
        }
        
        public static string FieldCaption_Remove {
            get {
                return ResourceManager.GetString("FieldCaption_Remove", resourceCulture);
            }
        }
        
        public static string FieldCaption_Replace {
            get {
                return ResourceManager.GetString("FieldCaption_Replace", resourceCulture);
            }
        }
        
        public static string FieldCaption_ReservedPosition {
            get {
                return ResourceManager.GetString("FieldCaption_ReservedPosition", resourceCulture);
            }
        }
        
        public static string FieldCaption_ReservedPositions {
            get {
                return ResourceManager.GetString("FieldCaption_ReservedPositions", resourceCulture);
            }
        }
        
        public static string FieldCaption_UnknownDevice {
            get {
                return ResourceManager.GetString("FieldCaption_UnknownDevice", resourceCulture);
            }
        }
        
        public static string FieldCaption_UserBackup {
            get {
                return ResourceManager.GetString("FieldCaption_UserBackup", resourceCulture);
            }
        }
        
        public static string FieldContent_Infinity {
            get {
                return ResourceManager.GetString("FieldContent_Infinity", resourceCulture);
            }
        }
        
        public static string FieldContent_NullReference {
            get {
                return ResourceManager.GetString("FieldContent_NullReference", resourceCulture);
            }
        }
        
        public static string FieldInfoText_BackupCreated {
            get {
                return ResourceManager.GetString("FieldInfoText_BackupCreated", resourceCulture);
            }
        }
        
        public static string FieldName_AdapterHolder {
            get {
                return ResourceManager.GetString("FieldName_AdapterHolder", resourceCulture);
            }
        }
        
        public static string FieldName_Build {
            get {
                return ResourceManager.GetString("FieldName_Build", resourceCulture);
            }
        }
        
        public static string FieldName_BuildVersion {
            get {
                return ResourceManager.GetString("FieldName_BuildVersion", resourceCulture);
            }
        }
        
        public static string FieldName_Culture {
            get {
                return ResourceManager.GetString("FieldName_Culture", resourceCulture);
            }
        }
        
        public static string FieldName_Date {
            get {
                return ResourceManager.GetString("FieldName_Date", resourceCulture);
            }
        }
        
        public static string FieldName_DefaultGateway {
            get {
                return ResourceManager.GetString("FieldName_DefaultGateway", resourceCulture);
            }
        }
        
        public static string FieldName_DeviceName {
            get {
                return ResourceManager.GetString("FieldName_DeviceName", resourceCulture);
            }
        }
        
        public static string FieldName_Dhcp {
            get {
                return ResourceManager.GetString("FieldName_Dhcp", resourceCulture);
            }
        }
        
        public static string FieldName_DilutorTool {
            get {
                return ResourceManager.GetString("FieldName_DilutorTool", resourceCulture);
            }
        }
        
        public static string FieldName_Edition {
            get {
                return ResourceManager.GetString("FieldName_Edition", resourceCulture);
            }
        }
        
        public static string FieldName_FirmwareVersion {
            get {
                return ResourceManager.GetString("FieldName_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string FieldName_HardwareRevision {
            get {
                return ResourceManager.GetString("FieldName_HardwareRevision", resourceCulture);
            }
        }
        
        public static string FieldName_IpAddress {
            get {
                return ResourceManager.GetString("FieldName_IpAddress", resourceCulture);
            }
        }
        
        public static string FieldName_MacAddress {
            get {
                return ResourceManager.GetString("FieldName_MacAddress", resourceCulture);
            }
        }
        
        public static string FieldName_NumberOfRacks {
            get {
                return ResourceManager.GetString("FieldName_NumberOfRacks", resourceCulture);
            }
        }
        
        public static string FieldName_PenetrationDepth {
            get {
                return ResourceManager.GetString("FieldName_PenetrationDepth", resourceCulture);
            }
        }
        
        public static string FieldName_Position {
            get {
                return ResourceManager.GetString("FieldName_Position", resourceCulture);
            }
        }
        
        public static string FieldName_ProductVersion {
            get {
                return ResourceManager.GetString("FieldName_ProductVersion", resourceCulture);
            }
        }
        
        public static string FieldName_RackItemType {
            get {
                return ResourceManager.GetString("FieldName_RackItemType", resourceCulture);
            }
        }
        
        public static string FieldName_ReservedVialPositions {
            get {
                return ResourceManager.GetString("FieldName_ReservedVialPositions", resourceCulture);
            }
        }
        
        public static string FieldName_SensorCalibrator {
            get {
                return ResourceManager.GetString("FieldName_SensorCalibrator", resourceCulture);
            }
        }
        
        public static string FieldName_SerialNumber {
            get {
                return ResourceManager.GetString("FieldName_SerialNumber", resourceCulture);
            }
        }
        
        public static string FieldName_SlotPosition {
            get {
                return ResourceManager.GetString("FieldName_SlotPosition", resourceCulture);
            }
        }
        
        public static string FieldName_SubnetMask {
            get {
                return ResourceManager.GetString("FieldName_SubnetMask", resourceCulture);
            }
        }
        
        public static string FieldName_Time {
            get {
                return ResourceManager.GetString("FieldName_Time", resourceCulture);
            }
        }
        
        public static string FieldName_TimeZone {
            get {
                return ResourceManager.GetString("FieldName_TimeZone", resourceCulture);
            }
        }
        
        public static string FieldName_Tray {
            get {
                return ResourceManager.GetString("FieldName_Tray", resourceCulture);
            }
        }
        
        public static string FieldName_Trayholder {
            get {
                return ResourceManager.GetString("FieldName_Trayholder", resourceCulture);
            }
        }
        
        public static string FieldName_TraySlot {
            get {
                return ResourceManager.GetString("FieldName_TraySlot", resourceCulture);
            }
        }
        
        public static string FieldName_TrayType {
            get {
                return ResourceManager.GetString("FieldName_TrayType", resourceCulture);
            }
        }
        
        public static string FieldName_UICulture {
            get {
                return ResourceManager.GetString("FieldName_UICulture", resourceCulture);
            }
        }
        
        public static string FieldName_UnreservedVialType {
            get {
                return ResourceManager.GetString("FieldName_UnreservedVialType", resourceCulture);
            }
        }
        
        public static string FieldName_UnreservedVialTypes {
            get {
                return ResourceManager.GetString("FieldName_UnreservedVialTypes", resourceCulture);
            }
        }
        
        public static string HelpText_ChangeUserRole {
            get {
                return ResourceManager.GetString("HelpText_ChangeUserRole", resourceCulture);
            }
        }
        
        public static string HelpText_CopyBackup {
            get {
                return ResourceManager.GetString("HelpText_CopyBackup", resourceCulture);
            }
        }
        
        public static string HelpText_IncompleteModule {
            get {
                return ResourceManager.GetString("HelpText_IncompleteModule", resourceCulture);
            }
        }
        
        public static string HelpText_MissingModule {
            get {
                return ResourceManager.GetString("HelpText_MissingModule", resourceCulture);
            }
        }
        
        public static string HelpText_NeedleGuideType {
            get {
                return ResourceManager.GetString("HelpText_NeedleGuideType", resourceCulture);
            }
        }
        
        public static string HelpText_RegionalSettings {
            get {
                return ResourceManager.GetString("HelpText_RegionalSettings", resourceCulture);
            }
        }
        
        public static string HelpText_ServiceIssueMissingModule {
            get {
                return ResourceManager.GetString("HelpText_ServiceIssueMissingModule", resourceCulture);
            }
        }
        
        public static string HelpText_TemperatureCalibration {
            get {
                return ResourceManager.GetString("HelpText_TemperatureCalibration", resourceCulture);
            }
        }
        
        public static string HelpText_ValueRange {
            get {
                return ResourceManager.GetString("HelpText_ValueRange", resourceCulture);
            }
        }
        
        public static string ImportTemplate_ErrorEmbeddedResource {
            get {
                return ResourceManager.GetString("ImportTemplate_ErrorEmbeddedResource", resourceCulture);
            }
        }
        
        public static string ImportTemplate_ErrorSameGUID {
            get {
                return ResourceManager.GetString("ImportTemplate_ErrorSameGUID", resourceCulture);
            }
        }
        
        public static string ImportTemplate_ErrorSameName {
            get {
                return ResourceManager.GetString("ImportTemplate_ErrorSameName", resourceCulture);
            }
        }
        
        public static string ImportTemplate_WarningSameGUIDAndName {
            get {
                return ResourceManager.GetString("ImportTemplate_WarningSameGUIDAndName", resourceCulture);
            }
        }
        
        public static string InfoText_ActivityParameterScreen {
            get {
                return ResourceManager.GetString("InfoText_ActivityParameterScreen", resourceCulture);
            }
        }
        
        public static string InfoText_AdjustPenetrationDepthScreen1 {
            get {
                return ResourceManager.GetString("InfoText_AdjustPenetrationDepthScreen1", resourceCulture);
            }
        }
        
        public static string InfoText_AdjustPenetrationDepthScreen2 {
            get {
                return ResourceManager.GetString("InfoText_AdjustPenetrationDepthScreen2", resourceCulture);
            }
        }
        
        public static string InfoText_CalibrateAxes {
            get {
                return ResourceManager.GetString("InfoText_CalibrateAxes", resourceCulture);
            }
        }
        
        public static string InfoText_CalibrateCoupling {
            get {
                return ResourceManager.GetString("InfoText_CalibrateCoupling", resourceCulture);
            }
        }
        
        public static string InfoText_CalibratePlunger {
            get {
                return ResourceManager.GetString("InfoText_CalibratePlunger", resourceCulture);
            }
        }
        
        public static string InfoText_CalibrateTools1 {
            get {
                return ResourceManager.GetString("InfoText_CalibrateTools1", resourceCulture);
            }
        }
        
        public static string InfoText_CalibrateTools2 {
            get {
                return ResourceManager.GetString("InfoText_CalibrateTools2", resourceCulture);
            }
        }
        
        public static string InfoText_ChangeTool {
            get {
                return ResourceManager.GetString("InfoText_ChangeTool", resourceCulture);
            }
        }
        
        public static string InfoText_ChangeToolManually {
            get {
                return ResourceManager.GetString("InfoText_ChangeToolManually", resourceCulture);
            }
        }
        
        public static string InfoText_ChangeToolManuallyBasic {
            get {
                return ResourceManager.GetString("InfoText_ChangeToolManuallyBasic", resourceCulture);
            }
        }
        
        public static string InfoText_ChangeToolManuallySimple {
            get {
                return ResourceManager.GetString("InfoText_ChangeToolManuallySimple", resourceCulture);
            }
        }
        
        public static string InfoText_ChangeUserRole {
            get {
                return ResourceManager.GetString("InfoText_ChangeUserRole", resourceCulture);
            }
        }
        
        public static string InfoText_CommonCalibrateDrives {
            get {
                return ResourceManager.GetString("InfoText_CommonCalibrateDrives", resourceCulture);
            }
        }
        
        public static string InfoText_ConfigSharedSpace {
            get {
                return ResourceManager.GetString("InfoText_ConfigSharedSpace", resourceCulture);
            }
        }
        
        public static string InfoText_ConfigureFiberAlignment {
            get {
                return ResourceManager.GetString("InfoText_ConfigureFiberAlignment", resourceCulture);
            }
        }
        
        public static string InfoText_ConfigureSpmeTool {
            get {
                return ResourceManager.GetString("InfoText_ConfigureSpmeTool", resourceCulture);
            }
        }
        
        public static string InfoText_ConfigureStandbyOffset {
            get {
                return ResourceManager.GetString("InfoText_ConfigureStandbyOffset", resourceCulture);
            }
        }
        
        public static string InfoText_CopyBackup {
            get {
                return ResourceManager.GetString("InfoText_CopyBackup", resourceCulture);
            }
        }
        
        public static string InfoText_CreateStatusSnapshot {
            get {
                return ResourceManager.GetString("InfoText_CreateStatusSnapshot", resourceCulture);
            }
        }
        
        public static string InfoText_EditParameter {
            get {
                return ResourceManager.GetString("InfoText_EditParameter", resourceCulture);
            }
        }
        
        public static string InfoText_EditParameters {
            get {
                return ResourceManager.GetString("InfoText_EditParameters", resourceCulture);
            }
        }
        
        public static string InfoText_EjectToolInstruction {
            get {
                return ResourceManager.GetString("InfoText_EjectToolInstruction", resourceCulture);
            }
        }
        
        public static string InfoText_EnterDateScreen {
            get {
                return ResourceManager.GetString("InfoText_EnterDateScreen", resourceCulture);
            }
        }
        
        public static string InfoText_EnterIpAddress {
            get {
                return ResourceManager.GetString("InfoText_EnterIpAddress", resourceCulture);
            }
        }
        
        public static string InfoText_EnterTime {
            get {
                return ResourceManager.GetString("InfoText_EnterTime", resourceCulture);
            }
        }
        
        public static string InfoText_ExchangeSyringe {
            get {
                return ResourceManager.GetString("InfoText_ExchangeSyringe", resourceCulture);
            }
        }
        
        public static string InfoText_FinishTeachParkstation {
            get {
                return ResourceManager.GetString("InfoText_FinishTeachParkstation", resourceCulture);
            }
        }
        
        public static string InfoText_ForkableWorkflowRsi {
            get {
                return ResourceManager.GetString("InfoText_ForkableWorkflowRsi", resourceCulture);
            }
        }
        
        public static string InfoText_ImportScript {
            get {
                return ResourceManager.GetString("InfoText_ImportScript", resourceCulture);
            }
        }
        
        public static string InfoText_ImportScriptFinished {
            get {
                return ResourceManager.GetString("InfoText_ImportScriptFinished", resourceCulture);
            }
        }
        
        public static string InfoText_ImportTemplates {
            get {
                return ResourceManager.GetString("InfoText_ImportTemplates", resourceCulture);
            }
        }
        
        public static string InfoText_IncompleteModule {
            get {
                return ResourceManager.GetString("InfoText_IncompleteModule", resourceCulture);
            }
        }
        
        public static string InfoText_InstallationTasks {
            get {
                return ResourceManager.GetString("InfoText_InstallationTasks", resourceCulture);
            }
        }
        
        public static string InfoText_MissingModule {
            get {
                return ResourceManager.GetString("InfoText_MissingModule", resourceCulture);
            }
        }
        
        public static string InfoText_Module {
            get {
                return ResourceManager.GetString("InfoText_Module", resourceCulture);
            }
        }
        
        public static string InfoText_ModuleReadonly {
            get {
                return ResourceManager.GetString("InfoText_ModuleReadonly", resourceCulture);
            }
        }
        
        public static string InfoText_MountDedicatedToolInstruction {
            get {
                return ResourceManager.GetString("InfoText_MountDedicatedToolInstruction", resourceCulture);
            }
        }
        
        public static string InfoText_MountDedicatedToolManuallyBasic {
            get {
                return ResourceManager.GetString("InfoText_MountDedicatedToolManuallyBasic", resourceCulture);
            }
        }
        
        public static string InfoText_MountToolInstruction {
            get {
                return ResourceManager.GetString("InfoText_MountToolInstruction", resourceCulture);
            }
        }
        
        public static string InfoText_MountToolManuallyBasic {
            get {
                return ResourceManager.GetString("InfoText_MountToolManuallyBasic", resourceCulture);
            }
        }
        
        public static string InfoText_MountToolwoPlungerInstruction {
            get {
                return ResourceManager.GetString("InfoText_MountToolwoPlungerInstruction", resourceCulture);
            }
        }
        
        public static string InfoText_MoveDilutorPlunger {
            get {
                return ResourceManager.GetString("InfoText_MoveDilutorPlunger", resourceCulture);
            }
        }
        
        public static string InfoText_MoveToHome {
            get {
                return ResourceManager.GetString("InfoText_MoveToHome", resourceCulture);
            }
        }
        
        public static string InfoText_NoBackupArchives {
            get {
                return ResourceManager.GetString("InfoText_NoBackupArchives", resourceCulture);
            }
        }
        
        public static string InfoText_NoPendingMessages {
            get {
                return ResourceManager.GetString("InfoText_NoPendingMessages", resourceCulture);
            }
        }
        
        public static string InfoText_NoScriptFiles {
            get {
                return ResourceManager.GetString("InfoText_NoScriptFiles", resourceCulture);
            }
        }
        
        public static string InfoText_NoServiceIssues {
            get {
                return ResourceManager.GetString("InfoText_NoServiceIssues", resourceCulture);
            }
        }
        
        public static string InfoText_ParkTool {
            get {
                return ResourceManager.GetString("InfoText_ParkTool", resourceCulture);
            }
        }
        
        public static string InfoText_PendingMessages {
            get {
                return ResourceManager.GetString("InfoText_PendingMessages", resourceCulture);
            }
        }
        
        public static string InfoText_PickTool {
            get {
                return ResourceManager.GetString("InfoText_PickTool", resourceCulture);
            }
        }
        
        public static string InfoText_PreparingSamples {
            get {
                return ResourceManager.GetString("InfoText_PreparingSamples", resourceCulture);
            }
        }
        
        public static string InfoText_PutDedicatedToolIntoParkslot {
            get {
                return ResourceManager.GetString("InfoText_PutDedicatedToolIntoParkslot", resourceCulture);
            }
        }
        
        public static string InfoText_ResetToFactorySettings {
            get {
                return ResourceManager.GetString("InfoText_ResetToFactorySettings", resourceCulture);
            }
        }
        
        public static string InfoText_ResetXAxis {
            get {
                return ResourceManager.GetString("InfoText_ResetXAxis", resourceCulture);
            }
        }
        
        public static string InfoText_RestoreBackup {
            get {
                return ResourceManager.GetString("InfoText_RestoreBackup", resourceCulture);
            }
        }
        
        public static string InfoText_ReTeachInstruction {
            get {
                return ResourceManager.GetString("InfoText_ReTeachInstruction", resourceCulture);
            }
        }
        
        public static string InfoText_RobotResourceSelection {
            get {
                return ResourceManager.GetString("InfoText_RobotResourceSelection", resourceCulture);
            }
        }
        
        public static string InfoText_ScriptVersion {
            get {
                return ResourceManager.GetString("InfoText_ScriptVersion", resourceCulture);
            }
        }
        
        public static string InfoText_ServiceIssues {
            get {
                return ResourceManager.GetString("InfoText_ServiceIssues", resourceCulture);
            }
        }
        
        public static string InfoText_SetDateTime {
            get {
                return ResourceManager.GetString("InfoText_SetDateTime", resourceCulture);
            }
        }
        
        public static string InfoText_SetRegionalSettings {
            get {
                return ResourceManager.GetString("InfoText_SetRegionalSettings", resourceCulture);
            }
        }
        
        public static string InfoText_SetupNetwork {
            get {
                return ResourceManager.GetString("InfoText_SetupNetwork", resourceCulture);
            }
        }
        
        public static string InfoText_TeachEjectPosition {
            get {
                return ResourceManager.GetString("InfoText_TeachEjectPosition", resourceCulture);
            }
        }
        
        public static string InfoText_TeachModule {
            get {
                return ResourceManager.GetString("InfoText_TeachModule", resourceCulture);
            }
        }
        
        public static string InfoText_TeachModule2 {
            get {
                return ResourceManager.GetString("InfoText_TeachModule2", resourceCulture);
            }
        }
        
        public static string InfoText_TeachModuleThreePoint {
            get {
                return ResourceManager.GetString("InfoText_TeachModuleThreePoint", resourceCulture);
            }
        }
        
        public static string InfoText_TeachParkstation1 {
            get {
                return ResourceManager.GetString("InfoText_TeachParkstation1", resourceCulture);
            }
        }
        
        public static string InfoText_TeachShutdownPosition {
            get {
                return ResourceManager.GetString("InfoText_TeachShutdownPosition", resourceCulture);
            }
        }
        
        public static string InfoText_TeachStandbyPosition {
            get {
                return ResourceManager.GetString("InfoText_TeachStandbyPosition", resourceCulture);
            }
        }
        
        public static string InfoText_TemperatureGauging {
            get {
                return ResourceManager.GetString("InfoText_TemperatureGauging", resourceCulture);
            }
        }
        
        public static string InfoText_TraysystemWizard {
            get {
                return ResourceManager.GetString("InfoText_TraysystemWizard", resourceCulture);
            }
        }
        
        public static string InfoText_UnmountToolManuallyBasic {
            get {
                return ResourceManager.GetString("InfoText_UnmountToolManuallyBasic", resourceCulture);
            }
        }
        
        public static string InstructionText_FinishWorkflow {
            get {
                return ResourceManager.GetString("InstructionText_FinishWorkflow", resourceCulture);
            }
        }
        
        public static string InstructionText_MissingDeviceFunction {
            get {
                return ResourceManager.GetString("InstructionText_MissingDeviceFunction", resourceCulture);
            }
        }
        
        public static string InstructionText_MissingDeviceFunctions {
            get {
                return ResourceManager.GetString("InstructionText_MissingDeviceFunctions", resourceCulture);
            }
        }
        
        public static string InstructionText_ScriptVersion {
            get {
                return ResourceManager.GetString("InstructionText_ScriptVersion", resourceCulture);
            }
        }
        
        public static string InstructionText_ServiceIssueIncompleteModule {
            get {
                return ResourceManager.GetString("InstructionText_ServiceIssueIncompleteModule", resourceCulture);
            }
        }
        
        public static string InstructionText_ServiceIssueMissingModule {
            get {
                return ResourceManager.GetString("InstructionText_ServiceIssueMissingModule", resourceCulture);
            }
        }
        
        public static string LaboratoryAssistant {
            get {
                return ResourceManager.GetString("LaboratoryAssistant", resourceCulture);
            }
        }
        
        public static string LaboratorySupervisor {
            get {
                return ResourceManager.GetString("LaboratorySupervisor", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_ActualTemperature {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_ActualTemperature", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_FiberLength {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_FiberLength", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_Gauge {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_Gauge", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_LcInjectorValve {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_LcInjectorValve", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_NeedleLength {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_NeedleLength", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_NeedleOutDia {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_NeedleOutDia", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_NeedleType {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_NeedleType", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_ObjectTouchdown {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_ObjectTouchdown", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_PhaseLength {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_PhaseLength", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_PointStyle {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_PointStyle", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_ScaleLength {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_ScaleLength", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_SelectorValve {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_SelectorValve", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_Slot1 {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_Slot1", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_Slot2 {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_Slot2", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_Slot3 {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_Slot3", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_StandbyTemperature {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_StandbyTemperature", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_SyringeType {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_SyringeType", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_TwoPositionNPortValve {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_TwoPositionNPortValve", resourceCulture);
            }
        }
        
        public static string MainScreenObjectDescription_ValveType {
            get {
                return ResourceManager.GetString("MainScreenObjectDescription_ValveType", resourceCulture);
            }
        }
        
        public static string MakeUserBackupCommentAfterInstallation {
            get {
                return ResourceManager.GetString("MakeUserBackupCommentAfterInstallation", resourceCulture);
            }
        }
        
        public static string MenuBar_Options {
            get {
                return ResourceManager.GetString("MenuBar_Options", resourceCulture);
            }
        }
        
        public static string MenuItem_123 {
            get {
                return ResourceManager.GetString("MenuItem_123", resourceCulture);
            }
        }
        
        public static string MenuItem_About {
            get {
                return ResourceManager.GetString("MenuItem_About", resourceCulture);
            }
        }
        
        public static string MenuItem_AddModule {
            get {
                return ResourceManager.GetString("MenuItem_AddModule", resourceCulture);
            }
        }
        
        public static string MenuItem_AdjustNeedlePenetration {
            get {
                return ResourceManager.GetString("MenuItem_AdjustNeedlePenetration", resourceCulture);
            }
        }
        
        public static string MenuItem_Back {
            get {
                return ResourceManager.GetString("MenuItem_Back", resourceCulture);
            }
        }
        
        public static string MenuItem_Backup {
            get {
                return ResourceManager.GetString("MenuItem_Backup", resourceCulture);
            }
        }
        
        public static string MenuItem_BackupConfig {
            get {
                return ResourceManager.GetString("MenuItem_BackupConfig", resourceCulture);
            }
        }
        
        public static string MenuItem_Calibrate {
            get {
                return ResourceManager.GetString("MenuItem_Calibrate", resourceCulture);
            }
        }
        
        public static string MenuItem_CalibrateDrives {
            get {
                return ResourceManager.GetString("MenuItem_CalibrateDrives", resourceCulture);
            }
        }
        
        public static string MenuItem_CalibrateTemperatureControl {
            get {
                return ResourceManager.GetString("MenuItem_CalibrateTemperatureControl", resourceCulture);
            }
        }
        
        public static string MenuItem_CalibrateTool {
            get {
                return ResourceManager.GetString("MenuItem_CalibrateTool", resourceCulture);
            }
        }
        
        public static string MenuItem_CalibrateTools {
            get {
                return ResourceManager.GetString("MenuItem_CalibrateTools", resourceCulture);
            }
        }
        
        public static string MenuItem_ChangeDilutorSyringe {
            get {
                return ResourceManager.GetString("MenuItem_ChangeDilutorSyringe", resourceCulture);
            }
        }
        
        public static string MenuItem_ChangePassword {
            get {
                return ResourceManager.GetString("MenuItem_ChangePassword", resourceCulture);
            }
        }
        
        public static string MenuItem_ChangeTool {
            get {
                return ResourceManager.GetString("MenuItem_ChangeTool", resourceCulture);
            }
        }
        
        public static string MenuItem_Check {
            get {
                return ResourceManager.GetString("MenuItem_Check", resourceCulture);
            }
        }
        
        public static string MenuItem_CheckConfiguration {
            get {
                return ResourceManager.GetString("MenuItem_CheckConfiguration", resourceCulture);
            }
        }
        
        public static string MenuItem_CheckTeaching {
            get {
                return ResourceManager.GetString("MenuItem_CheckTeaching", resourceCulture);
            }
        }
        
        public static string MenuItem_CheckTeachingModules {
            get {
                return ResourceManager.GetString("MenuItem_CheckTeachingModules", resourceCulture);
            }
        }
        
        public static string MenuItem_CheckToolCalibration {
            get {
                return ResourceManager.GetString("MenuItem_CheckToolCalibration", resourceCulture);
            }
        }
        
        public static string MenuItem_CheckToolCalibrations {
            get {
                return ResourceManager.GetString("MenuItem_CheckToolCalibrations", resourceCulture);
            }
        }
        
        public static string MenuItem_ClearTeachPoint {
            get {
                return ResourceManager.GetString("MenuItem_ClearTeachPoint", resourceCulture);
            }
        }
        
        public static string MenuItem_ClearText {
            get {
                return ResourceManager.GetString("MenuItem_ClearText", resourceCulture);
            }
        }
        
        public static string MenuItem_ConfigureCollisionAvoidanceSystem {
            get {
                return ResourceManager.GetString("MenuItem_ConfigureCollisionAvoidanceSystem", resourceCulture);
            }
        }
        
        public static string MenuItem_ConfigureSpmeTool {
            get {
                return ResourceManager.GetString("MenuItem_ConfigureSpmeTool", resourceCulture);
            }
        }
        
        public static string MenuItem_Copy {
            get {
                return ResourceManager.GetString("MenuItem_Copy", resourceCulture);
            }
        }
        
        public static string MenuItem_CopyBackup {
            get {
                return ResourceManager.GetString("MenuItem_CopyBackup", resourceCulture);
            }
        }
        
        public static string MenuItem_CopyJob {
            get {
                return ResourceManager.GetString("MenuItem_CopyJob", resourceCulture);
            }
        }
        
        public static string MenuItem_CopyMethod {
            get {
                return ResourceManager.GetString("MenuItem_CopyMethod", resourceCulture);
            }
        }
        
        public static string MenuItem_CopyModule {
            get {
                return ResourceManager.GetString("MenuItem_CopyModule", resourceCulture);
            }
        }
        
        public static string MenuItem_Create {
            get {
                return ResourceManager.GetString("MenuItem_Create", resourceCulture);
            }
        }
        
        public static string MenuItem_CreateStatusSnapshot {
            get {
                return ResourceManager.GetString("MenuItem_CreateStatusSnapshot", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteCharacter {
            get {
                return ResourceManager.GetString("MenuItem_DeleteCharacter", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteChildModule {
            get {
                return ResourceManager.GetString("MenuItem_DeleteChildModule", resourceCulture);
            }
        }
        
        public static string MenuItem_DeleteModule {
            get {
                return ResourceManager.GetString("MenuItem_DeleteModule", resourceCulture);
            }
        }
        
        public static string MenuItem_ExchangeSyringe {
            get {
                return ResourceManager.GetString("MenuItem_ExchangeSyringe", resourceCulture);
            }
        }
        
        public static string MenuItem_Exit {
            get {
                return ResourceManager.GetString("MenuItem_Exit", resourceCulture);
            }
        }
        
        public static string MenuItem_ExportAllModuleTypes {
            get {
                return ResourceManager.GetString("MenuItem_ExportAllModuleTypes", resourceCulture);
            }
        }
        
        public static string MenuItem_ExportDeviceConfig {
            get {
                return ResourceManager.GetString("MenuItem_ExportDeviceConfig", resourceCulture);
            }
        }
        
        public static string MenuItem_ExportModuleType {
            get {
                return ResourceManager.GetString("MenuItem_ExportModuleType", resourceCulture);
            }
        }
        
        public static string MenuItem_Ignore {
            get {
                return ResourceManager.GetString("MenuItem_Ignore", resourceCulture);
            }
        }
        
        public static string MenuItem_Import {
            get {
                return ResourceManager.GetString("MenuItem_Import", resourceCulture);
            }
        }
        
        public static string MenuItem_ImportDeviceConfig {
            get {
                return ResourceManager.GetString("MenuItem_ImportDeviceConfig", resourceCulture);
            }
        }
        
        public static string MenuItem_ImportModuleTypes {
            get {
                return ResourceManager.GetString("MenuItem_ImportModuleTypes", resourceCulture);
            }
        }
        
        public static string MenuItem_ImportScriptFile {
            get {
                return ResourceManager.GetString("MenuItem_ImportScriptFile", resourceCulture);
            }
        }
        
        public static string MenuItem_InsertSpace {
            get {
                return ResourceManager.GetString("MenuItem_InsertSpace", resourceCulture);
            }
        }
        
        public static string MenuItem_Installation {
            get {
                return ResourceManager.GetString("MenuItem_Installation", resourceCulture);
            }
        }
        
        public static string MenuItem_JobQueue {
            get {
                return ResourceManager.GetString("MenuItem_JobQueue", resourceCulture);
            }
        }
        
        public static string MenuItem_LocalScripts {
            get {
                return ResourceManager.GetString("MenuItem_LocalScripts", resourceCulture);
            }
        }
        
        public static string MenuItem_LowerABC {
            get {
                return ResourceManager.GetString("MenuItem_LowerABC", resourceCulture);
            }
        }
        
        public static string MenuItem_Maintenance {
            get {
                return ResourceManager.GetString("MenuItem_Maintenance", resourceCulture);
            }
        }
        
        public static string MenuItem_Methods {
            get {
                return ResourceManager.GetString("MenuItem_Methods", resourceCulture);
            }
        }
        
        public static string MenuItem_Modules {
            get {
                return ResourceManager.GetString("MenuItem_Modules", resourceCulture);
            }
        }
        
        public static string MenuItem_MountTool {
            get {
                return ResourceManager.GetString("MenuItem_MountTool", resourceCulture);
            }
        }
        
        public static string MenuItem_Move {
            get {
                return ResourceManager.GetString("MenuItem_Move", resourceCulture);
            }
        }
        
        public static string MenuItem_MoveJobDown {
            get {
                return ResourceManager.GetString("MenuItem_MoveJobDown", resourceCulture);
            }
        }
        
        public static string MenuItem_MoveJobUp {
            get {
                return ResourceManager.GetString("MenuItem_MoveJobUp", resourceCulture);
            }
        }
        
        public static string MenuItem_MoveToZero {
            get {
                return ResourceManager.GetString("MenuItem_MoveToZero", resourceCulture);
            }
        }
        
        public static string MenuItem_NewJob {
            get {
                return ResourceManager.GetString("MenuItem_NewJob", resourceCulture);
            }
        }
        
        public static string MenuItem_NewMethod {
            get {
                return ResourceManager.GetString("MenuItem_NewMethod", resourceCulture);
            }
        }
        
        public static string MenuItem_NewModule {
            get {
                return ResourceManager.GetString("MenuItem_NewModule", resourceCulture);
            }
        }
        
        public static string MenuItem_NewOrAdd {
            get {
                return ResourceManager.GetString("MenuItem_NewOrAdd", resourceCulture);
            }
        }
        
        public static string MenuItem_Next {
            get {
                return ResourceManager.GetString("MenuItem_Next", resourceCulture);
            }
        }
        
        public static string MenuItem_NextStep {
            get {
                return ResourceManager.GetString("MenuItem_NextStep", resourceCulture);
            }
        }
        
        public static string MenuItem_Ok {
            get {
                return ResourceManager.GetString("MenuItem_Ok", resourceCulture);
            }
        }
        
        public static string MenuItem_ParkTool {
            get {
                return ResourceManager.GetString("MenuItem_ParkTool", resourceCulture);
            }
        }
        
        public static string MenuItem_PendingMessages {
            get {
                return ResourceManager.GetString("MenuItem_PendingMessages", resourceCulture);
            }
        }
        
        public static string MenuItem_PersistDeviceConfig {
            get {
                return ResourceManager.GetString("MenuItem_PersistDeviceConfig", resourceCulture);
            }
        }
        
        public static string MenuItem_RemoveModuleConfiguration {
            get {
                return ResourceManager.GetString("MenuItem_RemoveModuleConfiguration", resourceCulture);
            }
        }
        
        public static string MenuItem_ResetConfiguration {
            get {
                return ResourceManager.GetString("MenuItem_ResetConfiguration", resourceCulture);
            }
        }
        
        public static string MenuItem_ResetPAL {
            get {
                return ResourceManager.GetString("MenuItem_ResetPAL", resourceCulture);
            }
        }
        
        public static string MenuItem_ResetPassword {
            get {
                return ResourceManager.GetString("MenuItem_ResetPassword", resourceCulture);
            }
        }
        
        public static string MenuItem_Restore {
            get {
                return ResourceManager.GetString("MenuItem_Restore", resourceCulture);
            }
        }
        
        public static string MenuItem_RestoreBackup {
            get {
                return ResourceManager.GetString("MenuItem_RestoreBackup", resourceCulture);
            }
        }
        
        public static string MenuItem_RunActivity {
            get {
                return ResourceManager.GetString("MenuItem_RunActivity", resourceCulture);
            }
        }
        
        public static string MenuItem_Scripts {
            get {
                return ResourceManager.GetString("MenuItem_Scripts", resourceCulture);
            }
        }
        
        public static string MenuItem_Select {
            get {
                return ResourceManager.GetString("MenuItem_Select", resourceCulture);
            }
        }
        
        public static string MenuItem_Service {
            get {
                return ResourceManager.GetString("MenuItem_Service", resourceCulture);
            }
        }
        
        public static string MenuItem_ServiceIssues {
            get {
                return ResourceManager.GetString("MenuItem_ServiceIssues", resourceCulture);
            }
        }
        
        public static string MenuItem_SetDateTime {
            get {
                return ResourceManager.GetString("MenuItem_SetDateTime", resourceCulture);
            }
        }
        
        public static string MenuItem_SetDefaultValue {
            get {
                return ResourceManager.GetString("MenuItem_SetDefaultValue", resourceCulture);
            }
        }
        
        public static string MenuItem_SetMachineName {
            get {
                return ResourceManager.GetString("MenuItem_SetMachineName", resourceCulture);
            }
        }
        
        public static string MenuItem_SetPassword {
            get {
                return ResourceManager.GetString("MenuItem_SetPassword", resourceCulture);
            }
        }
        
        public static string MenuItem_SetStackMagnetPlateLocationToLeft {
            get {
                return ResourceManager.GetString("MenuItem_SetStackMagnetPlateLocationToLeft", resourceCulture);
            }
        }
        
        public static string MenuItem_SetStackMagnetPlateLocationToRight {
            get {
                return ResourceManager.GetString("MenuItem_SetStackMagnetPlateLocationToRight", resourceCulture);
            }
        }
        
        public static string MenuItem_SetSyringeAdapter {
            get {
                return ResourceManager.GetString("MenuItem_SetSyringeAdapter", resourceCulture);
            }
        }
        
        public static string MenuItem_Setup {
            get {
                return ResourceManager.GetString("MenuItem_Setup", resourceCulture);
            }
        }
        
        public static string MenuItem_SetupNetwork {
            get {
                return ResourceManager.GetString("MenuItem_SetupNetwork", resourceCulture);
            }
        }
        
        public static string MenuItem_SetupPalModule {
            get {
                return ResourceManager.GetString("MenuItem_SetupPalModule", resourceCulture);
            }
        }
        
        public static string MenuItem_SetupTraysystem {
            get {
                return ResourceManager.GetString("MenuItem_SetupTraysystem", resourceCulture);
            }
        }
        
        public static string MenuItem_Shutdown {
            get {
                return ResourceManager.GetString("MenuItem_Shutdown", resourceCulture);
            }
        }
        
        public static string MenuItem_Skip {
            get {
                return ResourceManager.GetString("MenuItem_Skip", resourceCulture);
            }
        }
        
        public static string MenuItem_SpecialCharactersAnd123 {
            get {
                return ResourceManager.GetString("MenuItem_SpecialCharactersAnd123", resourceCulture);
            }
        }
        
        public static string MenuItem_Start {
            get {
                return ResourceManager.GetString("MenuItem_Start", resourceCulture);
            }
        }
        
        public static string MenuItem_StartCalibrating {
            get {
                return ResourceManager.GetString("MenuItem_StartCalibrating", resourceCulture);
            }
        }
        
        public static string MenuItem_StartFromJob {
            get {
                return ResourceManager.GetString("MenuItem_StartFromJob", resourceCulture);
            }
        }
        
        public static string MenuItem_StartJob {
            get {
                return ResourceManager.GetString("MenuItem_StartJob", resourceCulture);
            }
        }
        
        public static string MenuItem_StartTeaching {
            get {
                return ResourceManager.GetString("MenuItem_StartTeaching", resourceCulture);
            }
        }
        
        public static string MenuItem_StopAndSaveTeaching {
            get {
                return ResourceManager.GetString("MenuItem_StopAndSaveTeaching", resourceCulture);
            }
        }
        
        public static string MenuItem_StopTeaching {
            get {
                return ResourceManager.GetString("MenuItem_StopTeaching", resourceCulture);
            }
        }
        
        public static string MenuItem_TeachExchangePosition {
            get {
                return ResourceManager.GetString("MenuItem_TeachExchangePosition", resourceCulture);
            }
        }
        
        public static string MenuItem_TeachModule {
            get {
                return ResourceManager.GetString("MenuItem_TeachModule", resourceCulture);
            }
        }
        
        public static string MenuItem_TeachShutdownPosition {
            get {
                return ResourceManager.GetString("MenuItem_TeachShutdownPosition", resourceCulture);
            }
        }
        
        public static string MenuItem_TeachStandbyPosition {
            get {
                return ResourceManager.GetString("MenuItem_TeachStandbyPosition", resourceCulture);
            }
        }
        
        public static string MenuItem_TerminalKeys {
            get {
                return ResourceManager.GetString("MenuItem_TerminalKeys", resourceCulture);
            }
        }
        
        public static string MenuItem_Tools {
            get {
                return ResourceManager.GetString("MenuItem_Tools", resourceCulture);
            }
        }
        
        public static string MenuItem_UnassignActiveChild {
            get {
                return ResourceManager.GetString("MenuItem_UnassignActiveChild", resourceCulture);
            }
        }
        
        public static string MenuItem_UnmountTool {
            get {
                return ResourceManager.GetString("MenuItem_UnmountTool", resourceCulture);
            }
        }
        
        public static string MenuItem_UpperABC {
            get {
                return ResourceManager.GetString("MenuItem_UpperABC", resourceCulture);
            }
        }
        
        public static string ModuleOperationSetupInfo {
            get {
                return ResourceManager.GetString("ModuleOperationSetupInfo", resourceCulture);
            }
        }
        
        public static string ModuleScreenTeachPointParameterName {
            get {
                return ResourceManager.GetString("ModuleScreenTeachPointParameterName", resourceCulture);
            }
        }
        
        public static string ParameterDescription_EndIndex {
            get {
                return ResourceManager.GetString("ParameterDescription_EndIndex", resourceCulture);
            }
        }
        
        public static string ParameterDescription_sampleIndex {
            get {
                return ResourceManager.GetString("ParameterDescription_sampleIndex", resourceCulture);
            }
        }
        
        public static string Prompt_ChangePassword {
            get {
                return ResourceManager.GetString("Prompt_ChangePassword", resourceCulture);
            }
        }
        
        public static string Prompt_ChangeText {
            get {
                return ResourceManager.GetString("Prompt_ChangeText", resourceCulture);
            }
        }
        
        public static string Prompt_CopyModule {
            get {
                return ResourceManager.GetString("Prompt_CopyModule", resourceCulture);
            }
        }
        
        public static string Prompt_EnterPassword {
            get {
                return ResourceManager.GetString("Prompt_EnterPassword", resourceCulture);
            }
        }
        
        public static string Prompt_MakeUserBackup {
            get {
                return ResourceManager.GetString("Prompt_MakeUserBackup", resourceCulture);
            }
        }
        
        public static string Prompt_NewModule {
            get {
                return ResourceManager.GetString("Prompt_NewModule", resourceCulture);
            }
        }
        
        public static string Prompt_SetMachineName {
            get {
                return ResourceManager.GetString("Prompt_SetMachineName", resourceCulture);
            }
        }
        
        public static string SelectorItems_ForkableWorkflowRsi {
            get {
                return ResourceManager.GetString("SelectorItems_ForkableWorkflowRsi", resourceCulture);
            }
        }
        
        public static string ServiceTechnician {
            get {
                return ResourceManager.GetString("ServiceTechnician", resourceCulture);
            }
        }
        
        public static string SpmeConfigurationWizardFiberAlignmentParamterName {
            get {
                return ResourceManager.GetString("SpmeConfigurationWizardFiberAlignmentParamterName", resourceCulture);
            }
        }
        
        public static string SpmeConfigurationWizardFiberStandbyPosParamterName {
            get {
                return ResourceManager.GetString("SpmeConfigurationWizardFiberStandbyPosParamterName", resourceCulture);
            }
        }
        
        public static string StartCalibrateToolText {
            get {
                return ResourceManager.GetString("StartCalibrateToolText", resourceCulture);
            }
        }
        
        public static string StatusText_About {
            get {
                return ResourceManager.GetString("StatusText_About", resourceCulture);
            }
        }
        
        public static string StatusText_ActivityParameterScreen {
            get {
                return ResourceManager.GetString("StatusText_ActivityParameterScreen", resourceCulture);
            }
        }
        
        public static string StatusText_AdjustPenetrationDepthScreen {
            get {
                return ResourceManager.GetString("StatusText_AdjustPenetrationDepthScreen", resourceCulture);
            }
        }
        
        public static string StatusText_CalibrateDrives {
            get {
                return ResourceManager.GetString("StatusText_CalibrateDrives", resourceCulture);
            }
        }
        
        public static string StatusText_CalibrateTools {
            get {
                return ResourceManager.GetString("StatusText_CalibrateTools", resourceCulture);
            }
        }
        
        public static string StatusText_ChangeDilutorSyringe {
            get {
                return ResourceManager.GetString("StatusText_ChangeDilutorSyringe", resourceCulture);
            }
        }
        
        public static string StatusText_ChangeTool {
            get {
                return ResourceManager.GetString("StatusText_ChangeTool", resourceCulture);
            }
        }
        
        public static string StatusText_ChangeUserRole {
            get {
                return ResourceManager.GetString("StatusText_ChangeUserRole", resourceCulture);
            }
        }
        
        public static string StatusText_CheckTeaching {
            get {
                return ResourceManager.GetString("StatusText_CheckTeaching", resourceCulture);
            }
        }
        
        public static string StatusText_CheckToolCalibration {
            get {
                return ResourceManager.GetString("StatusText_CheckToolCalibration", resourceCulture);
            }
        }
        
        public static string StatusText_ConfigCollisionAvoidance {
            get {
                return ResourceManager.GetString("StatusText_ConfigCollisionAvoidance", resourceCulture);
            }
        }
        
        public static string StatusText_ConfigureSpmeTool {
            get {
                return ResourceManager.GetString("StatusText_ConfigureSpmeTool", resourceCulture);
            }
        }
        
        public static string StatusText_CopyBackup {
            get {
                return ResourceManager.GetString("StatusText_CopyBackup", resourceCulture);
            }
        }
        
        public static string StatusText_CreateStatusSnapshot {
            get {
                return ResourceManager.GetString("StatusText_CreateStatusSnapshot", resourceCulture);
            }
        }
        
        public static string StatusText_EditMethod {
            get {
                return ResourceManager.GetString("StatusText_EditMethod", resourceCulture);
            }
        }
        
        public static string StatusText_EnterDate {
            get {
                return ResourceManager.GetString("StatusText_EnterDate", resourceCulture);
            }
        }
        
        public static string StatusText_EnterDefaultGateway {
            get {
                return ResourceManager.GetString("StatusText_EnterDefaultGateway", resourceCulture);
            }
        }
        
        public static string StatusText_EnterIpAddress {
            get {
                return ResourceManager.GetString("StatusText_EnterIpAddress", resourceCulture);
            }
        }
        
        public static string StatusText_EnterName {
            get {
                return ResourceManager.GetString("StatusText_EnterName", resourceCulture);
            }
        }
        
        public static string StatusText_EnterNewName {
            get {
                return ResourceManager.GetString("StatusText_EnterNewName", resourceCulture);
            }
        }
        
        public static string StatusText_EnterPassword {
            get {
                return ResourceManager.GetString("StatusText_EnterPassword", resourceCulture);
            }
        }
        
        public static string StatusText_EnterSubnetMask {
            get {
                return ResourceManager.GetString("StatusText_EnterSubnetMask", resourceCulture);
            }
        }
        
        public static string StatusText_EnterText {
            get {
                return ResourceManager.GetString("StatusText_EnterText", resourceCulture);
            }
        }
        
        public static string StatusText_EnterTime {
            get {
                return ResourceManager.GetString("StatusText_EnterTime", resourceCulture);
            }
        }
        
        public static string StatusText_ExchangeSyringe {
            get {
                return ResourceManager.GetString("StatusText_ExchangeSyringe", resourceCulture);
            }
        }
        
        public static string StatusText_FactorySettings {
            get {
                return ResourceManager.GetString("StatusText_FactorySettings", resourceCulture);
            }
        }
        
        public static string StatusText_ForkableWorkflowRsi {
            get {
                return ResourceManager.GetString("StatusText_ForkableWorkflowRsi", resourceCulture);
            }
        }
        
        public static string StatusText_HelpScreen {
            get {
                return ResourceManager.GetString("StatusText_HelpScreen", resourceCulture);
            }
        }
        
        public static string StatusText_ImportScript {
            get {
                return ResourceManager.GetString("StatusText_ImportScript", resourceCulture);
            }
        }
        
        public static string StatusText_ImportTemplates {
            get {
                return ResourceManager.GetString("StatusText_ImportTemplates", resourceCulture);
            }
        }
        
        public static string StatusText_IncompleteModule {
            get {
                return ResourceManager.GetString("StatusText_IncompleteModule", resourceCulture);
            }
        }
        
        public static string StatusText_InstallationTasks {
            get {
                return ResourceManager.GetString("StatusText_InstallationTasks", resourceCulture);
            }
        }
        
        public static string StatusText_JobQueue {
            get {
                return ResourceManager.GetString("StatusText_JobQueue", resourceCulture);
            }
        }
        
        public static string StatusText_LocalScript {
            get {
                return ResourceManager.GetString("StatusText_LocalScript", resourceCulture);
            }
        }
        
        public static string StatusText_MainScreenDualHead {
            get {
                return ResourceManager.GetString("StatusText_MainScreenDualHead", resourceCulture);
            }
        }
        
        public static string StatusText_MainScreenLSI {
            get {
                return ResourceManager.GetString("StatusText_MainScreenLSI", resourceCulture);
            }
        }
        
        public static string StatusText_MainScreenRSI {
            get {
                return ResourceManager.GetString("StatusText_MainScreenRSI", resourceCulture);
            }
        }
        
        public static string StatusText_MainScreenRTC {
            get {
                return ResourceManager.GetString("StatusText_MainScreenRTC", resourceCulture);
            }
        }
        
        public static string StatusText_MakeUserBackup {
            get {
                return ResourceManager.GetString("StatusText_MakeUserBackup", resourceCulture);
            }
        }
        
        public static string StatusText_Methods {
            get {
                return ResourceManager.GetString("StatusText_Methods", resourceCulture);
            }
        }
        
        public static string StatusText_MissingModule {
            get {
                return ResourceManager.GetString("StatusText_MissingModule", resourceCulture);
            }
        }
        
        public static string StatusText_Module {
            get {
                return ResourceManager.GetString("StatusText_Module", resourceCulture);
            }
        }
        
        public static string StatusText_ModuleCategoryList {
            get {
                return ResourceManager.GetString("StatusText_ModuleCategoryList", resourceCulture);
            }
        }
        
        public static string StatusText_ModuleList {
            get {
                return ResourceManager.GetString("StatusText_ModuleList", resourceCulture);
            }
        }
        
        public static string StatusText_ModulTypeList {
            get {
                return ResourceManager.GetString("StatusText_ModulTypeList", resourceCulture);
            }
        }
        
        public static string StatusText_PendingMessages {
            get {
                return ResourceManager.GetString("StatusText_PendingMessages", resourceCulture);
            }
        }
        
        public static string StatusText_ReferenceTool {
            get {
                return ResourceManager.GetString("StatusText_ReferenceTool", resourceCulture);
            }
        }
        
        public static string StatusText_RestoreBackup {
            get {
                return ResourceManager.GetString("StatusText_RestoreBackup", resourceCulture);
            }
        }
        
        public static string StatusText_RobotResourceSelection {
            get {
                return ResourceManager.GetString("StatusText_RobotResourceSelection", resourceCulture);
            }
        }
        
        public static string StatusText_Scripts {
            get {
                return ResourceManager.GetString("StatusText_Scripts", resourceCulture);
            }
        }
        
        public static string StatusText_ServiceIssues {
            get {
                return ResourceManager.GetString("StatusText_ServiceIssues", resourceCulture);
            }
        }
        
        public static string StatusText_SetDateTime {
            get {
                return ResourceManager.GetString("StatusText_SetDateTime", resourceCulture);
            }
        }
        
        public static string StatusText_SetMachineName {
            get {
                return ResourceManager.GetString("StatusText_SetMachineName", resourceCulture);
            }
        }
        
        public static string StatusText_SetRegionalSettings {
            get {
                return ResourceManager.GetString("StatusText_SetRegionalSettings", resourceCulture);
            }
        }
        
        public static string StatusText_SetupModules {
            get {
                return ResourceManager.GetString("StatusText_SetupModules", resourceCulture);
            }
        }
        
        public static string StatusText_SetupNetwork {
            get {
                return ResourceManager.GetString("StatusText_SetupNetwork", resourceCulture);
            }
        }
        
        public static string StatusText_Startup {
            get {
                return ResourceManager.GetString("StatusText_Startup", resourceCulture);
            }
        }
        
        public static string StatusText_TeachModules {
            get {
                return ResourceManager.GetString("StatusText_TeachModules", resourceCulture);
            }
        }
        
        public static string StatusText_TeachParkstation {
            get {
                return ResourceManager.GetString("StatusText_TeachParkstation", resourceCulture);
            }
        }
        
        public static string StatusText_TraysystemWizard {
            get {
                return ResourceManager.GetString("StatusText_TraysystemWizard", resourceCulture);
            }
        }
        
        public static string Suffix_ToolStation1 {
            get {
                return ResourceManager.GetString("Suffix_ToolStation1", resourceCulture);
            }
        }
        
        public static string Suffix_ToolStation2 {
            get {
                return ResourceManager.GetString("Suffix_ToolStation2", resourceCulture);
            }
        }
        
        public static string SystemMessage_Layout {
            get {
                return ResourceManager.GetString("SystemMessage_Layout", resourceCulture);
            }
        }
        
        public static string Task_CalibrateDrives {
            get {
                return ResourceManager.GetString("Task_CalibrateDrives", resourceCulture);
            }
        }
        
        public static string Task_CalibrateDrivesLH {
            get {
                return ResourceManager.GetString("Task_CalibrateDrivesLH", resourceCulture);
            }
        }
        
        public static string Task_CalibrateDrivesRH {
            get {
                return ResourceManager.GetString("Task_CalibrateDrivesRH", resourceCulture);
            }
        }
        
        public static string Task_CalibrateTools {
            get {
                return ResourceManager.GetString("Task_CalibrateTools", resourceCulture);
            }
        }
        
        public static string Task_ChangeTool {
            get {
                return ResourceManager.GetString("Task_ChangeTool", resourceCulture);
            }
        }
        
        public static string Task_CheckTeachingModules {
            get {
                return ResourceManager.GetString("Task_CheckTeachingModules", resourceCulture);
            }
        }
        
        public static string Task_ConfigureSpmeTool {
            get {
                return ResourceManager.GetString("Task_ConfigureSpmeTool", resourceCulture);
            }
        }
        
        public static string Task_CreateConfigBackup {
            get {
                return ResourceManager.GetString("Task_CreateConfigBackup", resourceCulture);
            }
        }
        
        public static string Task_ExchangeSyringe {
            get {
                return ResourceManager.GetString("Task_ExchangeSyringe", resourceCulture);
            }
        }
        
        public static string Task_IncompleteModule {
            get {
                return ResourceManager.GetString("Task_IncompleteModule", resourceCulture);
            }
        }
        
        public static string Task_LeftHeadSuffix {
            get {
                return ResourceManager.GetString("Task_LeftHeadSuffix", resourceCulture);
            }
        }
        
        public static string Task_MissingModule {
            get {
                return ResourceManager.GetString("Task_MissingModule", resourceCulture);
            }
        }
        
        public static string Task_MountRefTool {
            get {
                return ResourceManager.GetString("Task_MountRefTool", resourceCulture);
            }
        }
        
        public static string Task_ReferenceTool {
            get {
                return ResourceManager.GetString("Task_ReferenceTool", resourceCulture);
            }
        }
        
        public static string Task_ReferenceToolDualHead {
            get {
                return ResourceManager.GetString("Task_ReferenceToolDualHead", resourceCulture);
            }
        }
        
        public static string Task_RightHeadSuffix {
            get {
                return ResourceManager.GetString("Task_RightHeadSuffix", resourceCulture);
            }
        }
        
        public static string Task_SetDateTime {
            get {
                return ResourceManager.GetString("Task_SetDateTime", resourceCulture);
            }
        }
        
        public static string Task_SetMachineName {
            get {
                return ResourceManager.GetString("Task_SetMachineName", resourceCulture);
            }
        }
        
        public static string Task_SetRegionalSettings {
            get {
                return ResourceManager.GetString("Task_SetRegionalSettings", resourceCulture);
            }
        }
        
        public static string Task_SetSyringeAdapter {
            get {
                return ResourceManager.GetString("Task_SetSyringeAdapter", resourceCulture);
            }
        }
        
        public static string Task_SetupModules {
            get {
                return ResourceManager.GetString("Task_SetupModules", resourceCulture);
            }
        }
        
        public static string Task_SetupNetwork {
            get {
                return ResourceManager.GetString("Task_SetupNetwork", resourceCulture);
            }
        }
        
        public static string Task_TeachExchangePosition {
            get {
                return ResourceManager.GetString("Task_TeachExchangePosition", resourceCulture);
            }
        }
        
        public static string Task_TeachModules {
            get {
                return ResourceManager.GetString("Task_TeachModules", resourceCulture);
            }
        }
        
        public static string Task_TeachParkstation {
            get {
                return ResourceManager.GetString("Task_TeachParkstation", resourceCulture);
            }
        }
        
        public static string TaskInfo_Idle {
            get {
                return ResourceManager.GetString("TaskInfo_Idle", resourceCulture);
            }
        }
        
        public static string TeachModuleScreenTitle {
            get {
                return ResourceManager.GetString("TeachModuleScreenTitle", resourceCulture);
            }
        }
        
        public static string TeachPointChangedInfo {
            get {
                return ResourceManager.GetString("TeachPointChangedInfo", resourceCulture);
            }
        }
        
        public static string TeachPointListScreenHelpText {
            get {
                return ResourceManager.GetString("TeachPointListScreenHelpText", resourceCulture);
            }
        }
        
        public static string TeachPointListScreenInstructionText {
            get {
                return ResourceManager.GetString("TeachPointListScreenInstructionText", resourceCulture);
            }
        }
        
        public static string TeachPointListScreenTitle {
            get {
                return ResourceManager.GetString("TeachPointListScreenTitle", resourceCulture);
            }
        }
        
        public static string TeachWizardDescriptionPage1 {
            get {
                return ResourceManager.GetString("TeachWizardDescriptionPage1", resourceCulture);
            }
        }
        
        public static string TemperatureGauging1st {
            get {
                return ResourceManager.GetString("TemperatureGauging1st", resourceCulture);
            }
        }
        
        public static string TemperatureGauging2nd {
            get {
                return ResourceManager.GetString("TemperatureGauging2nd", resourceCulture);
            }
        }
        
        public static string TextMessageCreatedAt {
            get {
                return ResourceManager.GetString("TextMessageCreatedAt", resourceCulture);
            }
        }
        
        public static string Title_PrepareCalibration {
            get {
                return ResourceManager.GetString("Title_PrepareCalibration", resourceCulture);
            }
        }
        
        public static string Title_RobotResourceSelection {
            get {
                return ResourceManager.GetString("Title_RobotResourceSelection", resourceCulture);
            }
        }
        
        public static string Title_WorkflowPage {
            get {
                return ResourceManager.GetString("Title_WorkflowPage", resourceCulture);
            }
        }
        
        public static string TitleDescription_AdjustNeedlePenetration {
            get {
                return ResourceManager.GetString("TitleDescription_AdjustNeedlePenetration", resourceCulture);
            }
        }
        
        public static string TitleDescription_CalibrateAxes {
            get {
                return ResourceManager.GetString("TitleDescription_CalibrateAxes", resourceCulture);
            }
        }
        
        public static string TitleDescription_CalibrateCoupling {
            get {
                return ResourceManager.GetString("TitleDescription_CalibrateCoupling", resourceCulture);
            }
        }
        
        public static string TitleDescription_CalibratePlunger {
            get {
                return ResourceManager.GetString("TitleDescription_CalibratePlunger", resourceCulture);
            }
        }
        
        public static string TitleDescription_CalibrateTool {
            get {
                return ResourceManager.GetString("TitleDescription_CalibrateTool", resourceCulture);
            }
        }
        
        public static string TitleDescription_CalibrationFinished {
            get {
                return ResourceManager.GetString("TitleDescription_CalibrationFinished", resourceCulture);
            }
        }
        
        public static string TitleDescription_ChangeDilutorSyringe {
            get {
                return ResourceManager.GetString("TitleDescription_ChangeDilutorSyringe", resourceCulture);
            }
        }
        
        public static string TitleDescription_ChangeTool {
            get {
                return ResourceManager.GetString("TitleDescription_ChangeTool", resourceCulture);
            }
        }
        
        public static string TitleDescription_CheckCalibrationFinished {
            get {
                return ResourceManager.GetString("TitleDescription_CheckCalibrationFinished", resourceCulture);
            }
        }
        
        public static string TitleDescription_CheckTeaching {
            get {
                return ResourceManager.GetString("TitleDescription_CheckTeaching", resourceCulture);
            }
        }
        
        public static string TitleDescription_CheckToolCalibration {
            get {
                return ResourceManager.GetString("TitleDescription_CheckToolCalibration", resourceCulture);
            }
        }
        
        public static string TitleDescription_CheckWorkflowFinished {
            get {
                return ResourceManager.GetString("TitleDescription_CheckWorkflowFinished", resourceCulture);
            }
        }
        
        public static string TitleDescription_ConfigSharedSpace {
            get {
                return ResourceManager.GetString("TitleDescription_ConfigSharedSpace", resourceCulture);
            }
        }
        
        public static string TitleDescription_ConfigureSpmeTool {
            get {
                return ResourceManager.GetString("TitleDescription_ConfigureSpmeTool", resourceCulture);
            }
        }
        
        public static string TitleDescription_ExchangeSyringe {
            get {
                return ResourceManager.GetString("TitleDescription_ExchangeSyringe", resourceCulture);
            }
        }
        
        public static string TitleDescription_ForkableWorkflowRsi {
            get {
                return ResourceManager.GetString("TitleDescription_ForkableWorkflowRsi", resourceCulture);
            }
        }
        
        public static string TitleDescription_MountTool {
            get {
                return ResourceManager.GetString("TitleDescription_MountTool", resourceCulture);
            }
        }
        
        public static string TitleDescription_MoveDilutorPlunger {
            get {
                return ResourceManager.GetString("TitleDescription_MoveDilutorPlunger", resourceCulture);
            }
        }
        
        public static string TitleDescription_MoveToHome {
            get {
                return ResourceManager.GetString("TitleDescription_MoveToHome", resourceCulture);
            }
        }
        
        public static string TitleDescription_ParkTool {
            get {
                return ResourceManager.GetString("TitleDescription_ParkTool", resourceCulture);
            }
        }
        
        public static string TitleDescription_ReferenceTool {
            get {
                return ResourceManager.GetString("TitleDescription_ReferenceTool", resourceCulture);
            }
        }
        
        public static string TitleDescription_ResetXAxis {
            get {
                return ResourceManager.GetString("TitleDescription_ResetXAxis", resourceCulture);
            }
        }
        
        public static string TitleDescription_RobotResourceSelection {
            get {
                return ResourceManager.GetString("TitleDescription_RobotResourceSelection", resourceCulture);
            }
        }
        
        public static string TitleDescription_SetAdapterHolder {
            get {
                return ResourceManager.GetString("TitleDescription_SetAdapterHolder", resourceCulture);
            }
        }
        
        public static string TitleDescription_SetToolParameters {
            get {
                return ResourceManager.GetString("TitleDescription_SetToolParameters", resourceCulture);
            }
        }
        
        public static string TitleDescription_SetupDilutor {
            get {
                return ResourceManager.GetString("TitleDescription_SetupDilutor", resourceCulture);
            }
        }
        
        public static string TitleDescription_TeachExchangePosition {
            get {
                return ResourceManager.GetString("TitleDescription_TeachExchangePosition", resourceCulture);
            }
        }
        
        public static string TitleDescription_TeachModule {
            get {
                return ResourceManager.GetString("TitleDescription_TeachModule", resourceCulture);
            }
        }
        
        public static string TitleDescription_TeachParkstation {
            get {
                return ResourceManager.GetString("TitleDescription_TeachParkstation", resourceCulture);
            }
        }
        
        public static string TitleDescription_TeachShutdownPosition {
            get {
                return ResourceManager.GetString("TitleDescription_TeachShutdownPosition", resourceCulture);
            }
        }
        
        public static string TitleDescription_TeachStandbyPosition {
            get {
                return ResourceManager.GetString("TitleDescription_TeachStandbyPosition", resourceCulture);
            }
        }
        
        public static string TitleDescription_TeachWorkflowFinish {
            get {
                return ResourceManager.GetString("TitleDescription_TeachWorkflowFinish", resourceCulture);
            }
        }
        
        public static string TitleDescription_TemperatureGauging {
            get {
                return ResourceManager.GetString("TitleDescription_TemperatureGauging", resourceCulture);
            }
        }
        
        public static string TitleDescription_UnmountTool {
            get {
                return ResourceManager.GetString("TitleDescription_UnmountTool", resourceCulture);
            }
        }
        
        public static string TitleDescription_WorkflowFinish {
            get {
                return ResourceManager.GetString("TitleDescription_WorkflowFinish", resourceCulture);
            }
        }
        
        public static string TitleText_SamplesAborted {
            get {
                return ResourceManager.GetString("TitleText_SamplesAborted", resourceCulture);
            }
        }
        
        public static string TitleText_SamplesDeleted {
            get {
                return ResourceManager.GetString("TitleText_SamplesDeleted", resourceCulture);
            }
        }
        
        public static string TitleText_SamplesDone {
            get {
                return ResourceManager.GetString("TitleText_SamplesDone", resourceCulture);
            }
        }
        
        public static string TitleText_SamplesRefused {
            get {
                return ResourceManager.GetString("TitleText_SamplesRefused", resourceCulture);
            }
        }
        
        public static string TitleText_SamplesRunning {
            get {
                return ResourceManager.GetString("TitleText_SamplesRunning", resourceCulture);
            }
        }
    }
}
