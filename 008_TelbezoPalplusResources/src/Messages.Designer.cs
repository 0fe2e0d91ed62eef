namespace Telbezo.Palplus.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Messages() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Telbezo.Palplus.Resources.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Activity_CanNotSetRightArmReference {
            get {
                return ResourceManager.GetString("Activity_CanNotSetRightArmReference", resourceCulture);
            }
        }

        public static string Activity_CollisionOccurredLinearDrives {
            get {
                return ResourceManager.GetString("Activity_CollisionOccurredLinearDrives", resourceCulture);
            }
        }

        public static string Activity_CollisionOccurredPlungerDrive {
            get {
                return ResourceManager.GetString("Activity_CollisionOccurredPlungerDrive", resourceCulture);
            }
        }

        public static string Activity_DeviceMalfunction {
            get {
                return ResourceManager.GetString("Activity_DeviceMalfunction", resourceCulture);
            }
        }

        public static string Activity_DisablingToolEepromAccessFailed {
            get {
                return ResourceManager.GetString("Activity_DisablingToolEepromAccessFailed", resourceCulture);
            }
        }

        public static string Activity_EnableAxisNotAllowed {
            get {
                return ResourceManager.GetString("Activity_EnableAxisNotAllowed", resourceCulture);
            }
        }

        public static string Activity_EnablingToolEepromAccessFailed {
            get {
                return ResourceManager.GetString("Activity_EnablingToolEepromAccessFailed", resourceCulture);
            }
        }

        public static string Activity_HardwareOperationFailed {
            get {
                return ResourceManager.GetString("Activity_HardwareOperationFailed", resourceCulture);
            }
        }

        public static string Activity_HardwareOperationFailed1 {
            get {
                return ResourceManager.GetString("Activity_HardwareOperationFailed1", resourceCulture);
            }
        }

        public static string Activity_IndexNotValidWashSource {
            get {
                return ResourceManager.GetString("Activity_IndexNotValidWashSource", resourceCulture);
            }
        }

        public static string Activity_IndexNotValidWashSourceToolLc {
            get {
                return ResourceManager.GetString("Activity_IndexNotValidWashSourceToolLc", resourceCulture);
            }
        }

        public static string Activity_InvalidTool {
            get {
                return ResourceManager.GetString("Activity_InvalidTool", resourceCulture);
            }
        }

        public static string Activity_MaxPenetrationDepthExceeded {
            get {
                return ResourceManager.GetString("Activity_MaxPenetrationDepthExceeded", resourceCulture);
            }
        }

        public static string Activity_MaxPlungerSpeedExceeded {
            get {
                return ResourceManager.GetString("Activity_MaxPlungerSpeedExceeded", resourceCulture);
            }
        }

        public static string Activity_MovementFailed {
            get {
                return ResourceManager.GetString("Activity_MovementFailed", resourceCulture);
            }
        }

        public static string Activity_MovementTimedOut {
            get {
                return ResourceManager.GetString("Activity_MovementTimedOut", resourceCulture);
            }
        }

        public static string Activity_MoveRequest_TargetOutsideOfLimit {
            get {
                return ResourceManager.GetString("Activity_MoveRequest_TargetOutsideOfLimit", resourceCulture);
            }
        }

        public static string Activity_NoAttachmentState {
            get {
                return ResourceManager.GetString("Activity_NoAttachmentState", resourceCulture);
            }
        }

        public static string Activity_NoContactState {
            get {
                return ResourceManager.GetString("Activity_NoContactState", resourceCulture);
            }
        }

        public static string Activity_NoImpactFound {
            get {
                return ResourceManager.GetString("Activity_NoImpactFound", resourceCulture);
            }
        }

        public static string Activity_NoTool {
            get {
                return ResourceManager.GetString("Activity_NoTool", resourceCulture);
            }
        }

        public static string Activity_ObjectAttached {
            get {
                return ResourceManager.GetString("Activity_ObjectAttached", resourceCulture);
            }
        }

        public static string Activity_ObjectNotConfigured {
            get {
                return ResourceManager.GetString("Activity_ObjectNotConfigured", resourceCulture);
            }
        }

        public static string Activity_ObjectPenetrated {
            get {
                return ResourceManager.GetString("Activity_ObjectPenetrated", resourceCulture);
            }
        }

        public static string Activity_ParameterOfObjectNotSet {
            get {
                return ResourceManager.GetString("Activity_ParameterOfObjectNotSet", resourceCulture);
            }
        }

        public static string Activity_StepperIsMovingOrStopping {
            get {
                return ResourceManager.GetString("Activity_StepperIsMovingOrStopping", resourceCulture);
            }
        }

        public static string Activity_UnexpectedCollision {
            get {
                return ResourceManager.GetString("Activity_UnexpectedCollision", resourceCulture);
            }
        }

        public static string Activity_WrongTool {
            get {
                return ResourceManager.GetString("Activity_WrongTool", resourceCulture);
            }
        }

        public static string ActivityExecution_General {
            get {
                return ResourceManager.GetString("ActivityExecution_General", resourceCulture);
            }
        }

        public static string ActivityExecution_General_UserAbort {
            get {
                return ResourceManager.GetString("ActivityExecution_General_UserAbort", resourceCulture);
            }
        }

        public static string ActivityExecution_MissingParameter {
            get {
                return ResourceManager.GetString("ActivityExecution_MissingParameter", resourceCulture);
            }
        }

        public static string ActivityMessage_Beep {
            get {
                return ResourceManager.GetString("ActivityMessage_Beep", resourceCulture);
            }
        }

        public static string ActivityMessage_ChangeTool {
            get {
                return ResourceManager.GetString("ActivityMessage_ChangeTool", resourceCulture);
            }
        }

        public static string ActivityMessage_CheckPenetrationPosition {
            get {
                return ResourceManager.GetString("ActivityMessage_CheckPenetrationPosition", resourceCulture);
            }
        }

        public static string ActivityMessage_CheckPosition {
            get {
                return ResourceManager.GetString("ActivityMessage_CheckPosition", resourceCulture);
            }
        }

        public static string ActivityMessage_CheckReferencePosition {
            get {
                return ResourceManager.GetString("ActivityMessage_CheckReferencePosition", resourceCulture);
            }
        }

        public static string ActivityMessage_CheckSlotPosition {
            get {
                return ResourceManager.GetString("ActivityMessage_CheckSlotPosition", resourceCulture);
            }
        }

        public static string ActivityMessage_CollisionAvoidanceDeadlock {
            get {
                return ResourceManager.GetString("ActivityMessage_CollisionAvoidanceDeadlock", resourceCulture);
            }
        }

        public static string ActivityMessage_CollisionAvoidanceGeneral {
            get {
                return ResourceManager.GetString("ActivityMessage_CollisionAvoidanceGeneral", resourceCulture);
            }
        }

        public static string ActivityMessage_CollisionAvoidanceTimeout {
            get {
                return ResourceManager.GetString("ActivityMessage_CollisionAvoidanceTimeout", resourceCulture);
            }
        }

        public static string ActivityMessage_CollisionAvoidanceXUnknown {
            get {
                return ResourceManager.GetString("ActivityMessage_CollisionAvoidanceXUnknown", resourceCulture);
            }
        }

        public static string ActivityMessage_DilutorNoSyringeAssigned {
            get {
                return ResourceManager.GetString("ActivityMessage_DilutorNoSyringeAssigned", resourceCulture);
            }
        }

        public static string ActivityMessage_DilutorSyringeNotEmpty {
            get {
                return ResourceManager.GetString("ActivityMessage_DilutorSyringeNotEmpty", resourceCulture);
            }
        }

        public static string ActivityMessage_DilutorToolNoNeedle {
            get {
                return ResourceManager.GetString("ActivityMessage_DilutorToolNoNeedle", resourceCulture);
            }
        }

        public static string ActivityMessage_DilutorValvePositionUndefined {
            get {
                return ResourceManager.GetString("ActivityMessage_DilutorValvePositionUndefined", resourceCulture);
            }
        }

        public static string ActivityMessage_DilutorValveTypeUndefined {
            get {
                return ResourceManager.GetString("ActivityMessage_DilutorValveTypeUndefined", resourceCulture);
            }
        }

        public static string ActivityMessage_DilutorWrongTool {
            get {
                return ResourceManager.GetString("ActivityMessage_DilutorWrongTool", resourceCulture);
            }
        }

        public static string ActivityMessage_EnableParkStations {
            get {
                return ResourceManager.GetString("ActivityMessage_EnableParkStations", resourceCulture);
            }
        }

        public static string ActivityMessage_EnableToolControl {
            get {
                return ResourceManager.GetString("ActivityMessage_EnableToolControl", resourceCulture);
            }
        }

        public static string ActivityMessage_FillingStrokes {
            get {
                return ResourceManager.GetString("ActivityMessage_FillingStrokes", resourceCulture);
            }
        }

        public static string ActivityMessage_HomeAgitators {
            get {
                return ResourceManager.GetString("ActivityMessage_HomeAgitators", resourceCulture);
            }
        }

        public static string ActivityMessage_HomeOcInjectors {
            get {
                return ResourceManager.GetString("ActivityMessage_HomeOcInjectors", resourceCulture);
            }
        }

        public static string ActivityMessage_HomeSPEStations {
            get {
                return ResourceManager.GetString("ActivityMessage_HomeSPEStations", resourceCulture);
            }
        }

        public static string ActivityMessage_HomeSteppers {
            get {
                return ResourceManager.GetString("ActivityMessage_HomeSteppers", resourceCulture);
            }
        }

        public static string ActivityMessage_HomeValveDrive {
            get {
                return ResourceManager.GetString("ActivityMessage_HomeValveDrive", resourceCulture);
            }
        }

        public static string ActivityMessage_HomeVortexMixers {
            get {
                return ResourceManager.GetString("ActivityMessage_HomeVortexMixers", resourceCulture);
            }
        }

        public static string ActivityMessage_MoveCurrentTooLow {
            get {
                return ResourceManager.GetString("ActivityMessage_MoveCurrentTooLow", resourceCulture);
            }
        }

        public static string ActivityMessage_MoveToNegativePositionNotAllowed {
            get {
                return ResourceManager.GetString("ActivityMessage_MoveToNegativePositionNotAllowed", resourceCulture);
            }
        }

        public static string ActivityMessage_NoDilutorAssigned {
            get {
                return ResourceManager.GetString("ActivityMessage_NoDilutorAssigned", resourceCulture);
            }
        }

        public static string ActivityMessage_ParameterOutOfRange {
            get {
                return ResourceManager.GetString("ActivityMessage_ParameterOutOfRange", resourceCulture);
            }
        }

        public static string ActivityMessage_ParameterOutOfRange2 {
            get {
                return ResourceManager.GetString("ActivityMessage_ParameterOutOfRange2", resourceCulture);
            }
        }

        public static string ActivityMessage_ParkTool {
            get {
                return ResourceManager.GetString("ActivityMessage_ParkTool", resourceCulture);
            }
        }

        public static string ActivityMessage_PickTool {
            get {
                return ResourceManager.GetString("ActivityMessage_PickTool", resourceCulture);
            }
        }

        public static string ActivityMessage_PumpStarted {
            get {
                return ResourceManager.GetString("ActivityMessage_PumpStarted", resourceCulture);
            }
        }

        public static string ActivityMessage_PumpStopped {
            get {
                return ResourceManager.GetString("ActivityMessage_PumpStopped", resourceCulture);
            }
        }

        public static string ActivityMessage_PurgeSyringeOff {
            get {
                return ResourceManager.GetString("ActivityMessage_PurgeSyringeOff", resourceCulture);
            }
        }

        public static string ActivityMessage_PurgeSyringeOn {
            get {
                return ResourceManager.GetString("ActivityMessage_PurgeSyringeOn", resourceCulture);
            }
        }

        public static string ActivityMessage_ScanBarcode {
            get {
                return ResourceManager.GetString("ActivityMessage_ScanBarcode", resourceCulture);
            }
        }

        public static string ActivityMessage_SetPump_FlowrateBelowMin {
            get {
                return ResourceManager.GetString("ActivityMessage_SetPump_FlowrateBelowMin", resourceCulture);
            }
        }

        public static string ActivityMessage_SetPump_FlowrateExceeded {
            get {
                return ResourceManager.GetString("ActivityMessage_SetPump_FlowrateExceeded", resourceCulture);
            }
        }

        public static string ActivityMessage_SetSignal {
            get {
                return ResourceManager.GetString("ActivityMessage_SetSignal", resourceCulture);
            }
        }

        public static string ActivityMessage_ShutdownRobot {
            get {
                return ResourceManager.GetString("ActivityMessage_ShutdownRobot", resourceCulture);
            }
        }

        public static string ActivityMessage_StandbyTemperature {
            get {
                return ResourceManager.GetString("ActivityMessage_StandbyTemperature", resourceCulture);
            }
        }

        public static string ActivityMessage_StartTemperatureControl {
            get {
                return ResourceManager.GetString("ActivityMessage_StartTemperatureControl", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetClose {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetClose", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetDisable {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetDisable", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetEnable {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetEnable", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetHome {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetHome", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetOff {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetOff", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetOn {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetOn", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetOpen {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetOpen", resourceCulture);
            }
        }

        public static string ActivityMessage_TargetStop {
            get {
                return ResourceManager.GetString("ActivityMessage_TargetStop", resourceCulture);
            }
        }

        public static string ActivityMessage_TempCalibResetToFactory {
            get {
                return ResourceManager.GetString("ActivityMessage_TempCalibResetToFactory", resourceCulture);
            }
        }

        public static string AddInternalStandard {
            get {
                return ResourceManager.GetString("AddInternalStandard", resourceCulture);
            }
        }

        public static string AdsorbIntStd {
            get {
                return ResourceManager.GetString("AdsorbIntStd", resourceCulture);
            }
        }

        public static string AdsorbSample {
            get {
                return ResourceManager.GetString("AdsorbSample", resourceCulture);
            }
        }

        public static string AgitatorCheck_CoverPlateTypeIncompatible {
            get {
                return ResourceManager.GetString("AgitatorCheck_CoverPlateTypeIncompatible", resourceCulture);
            }
        }

        public static string AgitatorCheck_CoverPlateTypeSet {
            get {
                return ResourceManager.GetString("AgitatorCheck_CoverPlateTypeSet", resourceCulture);
            }
        }

        public static string AgitatorCheck_VialTypeNotSet {
            get {
                return ResourceManager.GetString("AgitatorCheck_VialTypeNotSet", resourceCulture);
            }
        }

        public static string ApplyPressure {
            get {
                return ResourceManager.GetString("ApplyPressure", resourceCulture);
            }
        }

        public static string ApplyPressure_WrongTool {
            get {
                return ResourceManager.GetString("ApplyPressure_WrongTool", resourceCulture);
            }
        }

        public static string Aspirate_Overfill {
            get {
                return ResourceManager.GetString("Aspirate_Overfill", resourceCulture);
            }
        }

        public static string AspirateAirGap {
            get {
                return ResourceManager.GetString("AspirateAirGap", resourceCulture);
            }
        }

        public static string AspirateDispenseDilutor_NoDilutorTool {
            get {
                return ResourceManager.GetString("AspirateDispenseDilutor_NoDilutorTool", resourceCulture);
            }
        }

        public static string AspirateIntStd {
            get {
                return ResourceManager.GetString("AspirateIntStd", resourceCulture);
            }
        }

        public static string AspirateSample {
            get {
                return ResourceManager.GetString("AspirateSample", resourceCulture);
            }
        }

        public static string AspirateSolvent {
            get {
                return ResourceManager.GetString("AspirateSolvent", resourceCulture);
            }
        }

        public static string AspirateSyringe_WrongTool {
            get {
                return ResourceManager.GetString("AspirateSyringe_WrongTool", resourceCulture);
            }
        }

        public static string AspirateToolport_Overfill {
            get {
                return ResourceManager.GetString("AspirateToolport_Overfill", resourceCulture);
            }
        }

        public static string BubbleDetector_Error {
            get {
                return ResourceManager.GetString("BubbleDetector_Error", resourceCulture);
            }
        }

        public static string CalibrateAxesUtility_Failed {
            get {
                return ResourceManager.GetString("CalibrateAxesUtility_Failed", resourceCulture);
            }
        }

        public static string CalibrateCouplingUtility_Failed {
            get {
                return ResourceManager.GetString("CalibrateCouplingUtility_Failed", resourceCulture);
            }
        }

        public static string CalibrateHallSensorUtility_Failed {
            get {
                return ResourceManager.GetString("CalibrateHallSensorUtility_Failed", resourceCulture);
            }
        }

        public static string CalibrateTemperature_MaximalTempDifferenceExceeded {
            get {
                return ResourceManager.GetString("CalibrateTemperature_MaximalTempDifferenceExceeded", resourceCulture);
            }
        }

        public static string CalibrateTemperature_TemperaturesCannotBeEqual {
            get {
                return ResourceManager.GetString("CalibrateTemperature_TemperaturesCannotBeEqual", resourceCulture);
            }
        }

        public static string Calibration_NoImpactFound {
            get {
                return ResourceManager.GetString("Calibration_NoImpactFound", resourceCulture);
            }
        }

        public static string Calibration_UnknownMode {
            get {
                return ResourceManager.GetString("Calibration_UnknownMode", resourceCulture);
            }
        }

        public static string CalibrationError_CalibrationFailed {
            get {
                return ResourceManager.GetString("CalibrationError_CalibrationFailed", resourceCulture);
            }
        }

        public static string CalibrationError_HallSensorIsCovered {
            get {
                return ResourceManager.GetString("CalibrationError_HallSensorIsCovered", resourceCulture);
            }
        }

        public static string CalibrationError_HallSensorValuesNotValid {
            get {
                return ResourceManager.GetString("CalibrationError_HallSensorValuesNotValid", resourceCulture);
            }
        }

        public static string CalibrationError_NoHalSensorFound {
            get {
                return ResourceManager.GetString("CalibrationError_NoHalSensorFound", resourceCulture);
            }
        }

        public static string CalibrationError_UnknownMode {
            get {
                return ResourceManager.GetString("CalibrationError_UnknownMode", resourceCulture);
            }
        }

        public static string ChangeTool_Failed {
            get {
                return ResourceManager.GetString("ChangeTool_Failed", resourceCulture);
            }
        }

        public static string ChangeTool_ToolNotFound {
            get {
                return ResourceManager.GetString("ChangeTool_ToolNotFound", resourceCulture);
            }
        }

        public static string CheckOcAlignment_NeedleTooShort {
            get {
                return ResourceManager.GetString("CheckOcAlignment_NeedleTooShort", resourceCulture);
            }
        }

        public static string CheckOcAlignment_PenetrationFailed {
            get {
                return ResourceManager.GetString("CheckOcAlignment_PenetrationFailed", resourceCulture);
            }
        }

        public static string CheckOcAlignment_WrongTool {
            get {
                return ResourceManager.GetString("CheckOcAlignment_WrongTool", resourceCulture);
            }
        }

        public static string CheckPenetrationPositionUtility_InvalidIndex {
            get {
                return ResourceManager.GetString("CheckPenetrationPositionUtility_InvalidIndex", resourceCulture);
            }
        }

        public static string CheckPlunger_Failed {
            get {
                return ResourceManager.GetString("CheckPlunger_Failed", resourceCulture);
            }
        }

        public static string CheckSlotPositionUtility_OutOfRange {
            get {
                return ResourceManager.GetString("CheckSlotPositionUtility_OutOfRange", resourceCulture);
            }
        }

        public static string CheckSlotPositionUtility_SlotNotEmpty {
            get {
                return ResourceManager.GetString("CheckSlotPositionUtility_SlotNotEmpty", resourceCulture);
            }
        }

        public static string CheckTeachPosition_IncorrectPosition {
            get {
                return ResourceManager.GetString("CheckTeachPosition_IncorrectPosition", resourceCulture);
            }
        }

        public static string CheckTeachPosition_ObjectNotTaught {
            get {
                return ResourceManager.GetString("CheckTeachPosition_ObjectNotTaught", resourceCulture);
            }
        }

        public static string CheckTeachPosition_OutOfRange {
            get {
                return ResourceManager.GetString("CheckTeachPosition_OutOfRange", resourceCulture);
            }
        }

        public static string CheckTeachPosition_WrongTeachMode {
            get {
                return ResourceManager.GetString("CheckTeachPosition_WrongTeachMode", resourceCulture);
            }
        }

        public static string CleanInjector_SyringeIsNotEmpty {
            get {
                return ResourceManager.GetString("CleanInjector_SyringeIsNotEmpty", resourceCulture);
            }
        }

        public static string CleanInjector_WrongTool {
            get {
                return ResourceManager.GetString("CleanInjector_WrongTool", resourceCulture);
            }
        }

        public static string CleanSyringe_WashSourceNotSupported {
            get {
                return ResourceManager.GetString("CleanSyringe_WashSourceNotSupported", resourceCulture);
            }
        }

        public static string CleanSyringe_WrongTool {
            get {
                return ResourceManager.GetString("CleanSyringe_WrongTool", resourceCulture);
            }
        }

        public static string Cleanup_Reset {
            get {
                return ResourceManager.GetString("Cleanup_Reset", resourceCulture);
            }
        }

        public static string Cleanup_ResetRobotArm {
            get {
                return ResourceManager.GetString("Cleanup_ResetRobotArm", resourceCulture);
            }
        }

        public static string Cleanup_TransportVialHome {
            get {
                return ResourceManager.GetString("Cleanup_TransportVialHome", resourceCulture);
            }
        }

        public static string CloneMode_WaitForReadySignal {
            get {
                return ResourceManager.GetString("CloneMode_WaitForReadySignal", resourceCulture);
            }
        }

        public static string CompensatePressure {
            get {
                return ResourceManager.GetString("CompensatePressure", resourceCulture);
            }
        }

        public static string ConditionFiber {
            get {
                return ResourceManager.GetString("ConditionFiber", resourceCulture);
            }
        }

        public static string ConditionFiberWaitForSync {
            get {
                return ResourceManager.GetString("ConditionFiberWaitForSync", resourceCulture);
            }
        }

        public static string ConditionITEX {
            get {
                return ResourceManager.GetString("ConditionITEX", resourceCulture);
            }
        }

        public static string Configuration_Agitator_VialTypeNotSet {
            get {
                return ResourceManager.GetString("Configuration_Agitator_VialTypeNotSet", resourceCulture);
            }
        }

        public static string Configuration_GLSLinexCDCS_LinerTypeNotSet {
            get {
                return ResourceManager.GetString("Configuration_GLSLinexCDCS_LinerTypeNotSet", resourceCulture);
            }
        }

        public static string Configuration_GLSLinexCDCS_SignalNotSet {
            get {
                return ResourceManager.GetString("Configuration_GLSLinexCDCS_SignalNotSet", resourceCulture);
            }
        }

        public static string Configuration_GSTSpeStation2_VialTypeNotSet {
            get {
                return ResourceManager.GetString("Configuration_GSTSpeStation2_VialTypeNotSet", resourceCulture);
            }
        }

        public static string Configuration_LinerInjector_LinerTypeNotSet {
            get {
                return ResourceManager.GetString("Configuration_LinerInjector_LinerTypeNotSet", resourceCulture);
            }
        }

        public static string Configuration_Stirrer_VialTypeNotSet {
            get {
                return ResourceManager.GetString("Configuration_Stirrer_VialTypeNotSet", resourceCulture);
            }
        }

        public static string Configurator_MachineObjectDeletedBecauseOfVersionChange {
            get {
                return ResourceManager.GetString("Configurator_MachineObjectDeletedBecauseOfVersionChange", resourceCulture);
            }
        }

        public static string Configurator_ToolChangeIsNoMorePossible {
            get {
                return ResourceManager.GetString("Configurator_ToolChangeIsNoMorePossible", resourceCulture);
            }
        }

        public static string CoolDownTrap {
            get {
                return ResourceManager.GetString("CoolDownTrap", resourceCulture);
            }
        }

        public static string DebugMessage_1Value {
            get {
                return ResourceManager.GetString("DebugMessage_1Value", resourceCulture);
            }
        }

        public static string DebugMessage_2Values {
            get {
                return ResourceManager.GetString("DebugMessage_2Values", resourceCulture);
            }
        }

        public static string DebugMessage_3Values {
            get {
                return ResourceManager.GetString("DebugMessage_3Values", resourceCulture);
            }
        }

        public static string DebugMessage_String {
            get {
                return ResourceManager.GetString("DebugMessage_String", resourceCulture);
            }
        }

        public static string Depenetrate_FiberExposed {
            get {
                return ResourceManager.GetString("Depenetrate_FiberExposed", resourceCulture);
            }
        }

        public static string DetectTarget_FiberExposed {
            get {
                return ResourceManager.GetString("DetectTarget_FiberExposed", resourceCulture);
            }
        }

        public static string DetectTarget_NeedleguideRetracted {
            get {
                return ResourceManager.GetString("DetectTarget_NeedleguideRetracted", resourceCulture);
            }
        }

        public static string DetectTarget_NoDetection {
            get {
                return ResourceManager.GetString("DetectTarget_NoDetection", resourceCulture);
            }
        }

        public static string DetectTarget_WrongTool {
            get {
                return ResourceManager.GetString("DetectTarget_WrongTool", resourceCulture);
            }
        }

        public static string DilutorFluidPortTool {
            get {
                return ResourceManager.GetString("DilutorFluidPortTool", resourceCulture);
            }
        }

        public static string DisableFailed {
            get {
                return ResourceManager.GetString("DisableFailed", resourceCulture);
            }
        }

        public static string DispenseSample {
            get {
                return ResourceManager.GetString("DispenseSample", resourceCulture);
            }
        }

        public static string DispenseSyringe_Underfill {
            get {
                return ResourceManager.GetString("DispenseSyringe_Underfill", resourceCulture);
            }
        }

        public static string DispenseSyringe_WrongTool {
            get {
                return ResourceManager.GetString("DispenseSyringe_WrongTool", resourceCulture);
            }
        }

        public static string DisposeVial_NoWasteContainer {
            get {
                return ResourceManager.GetString("DisposeVial_NoWasteContainer", resourceCulture);
            }
        }

        public static string DoubleProInjection {
            get {
                return ResourceManager.GetString("DoubleProInjection", resourceCulture);
            }
        }

        public static string DriveCheck_NotCalibrated {
            get {
                return ResourceManager.GetString("DriveCheck_NotCalibrated", resourceCulture);
            }
        }

        public static string DriveCheck_NotHomed {
            get {
                return ResourceManager.GetString("DriveCheck_NotHomed", resourceCulture);
            }
        }

        public static string EmptySyringe_WrongTool {
            get {
                return ResourceManager.GetString("EmptySyringe_WrongTool", resourceCulture);
            }
        }

        public static string EnableEepromAccessFailed {
            get {
                return ResourceManager.GetString("EnableEepromAccessFailed", resourceCulture);
            }
        }

        public static string EnableFailed {
            get {
                return ResourceManager.GetString("EnableFailed", resourceCulture);
            }
        }

        public static string EnableParkstationError {
            get {
                return ResourceManager.GetString("EnableParkstationError", resourceCulture);
            }
        }

        public static string EnableTemperatureControlError {
            get {
                return ResourceManager.GetString("EnableTemperatureControlError", resourceCulture);
            }
        }

        public static string EnableToolControlError {
            get {
                return ResourceManager.GetString("EnableToolControlError", resourceCulture);
            }
        }

        public static string Enrichment {
            get {
                return ResourceManager.GetString("Enrichment", resourceCulture);
            }
        }

        public static string EnrichmentInjection {
            get {
                return ResourceManager.GetString("EnrichmentInjection", resourceCulture);
            }
        }

        public static string ErrorReadingIncubators {
            get {
                return ResourceManager.GetString("ErrorReadingIncubators", resourceCulture);
            }
        }

        public static string ExtractSample {
            get {
                return ResourceManager.GetString("ExtractSample", resourceCulture);
            }
        }

        public static string FastInjection {
            get {
                return ResourceManager.GetString("FastInjection", resourceCulture);
            }
        }

        public static string FastInjectSampleGc_UnsupportedInjector {
            get {
                return ResourceManager.GetString("FastInjectSampleGc_UnsupportedInjector", resourceCulture);
            }
        }

        public static string FiberPenetrationDepthInvalid {
            get {
                return ResourceManager.GetString("FiberPenetrationDepthInvalid", resourceCulture);
            }
        }

        public static string FillingStrokes {
            get {
                return ResourceManager.GetString("FillingStrokes", resourceCulture);
            }
        }

        public static string FillingStrokes_WrongTool {
            get {
                return ResourceManager.GetString("FillingStrokes_WrongTool", resourceCulture);
            }
        }

        public static string FindTool_NotFound {
            get {
                return ResourceManager.GetString("FindTool_NotFound", resourceCulture);
            }
        }

        public static string General_Teaching_DrawerNotOpen {
            get {
                return ResourceManager.GetString("General_Teaching_DrawerNotOpen", resourceCulture);
            }
        }

        public static string GetAnalogSignalADCValue_ADCValueNotSupported {
            get {
                return ResourceManager.GetString("GetAnalogSignalADCValue_ADCValueNotSupported", resourceCulture);
            }
        }

        public static string GetTool {
            get {
                return ResourceManager.GetString("GetTool", resourceCulture);
            }
        }

        public static string GLSIsLinerCapped_TargetMustBeALiner {
            get {
                return ResourceManager.GetString("GLSIsLinerCapped_TargetMustBeALiner", resourceCulture);
            }
        }

        public static string GLSLinexCDCS_WaitOnReadyTimeout {
            get {
                return ResourceManager.GetString("GLSLinexCDCS_WaitOnReadyTimeout", resourceCulture);
            }
        }

        public static string GLSSetLinerState_TargetMustBeALiner {
            get {
                return ResourceManager.GetString("GLSSetLinerState_TargetMustBeALiner", resourceCulture);
            }
        }

        public static string GrabObject_WrongTool {
            get {
                return ResourceManager.GetString("GrabObject_WrongTool", resourceCulture);
            }
        }

        public static string GripperGrip_WrongTool {
            get {
                return ResourceManager.GetString("GripperGrip_WrongTool", resourceCulture);
            }
        }

        public static string GripperGripUtility_ToolNotMounted {
            get {
                return ResourceManager.GetString("GripperGripUtility_ToolNotMounted", resourceCulture);
            }
        }

        public static string GripperRelease_WrongTool {
            get {
                return ResourceManager.GetString("GripperRelease_WrongTool", resourceCulture);
            }
        }

        public static string GripperReleaseUtility_ToolNotMounted {
            get {
                return ResourceManager.GetString("GripperReleaseUtility_ToolNotMounted", resourceCulture);
            }
        }

        public static string GripperReset_WrongTool {
            get {
                return ResourceManager.GetString("GripperReset_WrongTool", resourceCulture);
            }
        }

        public static string GripperSetup_WrongTool {
            get {
                return ResourceManager.GetString("GripperSetup_WrongTool", resourceCulture);
            }
        }

        public static string GSTGripperCheck_InvalidNeedleGuideType_GripperDetected {
            get {
                return ResourceManager.GetString("GSTGripperCheck_InvalidNeedleGuideType_GripperDetected", resourceCulture);
            }
        }

        public static string GSTGripperCheck_InvalidNeedleGuideType_GripperNotDetected {
            get {
                return ResourceManager.GetString("GSTGripperCheck_InvalidNeedleGuideType_GripperNotDetected", resourceCulture);
            }
        }

        public static string GSTMoveSpeStationCarrier_InvalidDestination {
            get {
                return ResourceManager.GetString("GSTMoveSpeStationCarrier_InvalidDestination", resourceCulture);
            }
        }

        public static string GSTMoveSpeStationCarrier_LifterNotRaised {
            get {
                return ResourceManager.GetString("GSTMoveSpeStationCarrier_LifterNotRaised", resourceCulture);
            }
        }

        public static string GSTMoveSpeStationCarrier_RobotArmOnCartridge {
            get {
                return ResourceManager.GetString("GSTMoveSpeStationCarrier_RobotArmOnCartridge", resourceCulture);
            }
        }

        public static string GSTMoveSpeStationCarrier_UnknownCurrentPosition {
            get {
                return ResourceManager.GetString("GSTMoveSpeStationCarrier_UnknownCurrentPosition", resourceCulture);
            }
        }

        public static string GSTMoveSpeStationLifter_CartridgeHolderNotClosed {
            get {
                return ResourceManager.GetString("GSTMoveSpeStationLifter_CartridgeHolderNotClosed", resourceCulture);
            }
        }

        public static string GSTMoveSpeStationLifter_RobotArmOnCartridge {
            get {
                return ResourceManager.GetString("GSTMoveSpeStationLifter_RobotArmOnCartridge", resourceCulture);
            }
        }

        public static string GSTMoveSpeStationLifter_UnknownCurrentPosition {
            get {
                return ResourceManager.GetString("GSTMoveSpeStationLifter_UnknownCurrentPosition", resourceCulture);
            }
        }

        public static string GSTOperateSpeStationCartridgeHolder_LifterNotRaised {
            get {
                return ResourceManager.GetString("GSTOperateSpeStationCartridgeHolder_LifterNotRaised", resourceCulture);
            }
        }

        public static string GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUknown {
            get {
                return ResourceManager.GetString("GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUknown", resourceCulture);
            }
        }

        public static string GSTSpeStation2_UnknownCurrentPosition {
            get {
                return ResourceManager.GetString("GSTSpeStation2_UnknownCurrentPosition", resourceCulture);
            }
        }

        public static string GSTStirredAgitator_CannotStirAndAgitateSim {
            get {
                return ResourceManager.GetString("GSTStirredAgitator_CannotStirAndAgitateSim", resourceCulture);
            }
        }

        public static string HallSensorCalibration_NoSensor {
            get {
                return ResourceManager.GetString("HallSensorCalibration_NoSensor", resourceCulture);
            }
        }

        public static string HallSensorCalibration_SensorCovered {
            get {
                return ResourceManager.GetString("HallSensorCalibration_SensorCovered", resourceCulture);
            }
        }

        public static string HallSensorCalibration_ValuesNotValid {
            get {
                return ResourceManager.GetString("HallSensorCalibration_ValuesNotValid", resourceCulture);
            }
        }

        public static string HardwareCheck_BridgeOverCurrentLimit {
            get {
                return ResourceManager.GetString("HardwareCheck_BridgeOverCurrentLimit", resourceCulture);
            }
        }

        public static string HardwareCheck_BridgeVoltageOutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_BridgeVoltageOutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_ComputingTime {
            get {
                return ResourceManager.GetString("HardwareCheck_ComputingTime", resourceCulture);
            }
        }

        public static string HardwareCheck_CurrentLimitMotorOrDrive {
            get {
                return ResourceManager.GetString("HardwareCheck_CurrentLimitMotorOrDrive", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectLoopValve {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectLoopValve", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectSyringeHeater {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectSyringeHeater", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectSyringeHeaterTempSensor {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectSyringeHeaterTempSensor", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectTrapHeater {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectTrapHeater", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectTrapHeaterTempSensor {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectTrapHeaterTempSensor", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectValve {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectValve", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectWashSelectorValve {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectWashSelectorValve", resourceCulture);
            }
        }

        public static string HardwareCheck_DefectWashValve {
            get {
                return ResourceManager.GetString("HardwareCheck_DefectWashValve", resourceCulture);
            }
        }

        public static string HardwareCheck_I2tLimitMotorOrDrive {
            get {
                return ResourceManager.GetString("HardwareCheck_I2tLimitMotorOrDrive", resourceCulture);
            }
        }

        public static string HardwareCheck_InvalidConfiguration {
            get {
                return ResourceManager.GetString("HardwareCheck_InvalidConfiguration", resourceCulture);
            }
        }

        public static string HardwareCheck_InvalidEEpromData {
            get {
                return ResourceManager.GetString("HardwareCheck_InvalidEEpromData", resourceCulture);
            }
        }

        public static string HardwareCheck_InvalidPersistentParameters {
            get {
                return ResourceManager.GetString("HardwareCheck_InvalidPersistentParameters", resourceCulture);
            }
        }

        public static string HardwareCheck_NoError {
            get {
                return ResourceManager.GetString("HardwareCheck_NoError", resourceCulture);
            }
        }

        public static string HardwareCheck_PalBarcode_ScannerCommError {
            get {
                return ResourceManager.GetString("HardwareCheck_PalBarcode_ScannerCommError", resourceCulture);
            }
        }

        public static string HardwareCheck_PalControl_HalfbridgeDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalControl_HalfbridgeDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalControl_PalbusVoltageExtLeftOutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalControl_PalbusVoltageExtLeftOutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalControl_PalbusVoltageExtRightOutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalControl_PalbusVoltageExtRightOutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalControl_PalbusVoltageIntLeftOutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalControl_PalbusVoltageIntLeftOutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalControl_PalbusVoltageIntRightOutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalControl_PalbusVoltageIntRightOutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDrawerCtrl_Sensor1Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDrawerCtrl_Sensor1Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDrawerCtrl_Sensor2Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDrawerCtrl_Sensor2Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDrawerCtrl_Sensor3Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDrawerCtrl_Sensor3Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDrawerCtrl_Sensor4Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDrawerCtrl_Sensor4Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDrawerCtrl_Sensor5Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDrawerCtrl_Sensor5Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDrawerCtrl_Sensor6Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDrawerCtrl_Sensor6Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDrive_EncoderMagneticLevelOutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDrive_EncoderMagneticLevelOutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalDriveHt_EncoderMagneticLevelOutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalDriveHt_EncoderMagneticLevelOutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalHeat_HalfbridgeDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalHeat_HalfbridgeDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalHeat_HeaterCartdridgeDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalHeat_HeaterCartdridgeDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalHeat_TempSensDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalHeat_TempSensDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_Halfbridge1Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_Halfbridge1Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_Halfbridge2Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_Halfbridge2Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_Halfbridge3Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_Halfbridge3Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_ImpedanceHB1OutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_ImpedanceHB1OutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_ImpedanceHB2OutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_ImpedanceHB2OutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_ImpedanceHB3OutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_ImpedanceHB3OutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_StepperIcTempLimit {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_StepperIcTempLimit", resourceCulture);
            }
        }

        public static string HardwareCheck_PalInterfaceModule_TempSensDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalInterfaceModule_TempSensDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalPump_HalfbridgeDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalPump_HalfbridgeDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalPump_Pump1Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalPump_Pump1Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalPump_Pump2Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalPump_Pump2Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalStack_FanDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalStack_FanDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalStack_HalfbridgeADefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalStack_HalfbridgeADefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalStack_HalfbridgeBDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalStack_HalfbridgeBDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalStack_PeltierDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalStack_PeltierDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalStack_TempSens1Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalStack_TempSens1Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalStack_TempSens2Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalStack_TempSens2Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalStack_TempSensDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalStack_TempSensDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_Halfbridge1Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_Halfbridge1Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_Halfbridge2Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_Halfbridge2Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_Halfbridge3Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_Halfbridge3Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_Halfbridge4Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_Halfbridge4Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_ImpedanceHB1OutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_ImpedanceHB1OutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_ImpedanceHB2OutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_ImpedanceHB2OutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_ImpedanceHB3OutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_ImpedanceHB3OutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_ImpedanceHB4OutOfRange {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_ImpedanceHB4OutOfRange", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_TempSens1Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_TempSens1Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalToolControl_TempSens2Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalToolControl_TempSens2Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalWash_HalfbridgeDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalWash_HalfbridgeDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalWash_Pump1Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalWash_Pump1Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PalWash_Pump2Defect {
            get {
                return ResourceManager.GetString("HardwareCheck_PalWash_Pump2Defect", resourceCulture);
            }
        }

        public static string HardwareCheck_PLLNotLocked {
            get {
                return ResourceManager.GetString("HardwareCheck_PLLNotLocked", resourceCulture);
            }
        }

        public static string HardwareCheck_StepHeat_DriveBeltError {
            get {
                return ResourceManager.GetString("HardwareCheck_StepHeat_DriveBeltError", resourceCulture);
            }
        }

        public static string HardwareCheck_StepHeat_DriveBeltWarning {
            get {
                return ResourceManager.GetString("HardwareCheck_StepHeat_DriveBeltWarning", resourceCulture);
            }
        }

        public static string HardwareCheck_StepHeat_HalfbridgeDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_StepHeat_HalfbridgeDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_StepHeat_HeaterCartdridgeDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_StepHeat_HeaterCartdridgeDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_StepHeat_StepperIcTempLimit {
            get {
                return ResourceManager.GetString("HardwareCheck_StepHeat_StepperIcTempLimit", resourceCulture);
            }
        }

        public static string HardwareCheck_StepHeat_TempSensDefect {
            get {
                return ResourceManager.GetString("HardwareCheck_StepHeat_TempSensDefect", resourceCulture);
            }
        }

        public static string HardwareCheck_TemperatureLimit {
            get {
                return ResourceManager.GetString("HardwareCheck_TemperatureLimit", resourceCulture);
            }
        }

        public static string HardwareCheck_UnknownError {
            get {
                return ResourceManager.GetString("HardwareCheck_UnknownError", resourceCulture);
            }
        }

        public static string HeatAgitator {
            get {
                return ResourceManager.GetString("HeatAgitator", resourceCulture);
            }
        }

        public static string HeatConditioningStation {
            get {
                return ResourceManager.GetString("HeatConditioningStation", resourceCulture);
            }
        }

        public static string HeatStirrer {
            get {
                return ResourceManager.GetString("HeatStirrer", resourceCulture);
            }
        }

        public static string HeatSyringe {
            get {
                return ResourceManager.GetString("HeatSyringe", resourceCulture);
            }
        }

        public static string HeatTrap {
            get {
                return ResourceManager.GetString("HeatTrap", resourceCulture);
            }
        }

        public static string HomeRobotArm_DrivesNotCalibrated {
            get {
                return ResourceManager.GetString("HomeRobotArm_DrivesNotCalibrated", resourceCulture);
            }
        }

        public static string HomeStepper_HomeSpeedNotConfigured {
            get {
                return ResourceManager.GetString("HomeStepper_HomeSpeedNotConfigured", resourceCulture);
            }
        }

        public static string Homing_Failed {
            get {
                return ResourceManager.GetString("Homing_Failed", resourceCulture);
            }
        }

        public static string ImportFailedDestinationUnavailable {
            get {
                return ResourceManager.GetString("ImportFailedDestinationUnavailable", resourceCulture);
            }
        }

        public static string Injected {
            get {
                return ResourceManager.GetString("Injected", resourceCulture);
            }
        }

        public static string Injection {
            get {
                return ResourceManager.GetString("Injection", resourceCulture);
            }
        }

        public static string InjectSampleLc_WrongInjector {
            get {
                return ResourceManager.GetString("InjectSampleLc_WrongInjector", resourceCulture);
            }
        }

        public static string InternalTest {
            get {
                return ResourceManager.GetString("InternalTest", resourceCulture);
            }
        }

        public static string InvalidWellplateTemplateParameter {
            get {
                return ResourceManager.GetString("InvalidWellplateTemplateParameter", resourceCulture);
            }
        }

        public static string IOExtensionModule_FunctionNotSet {
            get {
                return ResourceManager.GetString("IOExtensionModule_FunctionNotSet", resourceCulture);
            }
        }

        public static string IOExtensionModule_FunctionNotValid {
            get {
                return ResourceManager.GetString("IOExtensionModule_FunctionNotValid", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_ADCVoltageInName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_ADCVoltageInName", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_StepperName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_StepperName", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_SWOutName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_SWOutName", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_TemperatureCtrlName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_TemperatureCtrlName", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_TemperatureInName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_TemperatureInName", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_TTLInName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_TTLInName", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_TTLOutName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_TTLOutName", resourceCulture);
            }
        }

        public static string IOExtensionModuleDescription_VoltageOutName {
            get {
                return ResourceManager.GetString("IOExtensionModuleDescription_VoltageOutName", resourceCulture);
            }
        }

        public static string LcInject_NotPenetratedWithConstForce {
            get {
                return ResourceManager.GetString("LcInject_NotPenetratedWithConstForce", resourceCulture);
            }
        }

        public static string LinerTypeNotSet {
            get {
                return ResourceManager.GetString("LinerTypeNotSet", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string Message1Value {
            get {
                return ResourceManager.GetString("Message1Value", resourceCulture);
            }
        }

        public static string Message2Values {
            get {
                return ResourceManager.GetString("Message2Values", resourceCulture);
            }
        }

        public static string Message3Values {
            get {
                return ResourceManager.GetString("Message3Values", resourceCulture);
            }
        }

        public static string MessageAddChildFailed {
            get {
                return ResourceManager.GetString("MessageAddChildFailed", resourceCulture);
            }
        }

        public static string MessageAxisLimitExceeded {
            get {
                return ResourceManager.GetString("MessageAxisLimitExceeded", resourceCulture);
            }
        }

        public static string MessageCalibrationCheckReferencePositionText {
            get {
                return ResourceManager.GetString("MessageCalibrationCheckReferencePositionText", resourceCulture);
            }
        }

        public static string MessageChangedNetworkSettings {
            get {
                return ResourceManager.GetString("MessageChangedNetworkSettings", resourceCulture);
            }
        }

        public static string MessageChangeToolFailed {
            get {
                return ResourceManager.GetString("MessageChangeToolFailed", resourceCulture);
            }
        }

        public static string MessageCheckCalibrationFailed {
            get {
                return ResourceManager.GetString("MessageCheckCalibrationFailed", resourceCulture);
            }
        }

        public static string MessageCheckReferencePoint {
            get {
                return ResourceManager.GetString("MessageCheckReferencePoint", resourceCulture);
            }
        }

        public static string MessageCheckTechPointFailed {
            get {
                return ResourceManager.GetString("MessageCheckTechPointFailed", resourceCulture);
            }
        }

        public static string MessageClearConfiguration {
            get {
                return ResourceManager.GetString("MessageClearConfiguration", resourceCulture);
            }
        }

        public static string MessageClearConfigurationFailed {
            get {
                return ResourceManager.GetString("MessageClearConfigurationFailed", resourceCulture);
            }
        }

        public static string MessageCommonCheckPositionFailure {
            get {
                return ResourceManager.GetString("MessageCommonCheckPositionFailure", resourceCulture);
            }
        }

        public static string MessageCommonCheckToolCalibrationFailure {
            get {
                return ResourceManager.GetString("MessageCommonCheckToolCalibrationFailure", resourceCulture);
            }
        }

        public static string MessageConfirmAbortActivity {
            get {
                return ResourceManager.GetString("MessageConfirmAbortActivity", resourceCulture);
            }
        }

        public static string MessageConnectUsbDeviceForCopyBackup {
            get {
                return ResourceManager.GetString("MessageConnectUsbDeviceForCopyBackup", resourceCulture);
            }
        }

        public static string MessageCopyBackupFailed {
            get {
                return ResourceManager.GetString("MessageCopyBackupFailed", resourceCulture);
            }
        }

        public static string MessageCopyBackupFinished {
            get {
                return ResourceManager.GetString("MessageCopyBackupFinished", resourceCulture);
            }
        }

        public static string MessageCopyBackupInProgress {
            get {
                return ResourceManager.GetString("MessageCopyBackupInProgress", resourceCulture);
            }
        }

        public static string MessageCopyModuleFailed {
            get {
                return ResourceManager.GetString("MessageCopyModuleFailed", resourceCulture);
            }
        }

        public static string MessageCreateDiagnosticsFailed {
            get {
                return ResourceManager.GetString("MessageCreateDiagnosticsFailed", resourceCulture);
            }
        }

        public static string MessageCreateDiagnosticsFinished {
            get {
                return ResourceManager.GetString("MessageCreateDiagnosticsFinished", resourceCulture);
            }
        }

        public static string MessageCreateDiagnosticsInProgress {
            get {
                return ResourceManager.GetString("MessageCreateDiagnosticsInProgress", resourceCulture);
            }
        }

        public static string MessageCreateModuleFailed {
            get {
                return ResourceManager.GetString("MessageCreateModuleFailed", resourceCulture);
            }
        }

        public static string MessageDeleteChildModule {
            get {
                return ResourceManager.GetString("MessageDeleteChildModule", resourceCulture);
            }
        }

        public static string MessageDeleteModule {
            get {
                return ResourceManager.GetString("MessageDeleteModule", resourceCulture);
            }
        }

        public static string MessageDeleteModuleFailed {
            get {
                return ResourceManager.GetString("MessageDeleteModuleFailed", resourceCulture);
            }
        }

        public static string MessageDriveCalibrationFailed {
            get {
                return ResourceManager.GetString("MessageDriveCalibrationFailed", resourceCulture);
            }
        }

        public static string MessageDrivesNotCalibrated {
            get {
                return ResourceManager.GetString("MessageDrivesNotCalibrated", resourceCulture);
            }
        }

        public static string MessageDrivesNotHomed {
            get {
                return ResourceManager.GetString("MessageDrivesNotHomed", resourceCulture);
            }
        }

        public static string MessageDualHeadChangeToolFailed {
            get {
                return ResourceManager.GetString("MessageDualHeadChangeToolFailed", resourceCulture);
            }
        }

        public static string MessageEjectPositionLimitExceededX {
            get {
                return ResourceManager.GetString("MessageEjectPositionLimitExceededX", resourceCulture);
            }
        }

        public static string MessageEjectPositionLimitExceededY {
            get {
                return ResourceManager.GetString("MessageEjectPositionLimitExceededY", resourceCulture);
            }
        }

        public static string MessageEjectPositionLimitExceededZ {
            get {
                return ResourceManager.GetString("MessageEjectPositionLimitExceededZ", resourceCulture);
            }
        }

        public static string MessageExecuteChangeTool {
            get {
                return ResourceManager.GetString("MessageExecuteChangeTool", resourceCulture);
            }
        }

        public static string MessageExecuteTaskFailedInfo {
            get {
                return ResourceManager.GetString("MessageExecuteTaskFailedInfo", resourceCulture);
            }
        }

        public static string MessageExportCompleted {
            get {
                return ResourceManager.GetString("MessageExportCompleted", resourceCulture);
            }
        }

        public static string MessageExportDeviceConfigFailed {
            get {
                return ResourceManager.GetString("MessageExportDeviceConfigFailed", resourceCulture);
            }
        }

        public static string MessageExportTemplateNoUsbDevice {
            get {
                return ResourceManager.GetString("MessageExportTemplateNoUsbDevice", resourceCulture);
            }
        }

        public static string MessageExportTemplateOverwrite {
            get {
                return ResourceManager.GetString("MessageExportTemplateOverwrite", resourceCulture);
            }
        }

        public static string MessageExportTemplateOverwriteAll {
            get {
                return ResourceManager.GetString("MessageExportTemplateOverwriteAll", resourceCulture);
            }
        }

        public static string MessageFormatOfNameInvalid {
            get {
                return ResourceManager.GetString("MessageFormatOfNameInvalid", resourceCulture);
            }
        }

        public static string MessageImportCompleted {
            get {
                return ResourceManager.GetString("MessageImportCompleted", resourceCulture);
            }
        }

        public static string MessageImportDeviceConfigFailed {
            get {
                return ResourceManager.GetString("MessageImportDeviceConfigFailed", resourceCulture);
            }
        }

        public static string MessageImportDeviceConfigFileNotFound {
            get {
                return ResourceManager.GetString("MessageImportDeviceConfigFileNotFound", resourceCulture);
            }
        }

        public static string MessageImportExportDeviceConfigConfirmation {
            get {
                return ResourceManager.GetString("MessageImportExportDeviceConfigConfirmation", resourceCulture);
            }
        }

        public static string MessageImportExportDeviceConfigNoUsbDevice {
            get {
                return ResourceManager.GetString("MessageImportExportDeviceConfigNoUsbDevice", resourceCulture);
            }
        }

        public static string MessageInsertUsbDeviceForCopyingBackup {
            get {
                return ResourceManager.GetString("MessageInsertUsbDeviceForCopyingBackup", resourceCulture);
            }
        }

        public static string MessageLockUnavailable {
            get {
                return ResourceManager.GetString("MessageLockUnavailable", resourceCulture);
            }
        }

        public static string MessageMakeBackupFailed {
            get {
                return ResourceManager.GetString("MessageMakeBackupFailed", resourceCulture);
            }
        }

        public static string MessageMakeBackupFinished {
            get {
                return ResourceManager.GetString("MessageMakeBackupFinished", resourceCulture);
            }
        }

        public static string MessageMakeBackupInProgress {
            get {
                return ResourceManager.GetString("MessageMakeBackupInProgress", resourceCulture);
            }
        }

        public static string MessageMoveRobotArmFailed {
            get {
                return ResourceManager.GetString("MessageMoveRobotArmFailed", resourceCulture);
            }
        }

        public static string MessageNetworkCableMissing {
            get {
                return ResourceManager.GetString("MessageNetworkCableMissing", resourceCulture);
            }
        }

        public static string MessageNoBackupArchives {
            get {
                return ResourceManager.GetString("MessageNoBackupArchives", resourceCulture);
            }
        }

        public static string MessageNoCalibratedTools {
            get {
                return ResourceManager.GetString("MessageNoCalibratedTools", resourceCulture);
            }
        }

        public static string MessageNoRobotArm {
            get {
                return ResourceManager.GetString("MessageNoRobotArm", resourceCulture);
            }
        }

        public static string MessageNoRobotArmForInstallation {
            get {
                return ResourceManager.GetString("MessageNoRobotArmForInstallation", resourceCulture);
            }
        }

        public static string MessageNoSpmeTool {
            get {
                return ResourceManager.GetString("MessageNoSpmeTool", resourceCulture);
            }
        }

        public static string MessageNoTargetDetected {
            get {
                return ResourceManager.GetString("MessageNoTargetDetected", resourceCulture);
            }
        }

        public static string MessageNotImplemented {
            get {
                return ResourceManager.GetString("MessageNotImplemented", resourceCulture);
            }
        }

        public static string MessageNoTool {
            get {
                return ResourceManager.GetString("MessageNoTool", resourceCulture);
            }
        }

        public static string MessageNoToolAvailableForCheckTeaching {
            get {
                return ResourceManager.GetString("MessageNoToolAvailableForCheckTeaching", resourceCulture);
            }
        }

        public static string MessageNoToolForCheckingToolCalibration {
            get {
                return ResourceManager.GetString("MessageNoToolForCheckingToolCalibration", resourceCulture);
            }
        }

        public static string MessageNoToolForInstallation {
            get {
                return ResourceManager.GetString("MessageNoToolForInstallation", resourceCulture);
            }
        }

        public static string MessageNoUserBackupAvailable {
            get {
                return ResourceManager.GetString("MessageNoUserBackupAvailable", resourceCulture);
            }
        }

        public static string MessagePalResourcesNotAvailable {
            get {
                return ResourceManager.GetString("MessagePalResourcesNotAvailable", resourceCulture);
            }
        }

        public static string MessageParkstationNeededForCalibration {
            get {
                return ResourceManager.GetString("MessageParkstationNeededForCalibration", resourceCulture);
            }
        }

        public static string MessageParkstationNeededForInstallation {
            get {
                return ResourceManager.GetString("MessageParkstationNeededForInstallation", resourceCulture);
            }
        }

        public static string MessageParkToolFailed {
            get {
                return ResourceManager.GetString("MessageParkToolFailed", resourceCulture);
            }
        }

        public static string MessagePersistCompleted {
            get {
                return ResourceManager.GetString("MessagePersistCompleted", resourceCulture);
            }
        }

        public static string MessagePersistDeviceConfigConfirmation {
            get {
                return ResourceManager.GetString("MessagePersistDeviceConfigConfirmation", resourceCulture);
            }
        }

        public static string MessagePersistDeviceConfigFailed {
            get {
                return ResourceManager.GetString("MessagePersistDeviceConfigFailed", resourceCulture);
            }
        }

        public static string MessagePlungerValuesOutOfRange {
            get {
                return ResourceManager.GetString("MessagePlungerValuesOutOfRange", resourceCulture);
            }
        }

        public static string MessagePreparingRestoreBackupFinished {
            get {
                return ResourceManager.GetString("MessagePreparingRestoreBackupFinished", resourceCulture);
            }
        }

        public static string MessagePreparingRestoreBackupInProgress {
            get {
                return ResourceManager.GetString("MessagePreparingRestoreBackupInProgress", resourceCulture);
            }
        }

        public static string MessageRackOrVialTypeNotSet {
            get {
                return ResourceManager.GetString("MessageRackOrVialTypeNotSet", resourceCulture);
            }
        }

        public static string MessageReferencePointNotDefined {
            get {
                return ResourceManager.GetString("MessageReferencePointNotDefined", resourceCulture);
            }
        }

        public static string MessageReferencePointOutOfTolerance {
            get {
                return ResourceManager.GetString("MessageReferencePointOutOfTolerance", resourceCulture);
            }
        }

        public static string MessageRemoveChildFailed {
            get {
                return ResourceManager.GetString("MessageRemoveChildFailed", resourceCulture);
            }
        }

        public static string MessageRemoveUsbAfterCopyBackup {
            get {
                return ResourceManager.GetString("MessageRemoveUsbAfterCopyBackup", resourceCulture);
            }
        }

        public static string MessageRemoveUsbDevice {
            get {
                return ResourceManager.GetString("MessageRemoveUsbDevice", resourceCulture);
            }
        }

        public static string MessageRemoveUsbDevicetoChangeAccessLevel {
            get {
                return ResourceManager.GetString("MessageRemoveUsbDevicetoChangeAccessLevel", resourceCulture);
            }
        }

        public static string MessageResetFailed {
            get {
                return ResourceManager.GetString("MessageResetFailed", resourceCulture);
            }
        }

        public static string MessageResourceAccessFailed {
            get {
                return ResourceManager.GetString("MessageResourceAccessFailed", resourceCulture);
            }
        }

        public static string MessageRestartAfterChangeSettings {
            get {
                return ResourceManager.GetString("MessageRestartAfterChangeSettings", resourceCulture);
            }
        }

        public static string MessageRestartForRestore {
            get {
                return ResourceManager.GetString("MessageRestartForRestore", resourceCulture);
            }
        }

        public static string MessageRestartNetworkSubsystem {
            get {
                return ResourceManager.GetString("MessageRestartNetworkSubsystem", resourceCulture);
            }
        }

        public static string MessageRestartRobot {
            get {
                return ResourceManager.GetString("MessageRestartRobot", resourceCulture);
            }
        }

        public static string MessageRestoreBackupFailed {
            get {
                return ResourceManager.GetString("MessageRestoreBackupFailed", resourceCulture);
            }
        }

        public static string MessageRestoreBackupIncompatible {
            get {
                return ResourceManager.GetString("MessageRestoreBackupIncompatible", resourceCulture);
            }
        }

        public static string MessageRobotBusy {
            get {
                return ResourceManager.GetString("MessageRobotBusy", resourceCulture);
            }
        }

        public static string MessageSaveFailed {
            get {
                return ResourceManager.GetString("MessageSaveFailed", resourceCulture);
            }
        }

        public static string MessageServiceIssueChangeRobotType {
            get {
                return ResourceManager.GetString("MessageServiceIssueChangeRobotType", resourceCulture);
            }
        }

        public static string MessageServiceIssueRemoveModule {
            get {
                return ResourceManager.GetString("MessageServiceIssueRemoveModule", resourceCulture);
            }
        }

        public static string MessageSessionTimeout {
            get {
                return ResourceManager.GetString("MessageSessionTimeout", resourceCulture);
            }
        }

        public static string MessageShutdownCompleted {
            get {
                return ResourceManager.GetString("MessageShutdownCompleted", resourceCulture);
            }
        }

        public static string MessageShutdownCompletedSystemReboot {
            get {
                return ResourceManager.GetString("MessageShutdownCompletedSystemReboot", resourceCulture);
            }
        }

        public static string MessageShutdownFailed {
            get {
                return ResourceManager.GetString("MessageShutdownFailed", resourceCulture);
            }
        }

        public static string MessageShutdownQuestion {
            get {
                return ResourceManager.GetString("MessageShutdownQuestion", resourceCulture);
            }
        }

        public static string MessageStandbyPositionLimitExceededX {
            get {
                return ResourceManager.GetString("MessageStandbyPositionLimitExceededX", resourceCulture);
            }
        }

        public static string MessageStandbyPositionLimitExceededY {
            get {
                return ResourceManager.GetString("MessageStandbyPositionLimitExceededY", resourceCulture);
            }
        }

        public static string MessageStartEditingPositionFailed {
            get {
                return ResourceManager.GetString("MessageStartEditingPositionFailed", resourceCulture);
            }
        }

        public static string MessageStartTeachingFailed {
            get {
                return ResourceManager.GetString("MessageStartTeachingFailed", resourceCulture);
            }
        }

        public static string MessageStatusSnapshotNoUsbDevice {
            get {
                return ResourceManager.GetString("MessageStatusSnapshotNoUsbDevice", resourceCulture);
            }
        }

        public static string MessageStopActivityPressed {
            get {
                return ResourceManager.GetString("MessageStopActivityPressed", resourceCulture);
            }
        }

        public static string MessageStopDeactivated {
            get {
                return ResourceManager.GetString("MessageStopDeactivated", resourceCulture);
            }
        }

        public static string MessageSystemSettingsNotEditable {
            get {
                return ResourceManager.GetString("MessageSystemSettingsNotEditable", resourceCulture);
            }
        }

        public static string MessageTeachingCheckPosition {
            get {
                return ResourceManager.GetString("MessageTeachingCheckPosition", resourceCulture);
            }
        }

        public static string MessageTeachingFailed {
            get {
                return ResourceManager.GetString("MessageTeachingFailed", resourceCulture);
            }
        }

        public static string MessageTeachingParkslotToolNotFound {
            get {
                return ResourceManager.GetString("MessageTeachingParkslotToolNotFound", resourceCulture);
            }
        }

        public static string MessageTeachingRobotArmMoveAutomatic {
            get {
                return ResourceManager.GetString("MessageTeachingRobotArmMoveAutomatic", resourceCulture);
            }
        }

        public static string MessageTeachingSearchImpact {
            get {
                return ResourceManager.GetString("MessageTeachingSearchImpact", resourceCulture);
            }
        }

        public static string MessageTeachingWrongParkslot {
            get {
                return ResourceManager.GetString("MessageTeachingWrongParkslot", resourceCulture);
            }
        }

        public static string MessageTeachPointCorrect {
            get {
                return ResourceManager.GetString("MessageTeachPointCorrect", resourceCulture);
            }
        }

        public static string MessageTeachPointsInvalid {
            get {
                return ResourceManager.GetString("MessageTeachPointsInvalid", resourceCulture);
            }
        }

        public static string MessageTextStopPressed {
            get {
                return ResourceManager.GetString("MessageTextStopPressed", resourceCulture);
            }
        }

        public static string MessageToolCalibrationOutOfTolerance {
            get {
                return ResourceManager.GetString("MessageToolCalibrationOutOfTolerance", resourceCulture);
            }
        }

        public static string MessageUnassignActiveChild {
            get {
                return ResourceManager.GetString("MessageUnassignActiveChild", resourceCulture);
            }
        }

        public static string MessageUnassignChildFailed {
            get {
                return ResourceManager.GetString("MessageUnassignChildFailed", resourceCulture);
            }
        }

        public static string MessageUnknownRobotStatus {
            get {
                return ResourceManager.GetString("MessageUnknownRobotStatus", resourceCulture);
            }
        }

        public static string MessagPreparingRestoreBackupFailed {
            get {
                return ResourceManager.GetString("MessagPreparingRestoreBackupFailed", resourceCulture);
            }
        }

        public static string MinimumPenetrationDepthNotSet {
            get {
                return ResourceManager.GetString("MinimumPenetrationDepthNotSet", resourceCulture);
            }
        }

        public static string ModuleCheck_NotHomed {
            get {
                return ResourceManager.GetString("ModuleCheck_NotHomed", resourceCulture);
            }
        }

        public static string MountManualToolUtility_Mounting {
            get {
                return ResourceManager.GetString("MountManualToolUtility_Mounting", resourceCulture);
            }
        }

        public static string MountManualToolUtility_MountingFailed {
            get {
                return ResourceManager.GetString("MountManualToolUtility_MountingFailed", resourceCulture);
            }
        }

        public static string MountTool_BentPlunger {
            get {
                return ResourceManager.GetString("MountTool_BentPlunger", resourceCulture);
            }
        }

        public static string MountTool_MountingFailed {
            get {
                return ResourceManager.GetString("MountTool_MountingFailed", resourceCulture);
            }
        }

        public static string MountTool_NoImpactFound {
            get {
                return ResourceManager.GetString("MountTool_NoImpactFound", resourceCulture);
            }
        }

        public static string MountTool_PlungerCheckFailed {
            get {
                return ResourceManager.GetString("MountTool_PlungerCheckFailed", resourceCulture);
            }
        }

        public static string MountTool_PlungerCouplingNotOpen {
            get {
                return ResourceManager.GetString("MountTool_PlungerCouplingNotOpen", resourceCulture);
            }
        }

        public static string MountTool_SlotPositionNotOk {
            get {
                return ResourceManager.GetString("MountTool_SlotPositionNotOk", resourceCulture);
            }
        }

        public static string MoveDrawer_CloseFailed {
            get {
                return ResourceManager.GetString("MoveDrawer_CloseFailed", resourceCulture);
            }
        }

        public static string MoveDrawer_DrawerNotDetected {
            get {
                return ResourceManager.GetString("MoveDrawer_DrawerNotDetected", resourceCulture);
            }
        }

        public static string MoveDrawer_NoStack {
            get {
                return ResourceManager.GetString("MoveDrawer_NoStack", resourceCulture);
            }
        }

        public static string MoveDrawer_OtherDrawerOpen {
            get {
                return ResourceManager.GetString("MoveDrawer_OtherDrawerOpen", resourceCulture);
            }
        }

        public static string MoveDrawer_UndefinedState {
            get {
                return ResourceManager.GetString("MoveDrawer_UndefinedState", resourceCulture);
            }
        }

        public static string MoveDrawer_WrongStateAtEnd {
            get {
                return ResourceManager.GetString("MoveDrawer_WrongStateAtEnd", resourceCulture);
            }
        }

        public static string MoveFiber_WrongTool {
            get {
                return ResourceManager.GetString("MoveFiber_WrongTool", resourceCulture);
            }
        }

        public static string MoveToHome {
            get {
                return ResourceManager.GetString("MoveToHome", resourceCulture);
            }
        }

        public static string MoveToInjector {
            get {
                return ResourceManager.GetString("MoveToInjector", resourceCulture);
            }
        }

        public static string MoveToIntStd {
            get {
                return ResourceManager.GetString("MoveToIntStd", resourceCulture);
            }
        }

        public static string MoveToNextSlotTeachPosition_ParkslotNotEmpty {
            get {
                return ResourceManager.GetString("MoveToNextSlotTeachPosition_ParkslotNotEmpty", resourceCulture);
            }
        }

        public static string MoveToObject_FiberExposed {
            get {
                return ResourceManager.GetString("MoveToObject_FiberExposed", resourceCulture);
            }
        }

        public static string MoveToObject_InvalidObjectTarget {
            get {
                return ResourceManager.GetString("MoveToObject_InvalidObjectTarget", resourceCulture);
            }
        }

        public static string MoveToObject_InvalidTarget {
            get {
                return ResourceManager.GetString("MoveToObject_InvalidTarget", resourceCulture);
            }
        }

        public static string MoveToObject_ObjectNotFound {
            get {
                return ResourceManager.GetString("MoveToObject_ObjectNotFound", resourceCulture);
            }
        }

        public static string MoveToObject_ObjectOutsideTolerance {
            get {
                return ResourceManager.GetString("MoveToObject_ObjectOutsideTolerance", resourceCulture);
            }
        }

        public static string MoveToObject_ObjectUnexpectedImpact {
            get {
                return ResourceManager.GetString("MoveToObject_ObjectUnexpectedImpact", resourceCulture);
            }
        }

        public static string MoveToObject_VolatileObjectNotFound {
            get {
                return ResourceManager.GetString("MoveToObject_VolatileObjectNotFound", resourceCulture);
            }
        }

        public static string MoveToSample {
            get {
                return ResourceManager.GetString("MoveToSample", resourceCulture);
            }
        }

        public static string MoveToSolvent {
            get {
                return ResourceManager.GetString("MoveToSolvent", resourceCulture);
            }
        }

        public static string NeedleGuideType_InvalidTarget {
            get {
                return ResourceManager.GetString("NeedleGuideType_InvalidTarget", resourceCulture);
            }
        }

        public static string NeedleGuideType_MissingInterface {
            get {
                return ResourceManager.GetString("NeedleGuideType_MissingInterface", resourceCulture);
            }
        }

        public static string NeedleGuideType_PurgeNotSupported {
            get {
                return ResourceManager.GetString("NeedleGuideType_PurgeNotSupported", resourceCulture);
            }
        }

        public static string NeedleGuideType_TransportNotSupported {
            get {
                return ResourceManager.GetString("NeedleGuideType_TransportNotSupported", resourceCulture);
            }
        }

        public static string NeedlePenetrationCheck_SmallerHeight {
            get {
                return ResourceManager.GetString("NeedlePenetrationCheck_SmallerHeight", resourceCulture);
            }
        }

        public static string NeedlePenetrationCheck_SmallerMaxNdlPenetrDepth {
            get {
                return ResourceManager.GetString("NeedlePenetrationCheck_SmallerMaxNdlPenetrDepth", resourceCulture);
            }
        }

        public static string NeedlePenetrationDepthInvalidWithPerfCoverPlate {
            get {
                return ResourceManager.GetString("NeedlePenetrationDepthInvalidWithPerfCoverPlate", resourceCulture);
            }
        }

        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string NoWasteVial {
            get {
                return ResourceManager.GetString("NoWasteVial", resourceCulture);
            }
        }

        public static string ParkTool_NoFreeParkslot {
            get {
                return ResourceManager.GetString("ParkTool_NoFreeParkslot", resourceCulture);
            }
        }

        public static string ParkTool_NoImpactFound {
            get {
                return ResourceManager.GetString("ParkTool_NoImpactFound", resourceCulture);
            }
        }

        public static string ParkTool_NoSlotFound {
            get {
                return ResourceManager.GetString("ParkTool_NoSlotFound", resourceCulture);
            }
        }

        public static string ParkTool_ParkingFailed {
            get {
                return ResourceManager.GetString("ParkTool_ParkingFailed", resourceCulture);
            }
        }

        public static string ParkTool_PlungerCheckFailed {
            get {
                return ResourceManager.GetString("ParkTool_PlungerCheckFailed", resourceCulture);
            }
        }

        public static string ParkTool_SlotOccupied {
            get {
                return ResourceManager.GetString("ParkTool_SlotOccupied", resourceCulture);
            }
        }

        public static string ParkTool_ToolTooLongForFiberProtection {
            get {
                return ResourceManager.GetString("ParkTool_ToolTooLongForFiberProtection", resourceCulture);
            }
        }

        public static string ParkTool_WrongHead {
            get {
                return ResourceManager.GetString("ParkTool_WrongHead", resourceCulture);
            }
        }

        public static string ParkToolUtility_NoChangeStation {
            get {
                return ResourceManager.GetString("ParkToolUtility_NoChangeStation", resourceCulture);
            }
        }

        public static string ParkToolUtility_NoToolAttached {
            get {
                return ResourceManager.GetString("ParkToolUtility_NoToolAttached", resourceCulture);
            }
        }

        public static string ParkToolUtility_ToolNotMounted {
            get {
                return ResourceManager.GetString("ParkToolUtility_ToolNotMounted", resourceCulture);
            }
        }

        public static string PauseAgitator_UndefinedTarget {
            get {
                return ResourceManager.GetString("PauseAgitator_UndefinedTarget", resourceCulture);
            }
        }

        public static string PenetrateObject_FiberExposed {
            get {
                return ResourceManager.GetString("PenetrateObject_FiberExposed", resourceCulture);
            }
        }

        public static string PenetrateObject_InvalidTarget {
            get {
                return ResourceManager.GetString("PenetrateObject_InvalidTarget", resourceCulture);
            }
        }

        public static string PenetrateObject_MaxPenetrationDepth {
            get {
                return ResourceManager.GetString("PenetrateObject_MaxPenetrationDepth", resourceCulture);
            }
        }

        public static string PenetrateObject_MaxToolPenetrationDepth {
            get {
                return ResourceManager.GetString("PenetrateObject_MaxToolPenetrationDepth", resourceCulture);
            }
        }

        public static string PenetrateObject_NoArrowInjector {
            get {
                return ResourceManager.GetString("PenetrateObject_NoArrowInjector", resourceCulture);
            }
        }

        public static string PenetrateObject_NoCocInjector {
            get {
                return ResourceManager.GetString("PenetrateObject_NoCocInjector", resourceCulture);
            }
        }

        public static string PenetrateObject_NoCocTool {
            get {
                return ResourceManager.GetString("PenetrateObject_NoCocTool", resourceCulture);
            }
        }

        public static string PenetrateObject_UndefinedTarget {
            get {
                return ResourceManager.GetString("PenetrateObject_UndefinedTarget", resourceCulture);
            }
        }

        public static string PenetrateObject_WrongTool {
            get {
                return ResourceManager.GetString("PenetrateObject_WrongTool", resourceCulture);
            }
        }

        public static string PenetrateWithBottomSense_MaxHeightFromBottom {
            get {
                return ResourceManager.GetString("PenetrateWithBottomSense_MaxHeightFromBottom", resourceCulture);
            }
        }

        public static string PenetrateWithBottomSense_NeedleTooShort {
            get {
                return ResourceManager.GetString("PenetrateWithBottomSense_NeedleTooShort", resourceCulture);
            }
        }

        public static string PenetrateWithBottomSense_NoImpact {
            get {
                return ResourceManager.GetString("PenetrateWithBottomSense_NoImpact", resourceCulture);
            }
        }

        public static string PenetrateWithBottomSense_NotSupported {
            get {
                return ResourceManager.GetString("PenetrateWithBottomSense_NotSupported", resourceCulture);
            }
        }

        public static string PenetrateWithBottomSense_NotSupportedByTarget {
            get {
                return ResourceManager.GetString("PenetrateWithBottomSense_NotSupportedByTarget", resourceCulture);
            }
        }

        public static string PenetrateWithBottomSense_WrongTool {
            get {
                return ResourceManager.GetString("PenetrateWithBottomSense_WrongTool", resourceCulture);
            }
        }

        public static string PickParkTool_SlotNotTaught {
            get {
                return ResourceManager.GetString("PickParkTool_SlotNotTaught", resourceCulture);
            }
        }

        public static string PickTool_NoImpactFound {
            get {
                return ResourceManager.GetString("PickTool_NoImpactFound", resourceCulture);
            }
        }

        public static string PickTool_NoSlotFound {
            get {
                return ResourceManager.GetString("PickTool_NoSlotFound", resourceCulture);
            }
        }

        public static string PickTool_NoToolAvailable {
            get {
                return ResourceManager.GetString("PickTool_NoToolAvailable", resourceCulture);
            }
        }

        public static string PickTool_PickingFailed {
            get {
                return ResourceManager.GetString("PickTool_PickingFailed", resourceCulture);
            }
        }

        public static string PickToolAdapter_ToolOccupied {
            get {
                return ResourceManager.GetString("PickToolAdapter_ToolOccupied", resourceCulture);
            }
        }

        public static string PickToolUtility_ToolAttached {
            get {
                return ResourceManager.GetString("PickToolUtility_ToolAttached", resourceCulture);
            }
        }

        public static string PostWash {
            get {
                return ResourceManager.GetString("PostWash", resourceCulture);
            }
        }

        public static string PostWash1 {
            get {
                return ResourceManager.GetString("PostWash1", resourceCulture);
            }
        }

        public static string PostWashStart {
            get {
                return ResourceManager.GetString("PostWashStart", resourceCulture);
            }
        }

        public static string PreFillSyringe_ObjectPenetrated {
            get {
                return ResourceManager.GetString("PreFillSyringe_ObjectPenetrated", resourceCulture);
            }
        }

        public static string PreFillSyringe_Overfill {
            get {
                return ResourceManager.GetString("PreFillSyringe_Overfill", resourceCulture);
            }
        }

        public static string PreWash {
            get {
                return ResourceManager.GetString("PreWash", resourceCulture);
            }
        }

        public static string PreWash1 {
            get {
                return ResourceManager.GetString("PreWash1", resourceCulture);
            }
        }

        public static string PreWashStart {
            get {
                return ResourceManager.GetString("PreWashStart", resourceCulture);
            }
        }

        public static string ProgrammedInjection {
            get {
                return ResourceManager.GetString("ProgrammedInjection", resourceCulture);
            }
        }

        public static string PurgeVial {
            get {
                return ResourceManager.GetString("PurgeVial", resourceCulture);
            }
        }

        public static string PurgeVial_NoAdapter {
            get {
                return ResourceManager.GetString("PurgeVial_NoAdapter", resourceCulture);
            }
        }

        public static string PurgeVial_WrongTool {
            get {
                return ResourceManager.GetString("PurgeVial_WrongTool", resourceCulture);
            }
        }

        public static string RackItemTypeNotSet {
            get {
                return ResourceManager.GetString("RackItemTypeNotSet", resourceCulture);
            }
        }

        public static string RackTypeCheck_RackTypeNotAllowed {
            get {
                return ResourceManager.GetString("RackTypeCheck_RackTypeNotAllowed", resourceCulture);
            }
        }

        public static string RackTypeNotSet {
            get {
                return ResourceManager.GetString("RackTypeNotSet", resourceCulture);
            }
        }

        public static string ReadBarcode {
            get {
                return ResourceManager.GetString("ReadBarcode", resourceCulture);
            }
        }

        public static string ReadBarcode_AmbiguousData {
            get {
                return ResourceManager.GetString("ReadBarcode_AmbiguousData", resourceCulture);
            }
        }

        public static string ReadBarcode_BarcodeMismatch {
            get {
                return ResourceManager.GetString("ReadBarcode_BarcodeMismatch", resourceCulture);
            }
        }

        public static string ReadBarcode_NoBarcode {
            get {
                return ResourceManager.GetString("ReadBarcode_NoBarcode", resourceCulture);
            }
        }

        public static string ReadBarcode_NoBarcodeReader {
            get {
                return ResourceManager.GetString("ReadBarcode_NoBarcodeReader", resourceCulture);
            }
        }

        public static string ReadBarcode_UndefinedTarget {
            get {
                return ResourceManager.GetString("ReadBarcode_UndefinedTarget", resourceCulture);
            }
        }

        public static string ReadBarcodeError {
            get {
                return ResourceManager.GetString("ReadBarcodeError", resourceCulture);
            }
        }

        public static string ReferenceTool_WrongTool {
            get {
                return ResourceManager.GetString("ReferenceTool_WrongTool", resourceCulture);
            }
        }

        public static string Referencing_Failed {
            get {
                return ResourceManager.GetString("Referencing_Failed", resourceCulture);
            }
        }

        public static string ReleaseObject_WrongTool {
            get {
                return ResourceManager.GetString("ReleaseObject_WrongTool", resourceCulture);
            }
        }

        public static string ReleasePressure {
            get {
                return ResourceManager.GetString("ReleasePressure", resourceCulture);
            }
        }

        public static string ReleasePressure_NoAdapter {
            get {
                return ResourceManager.GetString("ReleasePressure_NoAdapter", resourceCulture);
            }
        }

        public static string ReleasePressure_WrongTool {
            get {
                return ResourceManager.GetString("ReleasePressure_WrongTool", resourceCulture);
            }
        }

        public static string ReservoirCheck_TypeNotSet {
            get {
                return ResourceManager.GetString("ReservoirCheck_TypeNotSet", resourceCulture);
            }
        }

        public static string ResetRobotArm_TransportVialNotAvailable {
            get {
                return ResourceManager.GetString("ResetRobotArm_TransportVialNotAvailable", resourceCulture);
            }
        }

        public static string ResetToDefaultsFailed {
            get {
                return ResourceManager.GetString("ResetToDefaultsFailed", resourceCulture);
            }
        }

        public static string ResetToDefaultsSucceeded {
            get {
                return ResourceManager.GetString("ResetToDefaultsSucceeded", resourceCulture);
            }
        }

        public static string ResumeAgitator_UndefinedTarget {
            get {
                return ResourceManager.GetString("ResumeAgitator_UndefinedTarget", resourceCulture);
            }
        }

        public static string RinseWithIntStd {
            get {
                return ResourceManager.GetString("RinseWithIntStd", resourceCulture);
            }
        }

        public static string RinseWithSample {
            get {
                return ResourceManager.GetString("RinseWithSample", resourceCulture);
            }
        }

        public static string RobotArm_NoToolStation {
            get {
                return ResourceManager.GetString("RobotArm_NoToolStation", resourceCulture);
            }
        }

        public static string RobotArm_ObjectNotTaught {
            get {
                return ResourceManager.GetString("RobotArm_ObjectNotTaught", resourceCulture);
            }
        }

        public static string RobotArm_ParkAndChangeStationNotAllowed {
            get {
                return ResourceManager.GetString("RobotArm_ParkAndChangeStationNotAllowed", resourceCulture);
            }
        }

        public static string RobotArm_ToolNotIdentified {
            get {
                return ResourceManager.GetString("RobotArm_ToolNotIdentified", resourceCulture);
            }
        }

        public static string SampleIncubation {
            get {
                return ResourceManager.GetString("SampleIncubation", resourceCulture);
            }
        }

        public static string SamplePreFill {
            get {
                return ResourceManager.GetString("SamplePreFill", resourceCulture);
            }
        }

        public static string Scheduler_DoFakeInjection {
            get {
                return ResourceManager.GetString("Scheduler_DoFakeInjection", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjection_AnnounceFakeInjection {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjection_AnnounceFakeInjection", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjection_MissingSetSignalActivity {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjection_MissingSetSignalActivity", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjection_NoRoleName {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjection_NoRoleName", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjection_NoSignalDefined {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjection_NoSignalDefined", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjection_WaitFakeInjectionDelay {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjection_WaitFakeInjectionDelay", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjection_WaitForCds {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjection_WaitForCds", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjection_WaitForChromatograph {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjection_WaitForChromatograph", resourceCulture);
            }
        }

        public static string Scheduler_FakeInjectionFailed {
            get {
                return ResourceManager.GetString("Scheduler_FakeInjectionFailed", resourceCulture);
            }
        }

        public static string Scheduler_InternalErrorDuringRuntime {
            get {
                return ResourceManager.GetString("Scheduler_InternalErrorDuringRuntime", resourceCulture);
            }
        }

        public static string Scheduler_InternalErrorWhileValidation {
            get {
                return ResourceManager.GetString("Scheduler_InternalErrorWhileValidation", resourceCulture);
            }
        }

        public static string Scheduler_TypeNotImplemented {
            get {
                return ResourceManager.GetString("Scheduler_TypeNotImplemented", resourceCulture);
            }
        }

        public static string SetAgitator {
            get {
                return ResourceManager.GetString("SetAgitator", resourceCulture);
            }
        }

        public static string SetAgitator_UndefinedTarget {
            get {
                return ResourceManager.GetString("SetAgitator_UndefinedTarget", resourceCulture);
            }
        }

        public static string SetLcToolPosition_WrongTool {
            get {
                return ResourceManager.GetString("SetLcToolPosition_WrongTool", resourceCulture);
            }
        }

        public static string SetMaxTemperature_LowerThanActualOrSetpoint {
            get {
                return ResourceManager.GetString("SetMaxTemperature_LowerThanActualOrSetpoint", resourceCulture);
            }
        }

        public static string SetRotator_IntermittenceNotSupported {
            get {
                return ResourceManager.GetString("SetRotator_IntermittenceNotSupported", resourceCulture);
            }
        }

        public static string SetRotator_RotatorNotHomed {
            get {
                return ResourceManager.GetString("SetRotator_RotatorNotHomed", resourceCulture);
            }
        }

        public static string SetSignal_NoDestination {
            get {
                return ResourceManager.GetString("SetSignal_NoDestination", resourceCulture);
            }
        }

        public static string SetStackTemperature {
            get {
                return ResourceManager.GetString("SetStackTemperature", resourceCulture);
            }
        }

        public static string SetTemperature_MaxTemperature {
            get {
                return ResourceManager.GetString("SetTemperature_MaxTemperature", resourceCulture);
            }
        }

        public static string SetTemperature_MinTemperature {
            get {
                return ResourceManager.GetString("SetTemperature_MinTemperature", resourceCulture);
            }
        }

        public static string SetTemperature_NotReady {
            get {
                return ResourceManager.GetString("SetTemperature_NotReady", resourceCulture);
            }
        }

        public static string SetTemperature_ToolNotMounted {
            get {
                return ResourceManager.GetString("SetTemperature_ToolNotMounted", resourceCulture);
            }
        }

        public static string SpmeAdsorb_WrongTool {
            get {
                return ResourceManager.GetString("SpmeAdsorb_WrongTool", resourceCulture);
            }
        }

        public static string SpmeDesorb_WrongTool {
            get {
                return ResourceManager.GetString("SpmeDesorb_WrongTool", resourceCulture);
            }
        }

        public static string SpmeInject_WrongTool {
            get {
                return ResourceManager.GetString("SpmeInject_WrongTool", resourceCulture);
            }
        }

        public static string StandbyTemperatureIsSwitchedOff {
            get {
                return ResourceManager.GetString("StandbyTemperatureIsSwitchedOff", resourceCulture);
            }
        }

        public static string StartPurgeSyringe_IncorrectVoltage {
            get {
                return ResourceManager.GetString("StartPurgeSyringe_IncorrectVoltage", resourceCulture);
            }
        }

        public static string StartPurgeSyringe_WrongTool {
            get {
                return ResourceManager.GetString("StartPurgeSyringe_WrongTool", resourceCulture);
            }
        }

        public static string StartupActivityFailed {
            get {
                return ResourceManager.GetString("StartupActivityFailed", resourceCulture);
            }
        }

        public static string StartupActivityNotExecuted {
            get {
                return ResourceManager.GetString("StartupActivityNotExecuted", resourceCulture);
            }
        }

        public static string StatisticsUtility_Failed {
            get {
                return ResourceManager.GetString("StatisticsUtility_Failed", resourceCulture);
            }
        }

        public static string StepperAxis_HardwarePositionLimitExceeded {
            get {
                return ResourceManager.GetString("StepperAxis_HardwarePositionLimitExceeded", resourceCulture);
            }
        }

        public static string StopPurgeSyringe_WrongTool {
            get {
                return ResourceManager.GetString("StopPurgeSyringe_WrongTool", resourceCulture);
            }
        }

        public static string StripVial_NoParent {
            get {
                return ResourceManager.GetString("StripVial_NoParent", resourceCulture);
            }
        }

        public static string SyringePurgeStart {
            get {
                return ResourceManager.GetString("SyringePurgeStart", resourceCulture);
            }
        }

        public static string SyringePurgeStop {
            get {
                return ResourceManager.GetString("SyringePurgeStop", resourceCulture);
            }
        }

        public static string Teaching_OutsideOfAxisLimit {
            get {
                return ResourceManager.GetString("Teaching_OutsideOfAxisLimit", resourceCulture);
            }
        }

        public static string TemperatureLimitsCheck_MinToHigh {
            get {
                return ResourceManager.GetString("TemperatureLimitsCheck_MinToHigh", resourceCulture);
            }
        }

        public static string TogglePurgeSyringeUtility_WrongTool {
            get {
                return ResourceManager.GetString("TogglePurgeSyringeUtility_WrongTool", resourceCulture);
            }
        }

        public static string ToolAdapter_InvalidTarget {
            get {
                return ResourceManager.GetString("ToolAdapter_InvalidTarget", resourceCulture);
            }
        }

        public static string ToolCheck_LeftAndRightHeadDifferentFOR {
            get {
                return ResourceManager.GetString("ToolCheck_LeftAndRightHeadDifferentFOR", resourceCulture);
            }
        }

        public static string ToolCheck_NoReferencePoint {
            get {
                return ResourceManager.GetString("ToolCheck_NoReferencePoint", resourceCulture);
            }
        }

        public static string ToolCheck_ToolNotCalibrated {
            get {
                return ResourceManager.GetString("ToolCheck_ToolNotCalibrated", resourceCulture);
            }
        }

        public static string ToolLcP_PumpUnavailable {
            get {
                return ResourceManager.GetString("ToolLcP_PumpUnavailable", resourceCulture);
            }
        }

        public static string ToolSPME_NotSupportedOnRobotType {
            get {
                return ResourceManager.GetString("ToolSPME_NotSupportedOnRobotType", resourceCulture);
            }
        }

        public static string ToolStation_NotSupportedOnRobotType {
            get {
                return ResourceManager.GetString("ToolStation_NotSupportedOnRobotType", resourceCulture);
            }
        }

        public static string TransportVial {
            get {
                return ResourceManager.GetString("TransportVial", resourceCulture);
            }
        }

        public static string TransportVial_IncompatibleDestination {
            get {
                return ResourceManager.GetString("TransportVial_IncompatibleDestination", resourceCulture);
            }
        }

        public static string TransportVial_InvalidObjectTarget {
            get {
                return ResourceManager.GetString("TransportVial_InvalidObjectTarget", resourceCulture);
            }
        }

        public static string TransportVial_InvalidSource {
            get {
                return ResourceManager.GetString("TransportVial_InvalidSource", resourceCulture);
            }
        }

        public static string TransportVial_InvalidVialTarget {
            get {
                return ResourceManager.GetString("TransportVial_InvalidVialTarget", resourceCulture);
            }
        }

        public static string TransportVialHome {
            get {
                return ResourceManager.GetString("TransportVialHome", resourceCulture);
            }
        }

        public static string TransportVialHome_InvalidObject {
            get {
                return ResourceManager.GetString("TransportVialHome_InvalidObject", resourceCulture);
            }
        }

        public static string TransportVialHome_NoHome {
            get {
                return ResourceManager.GetString("TransportVialHome_NoHome", resourceCulture);
            }
        }

        public static string TravelConstraints_Violated {
            get {
                return ResourceManager.GetString("TravelConstraints_Violated", resourceCulture);
            }
        }

        public static string TrayCheck_MoreThanOneTrayPerSlot {
            get {
                return ResourceManager.GetString("TrayCheck_MoreThanOneTrayPerSlot", resourceCulture);
            }
        }

        public static string TrayCheck_MultiSpanTray {
            get {
                return ResourceManager.GetString("TrayCheck_MultiSpanTray", resourceCulture);
            }
        }

        public static string TrayCheck_TrayNotEmpty {
            get {
                return ResourceManager.GetString("TrayCheck_TrayNotEmpty", resourceCulture);
            }
        }

        public static string TraySlotCustom_CannotChangeSlotType {
            get {
                return ResourceManager.GetString("TraySlotCustom_CannotChangeSlotType", resourceCulture);
            }
        }

        public static string TrayTypeNotSet {
            get {
                return ResourceManager.GetString("TrayTypeNotSet", resourceCulture);
            }
        }

        public static string UnmountManualToolUtility_Unmounting {
            get {
                return ResourceManager.GetString("UnmountManualToolUtility_Unmounting", resourceCulture);
            }
        }

        public static string UnmountManualToolUtility_UnmountingFailed {
            get {
                return ResourceManager.GetString("UnmountManualToolUtility_UnmountingFailed", resourceCulture);
            }
        }

        public static string UnmountTool_NoImpactFound {
            get {
                return ResourceManager.GetString("UnmountTool_NoImpactFound", resourceCulture);
            }
        }

        public static string UnmountTool_PlungerCheckFailed {
            get {
                return ResourceManager.GetString("UnmountTool_PlungerCheckFailed", resourceCulture);
            }
        }

        public static string UnmountTool_SlotPositionNotOk {
            get {
                return ResourceManager.GetString("UnmountTool_SlotPositionNotOk", resourceCulture);
            }
        }

        public static string UnmountTool_ToolStillMounted {
            get {
                return ResourceManager.GetString("UnmountTool_ToolStillMounted", resourceCulture);
            }
        }

        public static string UnmountTool_UnmountingFailed {
            get {
                return ResourceManager.GetString("UnmountTool_UnmountingFailed", resourceCulture);
            }
        }

        public static string ValidateTemperatureControl_NotRunning {
            get {
                return ResourceManager.GetString("ValidateTemperatureControl_NotRunning", resourceCulture);
            }
        }

        public static string ValveDrive_DriveNotCalibrated {
            get {
                return ResourceManager.GetString("ValveDrive_DriveNotCalibrated", resourceCulture);
            }
        }

        public static string VialNotFound {
            get {
                return ResourceManager.GetString("VialNotFound", resourceCulture);
            }
        }

        public static string VialTypeNotSet {
            get {
                return ResourceManager.GetString("VialTypeNotSet", resourceCulture);
            }
        }

        public static string VortexVial {
            get {
                return ResourceManager.GetString("VortexVial", resourceCulture);
            }
        }

        public static string VortexVial_IncompatibleDestination {
            get {
                return ResourceManager.GetString("VortexVial_IncompatibleDestination", resourceCulture);
            }
        }

        public static string VortexVial_SourceMustBeVial {
            get {
                return ResourceManager.GetString("VortexVial_SourceMustBeVial", resourceCulture);
            }
        }

        public static string VortexVial_UndefinedTarget {
            get {
                return ResourceManager.GetString("VortexVial_UndefinedTarget", resourceCulture);
            }
        }

        public static string WaitDelayBetweenInj {
            get {
                return ResourceManager.GetString("WaitDelayBetweenInj", resourceCulture);
            }
        }

        public static string WaitEnrichmentDelay {
            get {
                return ResourceManager.GetString("WaitEnrichmentDelay", resourceCulture);
            }
        }

        public static string WaitForSync {
            get {
                return ResourceManager.GetString("WaitForSync", resourceCulture);
            }
        }

        public static string WaitForTimer_State {
            get {
                return ResourceManager.GetString("WaitForTimer_State", resourceCulture);
            }
        }

        public static string WaitForTimer_TimedOut {
            get {
                return ResourceManager.GetString("WaitForTimer_TimedOut", resourceCulture);
            }
        }

        public static string Wash {
            get {
                return ResourceManager.GetString("Wash", resourceCulture);
            }
        }

        public static string Wash1 {
            get {
                return ResourceManager.GetString("Wash1", resourceCulture);
            }
        }

        public static string WashFiber {
            get {
                return ResourceManager.GetString("WashFiber", resourceCulture);
            }
        }

        public static string WashStationCheck_IncompatibleType {
            get {
                return ResourceManager.GetString("WashStationCheck_IncompatibleType", resourceCulture);
            }
        }

        public static string WashStationCheck_IncompatibleWasteType {
            get {
                return ResourceManager.GetString("WashStationCheck_IncompatibleWasteType", resourceCulture);
            }
        }

        public static string WashVialCheck_TypeNotSet {
            get {
                return ResourceManager.GetString("WashVialCheck_TypeNotSet", resourceCulture);
            }
        }
    }
}
