/*
 * Defines PalError, a set of integer error codes in which each numeric range forms one family:
 * 100s collisions, 200s impacts, 300s barcodes, 400s objects not found, 500s fake injection, 600s
 * calibration, 1000s preconditions, 1500s postconditions, 2000s invalid states and 9000s general
 * errors. Each family opens with a base member whose value equals the same-named member of
 * PalErrorCategories. The members after a base mostly join an operation and a reason in their
 * names. ISystemMessage.ErrorCode carries one of these values, and several names are aliases that
 * share a value with another member.
 */
namespace Telbezo.Palplus.Base.Exceptions
{
    /// <summary>
    /// PalError
    /// </summary>
    public enum PalError
    {
        /// <summary>
        /// Zero is the default of any enum, so a PalError field or array slot that was never
        /// assigned reads as None. The enum has no Flags attribute, and OR-ing two codes gives
        /// values such as 100 | 200 = 236, which names no member.
        /// </summary>
        None = 0,

        // 100 -199
        CollisionOccured = 100,
        /// <summary>
        /// A range test such as code &gt;= 100 &amp;&amp; code &lt; 200 picks up the base and both
        /// specific collision codes, whereas an equality test against CollisionOccured matches only
        /// 100.
        /// </summary>
        CollisionOccured_LinearDrives = 101,
        CollisionOccured_PlungerDrive = 102,

        // 200 - 299
        ImpactNotFound = 200,
        /// <summary>
        /// The same trailing reason recurs under other prefixes with other values:
        /// ObjectNotFound_MoveToObject_ObjectNotFound is 401 while this one is 201, so matching on
        /// the reason alone would confuse the two.
        /// </summary>
        ImpactNotFound_MoveToObject_ObjectNotFound = 201,
        ImpactNotFound_PenetrateWithBottomSense_NoImpact = 202,
        ImpactNotFound_DetectTarget_NoDetection = 203,
        ImpactNotFound_MountTool_SlotPositionNotOk = 204,
        ImpactNotFound_MountTool_NoImpactFound = 205,
        ImpactNotFound_MountTool_MountingFailed = 206,
        /// <summary>
        /// A similar pair exists in the general range, General_UnmountTool_SlotPositionNotOk at
        /// 9009, so the value, not the wording, decides which category the error falls in.
        /// </summary>
        ImpactNotFound_UnmountTool_SlotPositionNotOk = 207,
        ImpactNotFound_UnmountTool_NoImpactFound = 208,

        // 300 - 399
        BarcodeError = 300,
        /// <summary>
        /// ReadBarcode problems are spread over three ranges: these two codes,
        /// PreconditionViolated_ReadBarcode_NoBarcodeReader at 1040 and
        /// General_ReadBarcode_AmbiguousData at 9016.
        /// </summary>
        BarcodeError_ReadBarcode_NoBarcode = 301,
        BarcodeError_ReadBarcode_BarcodeMismatch = 302,

        // 500 - 599
        FakeInjectionFailed = 500,
        FakeInjectionFailed_Scheduler_FakeInjectionFailed = 501,

        // 400 - 499
        ObjectNotFound = 400,
        /// <summary>
        /// This block is written after the 500 block but holds 400 to 402. Because each member has
        /// an explicit value, source order changes nothing, and ObjectNotFound &lt;
        /// FakeInjectionFailed still holds since 400 &lt; 500.
        /// </summary>
        ObjectNotFound_MoveToObject_ObjectNotFound = 401,
        ObjectNotFound_MoveToObject_ObjectUnexpectedImpact = 402,

        // 600 - 699
        CalibrationError = 600,
        CalibrationError_CalibrationFailed = 601,
        /// <summary>
        /// The wording NoImpactFound also appears in the impact range as 205 and 208; here it takes
        /// the calibration value 602.
        /// </summary>
        CalibrationError_NoImpactFound = 602,
        CalibrationError_UnknownMode = 603,
        CalibrationError_HallSensorValuesNotValid = 604,
        CalibrationError_HallSensorIsCovered = 605,
        CalibrationError_NoHalSensorFound = 606,

        // 1xxx - Preconditions
        PreconditionViolated = 1000,
        /// <summary>
        /// Precondition codes run from 1000 to 1183 and postconditions start at 1500, so this range
        /// crosses the 1100 mark. Integer division by 100 turns 1138 into 1100, which is the
        /// specific code TransportVial_InvalidSource rather than a base, so the category has to be
        /// found by range, 1000 &lt;= code &lt; 1500.
        /// </summary>
        PreconditionViolated_ParameterOfObjectNotSet = 1001,
        PreconditionViolated_NoTool = 1002,
        PreconditionViolated_ObjectPenetrated = 1003,
        PreconditionViolated_ObjectAttached = 1004,
        PreconditionViolated_ApplyPressure_WrongTool = 1005,
        PreconditionViolated_AspirateSyringe_WrongTool = 1006,
        PreconditionViolated_Aspirate_Overfill = 1007,
        PreconditionViolated_MaxPlungerSpeedExceeded = 1008,
        PreconditionViolated_DispenseSyringe_WrongTool = 1009,
        PreconditionViolated_DispenseSyringe_Underfill = 1010,
        PreconditionViolated_EmptySyringe_WrongTool = 1011,
        PreconditionViolated_FastInjectSampleGc_UnsupportedInjector = 1012,
        PreconditionViolated_PenetrateObject_MaxPenetrationDepth = 1013,
        PreconditionViolated_FillingStrokes_WrongTool = 1014,
        /// <summary>
        /// DriveCheck_NotHomed (1015) and InvalidState_DriveNotHomed (2003) share their wording
        /// across two ranges; the one chosen decides whether the error counts as a precondition or
        /// an invalid state.
        /// </summary>
        PreconditionViolated_DriveCheck_NotHomed = 1015,
        PreconditionViolated_DriveCheck_NotCalibrated = 1016,
        PreconditionViolated_MoveToObject_InvalidObjectTarget = 1017,
        PreconditionViolated_MoveToObject_InvalidTarget = 1018,
        PreconditionViolated_NeedleGuideType_MissingInterface = 1019,
        PreconditionViolated_NeedleGuideType_InvalidTarget = 1020,
        PreconditionViolated_MoveToObject_FiberExposed = 1021,
        PreconditionViolated_ParkTool_SlotOccupied = 1022,
        PreconditionViolated_ActivityExecution_General = 1023,
        PreconditionViolated_PenetrateObject_WrongTool = 1024,
        PreconditionViolated_ObjectNotConfigured = 1025,
        PreconditionViolated_PenetrateObject_UndefinedTarget = 1026,
        PreconditionViolated_PenetrateObject_FiberExposed = 1027,
        PreconditionViolated_PenetrateWithBottomSense_WrongTool = 1028,
        PreconditionViolated_PenetrateWithBottomSense_NotSupported = 1029,
        PreconditionViolated_PenetrateWithBottomSense_MaxHeightFromBottom = 1030,
        PreconditionViolated_PenetrateWithBottomSense_NeedleTooShort = 1031,
        PreconditionViolated_PickTool_NoToolAvailable = 1032,
        PreconditionViolated_PickToolAdapter_ToolOccupied = 1033,
        PreconditionViolated_StartPurgeSyringe_WrongTool = 1034,
        PreconditionViolated_PreFillSyringe_Overfill = 1035,
        PreconditionViolated_PreFillSyringe_ObjectPenetrated = 1036,
        PreconditionViolated_PurgeVial_WrongTool = 1037,
        PreconditionViolated_PurgeVial_NoAdapter = 1038,
        PreconditionViolated_NeedleGuideType_PurgeNotSupported = 1039,
        PreconditionViolated_ReadBarcode_NoBarcodeReader = 1040,
        PreconditionViolated_ReadBarcode_UndefinedTarget = 1041,
        PreconditionViolated_TransportVial_InvalidObjectTarget = 1042,
        PreconditionViolated_NeedleGuideType_TransportNotSupported = 1043,
        PreconditionViolated_ReleasePressure_WrongTool = 1044,
        PreconditionViolated_ReleasePressure_NoAdapter = 1045,
        PreconditionViolated_SetSignal_NoDestination = 1046,
        PreconditionViolated_SpmeAdsorb_WrongTool = 1047,
        PreconditionViolated_SpmeDesorb_WrongTool = 1048,
        PreconditionViolated_SpmeInject_WrongTool = 1049,
        PreconditionViolated_StopPurgeSyringe_WrongTool = 1050,
        PreconditionViolated_TransportVial_IncompatibleDestination = 1051,
        PreconditionViolated_TransportVialHome_NoHome = 1052,
        PreconditionViolated_ValidateTemperatureControl_NotRunning = 1053,
        PreconditionViolated_VortexVial_IncompatibleDestination = 1054,
        PreconditionViolated_CheckTeachPosition_OutOfRange = 1055,
        PreconditionViolated_CheckTeachPosition_WrongTeachMode = 1056,
        PreconditionViolated_DetectTarget_WrongTool = 1057,
        PreconditionViolated_DetectTarget_NeedleguideRetracted = 1058,
        PreconditionViolated_DetectTarget_FiberExposed = 1059,
        PreconditionViolated_MoveDrawer_NoStack = 1060,
        PreconditionViolated_MoveDrawer_OtherDrawerOpen = 1061,
        PreconditionViolated_StripVial_NoParent = 1062,
        PreconditionViolated_CheckPenetrationPositionUtility_InvalidIndex = 1063,
        PreconditionViolated_CheckSlotPositionUtility_OutOfRange = 1064,
        PreconditionViolated_CheckSlotPositionUtility_SlotNotEmpty = 1065,
        PreconditionViolated_ParkToolUtility_NoToolAttached = 1066,
        PreconditionViolated_PickToolUtility_ToolAttached = 1067,
        PreconditionViolated_CheckOcAlignment_WrongTool = 1068,
        PreconditionViolated_CheckOcAlignment_NeedleTooShort = 1069,
        PreconditionViolated_TogglePurgeSyringeUtility_WrongTool = 1070,
        PreconditionViolated_ActivityExecution_MissingParameter = 1071,
        PreconditionViolated_ParkToolUtility_ToolNotMounted = 1072,
        PreconditionViolated_CleanInjector_WrongTool = 1073,
        PreconditionViolated_CleanSyringe_WrongTool = 1074,
        PreconditionViolated_CleanInjector_SyringeIsNotEmpty = 1075,
        PreconditionViolated_DisposeVial_NoWasteContainer = 1076,
        PreconditionViolated_ParkTool_ToolTooLongForFiberProtection = 1077,
        PreconditionViolated_PenetrateObject_MaxToolPenetrationDepth = 1078,
        PreconditionViolated_CleanSyringe_TargetNotWashSource = 1079,
        PreconditionViolated_SetLcToolPosition_WrongTool = 1080,
        PreconditionViolated_RuntimeChk_ParamOutOfRange = 1081,
        PreconditionViolated_DilutorNoSyringeAssigned = 1082,
        PreconditionViolated_DilutorToolNoNeedleAssigned = 1083,
        PreconditionViolated_DilutorValveDriveUndefined = 1084,
        PreconditionViolated_DilutorValvePositionUndefined = 1085,
        PreconditionViolated_DilutorTool_NoDilutor = 1086,
        PreconditionViolated_DilutorSyringe_NotEmpty = 1087,
        PreconditionViolated_DilutorTool_WrongDilutor = 1088,
        PreconditionViolated_CheckTeachPosition_ObjectNotTaught = 1089,
        PreconditionViolated_MaxPenetrationDepthExceeded = 1090,
        PreconditionViolated_RightArm_SetupReference = 1091,
        PreconditionViolated_GripperGrip_WrongTool = 1092,
        PreconditionViolated_GripperRelease_WrongTool = 1093,
        PreconditionViolated_GripperReset_WrongTool = 1094,
        PreconditionViolated_GripperSetup_WrongTool = 1095,
        PreconditionViolated_GrabObject_WrongTool = 1096,
        PreconditionViolated_ReleaseObject_WrongTool = 1097,
        PreconditionViolated_NoContactState = 1098,
        PreconditionViolated_NoAttachmentState = 1099,
        PreconditionViolated_TransportVial_InvalidSource = 1100,
        PreconditionViolated_TransportVialHome_InvalidObject = 1101,
        PreconditionViolated_PenetrateInjector_WrongMode = 1102,
        PreconditionViolated_DilutorWrongToolMounted = 1103,
        PreconditionViolated_ToolAdapter_InvalidTarget = 1104,
        PreconditionViolated_GSTMoveSpeStationCarrier_LifterNotRaised = 1105,
        PreconditionViolated_GSTMoveSpeStationCarrier_UnknownCurrentPosition = 1106,
        PreconditionViolated_GSTMoveSpeStationCarrier_InvalidDestination = 1107,
        PreconditionViolated_GSTMoveSpeStationLifter_CartridgeHolderNotClosed = 1108,
        PreconditionViolated_GSTMoveSpeStationLifter_UnknownCurrentPosition = 1109,
        PreconditionViolated_GSTOperateSpeStationCartridgeHolder_LifterNotRaised = 1110,
        PreconditionViolated_GSTMoveSpeStationCarrier_RobotArmOnCartridge = 1111,
        PreconditionViolated_GSTMoveSpeStationLifter_RobotArmOnCartridge = 1112,
        PreconditionViolated_PickParkTool_SlotNotTaught = 1113,
        PreconditionViolated_CalibrateTemperature_TemperaturesCannotBeEqual = 1114,
        PreconditionViolated_CalibrateTemperature_MaximalTempDifferenceExceeded = 1115,
        PreconditionViolated_GetAnalogSignalADCValue_ADCValueNotSupported = 1116,
        PreconditionViolated_StepperIsMovingOrStopping = 1117,
        PreconditionViolated_SetPump_FlowrateBelowMin = 1118,
        PreconditionViolated_SetPump_FlowrateExceeded = 1119,
        PreconditionViolated_InjectLc_WrongInjector = 1120,
        PreconditionViolated_NoRoboticToolChangeCapability = 1121,
        PreconditionViolated_HomeStepper_HomeSpeedNotConfigured = 1122,
        /// <summary>
        /// Numbering skips 1123 and 1124 here, and later 1127, 1129 to 1137, 1139 to 1142 and 1150
        /// to 1181. Enum.IsDefined returns false for those numbers, and casting one of them to
        /// PalError gives a value whose ToString is the number itself.
        /// </summary>
        PreconditionViolated_GripperGripUtility_ToolNotMounted = 1125,
        PreconditionViolated_GripperReleaseUtility_ToolNotMounted = 1126,
        /// <summary>
        /// WrongTool, TravelConstraints and InvalidTool have no operation segment, unlike most
        /// members of this range, which pair an operation with a reason such as
        /// PenetrateObject_WrongTool at 1024.
        /// </summary>
        PreconditionViolated_WrongTool = 1128,
        PreconditionViolated_TravelConstraints = 1138,
        PreconditionViolated_InvalidTool = 1143,
        PreconditionViolated_TargetNotReady = 1144,
        PreconditionViolated_PenetrateObject_InvalidTarget = 1145,
        PreconditionViolated_NoCocToolOrInjector = 1146,
        PreconditionViolated_NoArrowInjector = 1147,
        PreconditionViolated_SetRotator_RotatorNotHomed = 1148,
        PreconditionViolated_SetRotator_IntermittenceNotSupported = 1149,
        /// <summary>
        /// The two GLS liner members sit at 1182 and 1183, well above the rest of the precondition
        /// codes but still below the 1500 postcondition base.
        /// </summary>
        PreconditionViolated_GLSIsLinerCapped_TargetMustBeALiner = 1182,
        PreconditionViolated_GLSSetLinerState_TargetMustBeALiner = 1183,

        // 15xx - Postconditions
        PostconditionViolated = 1500,
        /// <summary>
        /// Postcondition codes run contiguously from 1501 to 1507.
        /// </summary>
        PostconditionViolated_ChangeTool_Failed = 1501,
        PostconditionViolated_HardwareOperationFailed = 1502,
        PostconditionViolated_MoveToObject_ObjectOutsideTolerance = 1503,
        PostconditionViolated_ToolCheck_ToolNotCalibrated = 1504,
        PostconditionViolated_ToolCheck_MoreThanOneReferencePoint = 1505,
        PostconditionViolated_ToolCheck_NoReferencePoint = 1506,
        /// <summary>
        /// The same suffix exists as PreconditionViolated_ActivityExecution_MissingParameter at
        /// 1071, so the range, not the suffix, tells the two codes apart.
        /// </summary>
        PostconditionViolated_ActivityExecution_MissingParameter = 1507,

        // 20xx - Invalid states
        InvalidState = 2000,
        /// <summary>
        /// Invalid-state codes start at 2001 and reach 2043, with gaps.
        /// </summary>
        InvalidState_ObjectNotTaught = 2001,
        InvalidState_ToolNotCalibrated = 2002,
        InvalidState_DriveNotHomed = 2003,
        InvalidState_DrivesNotCalibrated = 2004,
        InvalidState_ToolNotIdentified = 2005,
        InvalidState_NoToolStation = 2006,
        InvalidState_MoreThanOneRefPoint = 2007,
        InvalidState_NoRefPoint = 2008,
        /// <summary>
        /// No member has 2009, so the sequence jumps from 2008 to 2010.
        /// </summary>
        InvalidState_NoParkstation = 2010,
        InvalidState_MoreThanOneTrayPerSlot = 2011,
        InvalidState_MultiSpanTrayCheck = 2012,
        InvalidState_TrayNotEmpty = 2013,
        InvalidState_TrayTypeNotSet = 2014,
        InvalidState_ObjectTypeNotSet = 2015,
        InvalidState_ValveDriveNotCalibrated = 2016,
        InvalidState_WashVialTypeNotSet = 2017,
        InvalidState_IncompatibleVialOnWashStation = 2018,
        InvalidState_NeedlePenetrationDef = 2019,
        InvalidState_NeedlePenetrationMax = 2020,
        InvalidState_ParkAndChangeStationNotAllowed = 2021,
        InvalidState_InjectorMinimumNotSet = 2022,
        InvalidState_HardwareError = 2023,
        InvalidState_CavityDepth = 2024,
        InvalidState_ParkstationNotTaught = 2024,
        InvalidState_TemperatureLimitMinToHigh = 2025,
        InvalidState_RackTypeNotAllowed = 2026,
        InvalidState_CoverTypeNotSet = 2027,
        InvalidState_CoverTypeIncompatible = 2028,
        InvalidState_AgitatorVialTypeNotSet = 2029,
        InvalidState_ToolStationNotSupportedOnRobotType = 2030,
        InvalidState_ToolSPMENotSupportedOnRobotType = 2031,
        InvalidState_LeftAndRightHeadDifferentFOR = 2032,
        InvalidState_ModuleNotHomed = 2033,
        InvalidState_InvalidNeedleGuideType_GSTGripperDetected = 2034,
        InvalidState_InvalidNeedleGuideType_GSTGripperNotDetected = 2035,
        InvalidState_LcPToolPumpUnavailable = 2036,
        /// <summary>
        /// After 2036 the numbers jump to 2042 and 2043; 2037 to 2041 are not defined.
        /// </summary>
        InvalidState_GLSLinexCDCS_LinerTypeNotSet = 2042,
        InvalidState_GLSLinexCDCS_SignalNotSet = 2043,

        // 9xxx - General error codes
        General = 9000,
        /// <summary>
        /// The 9000 range also holds MachineObject at 9078 and UnknownError at 9999 further down,
        /// so a test for code &gt;= 9000 treats both as general codes.
        /// </summary>
        General_MoveFiber_WrongTool = 9001,
        General_FiberPenetrationDepthInvalid = 9002,
        General_ObjectPenetrated = 9003,
        General_HardwareOperationFailed = 9004,
        General_ActivityExecution = 9005,
        General_ChangeTool_ToolNotFound = 9006,
        General_EnableEepromAccessFailed = 9007,
        General_ParkTool_NoSlotFound = 9008,
        General_UnmountTool_SlotPositionNotOk = 9009,
        General_DisablingToolEepromAccessFailed = 9010,
        General_ParkTool_PlungerCheckFailed = 9011,
        General_ParkTool_ParkingFailed = 9012,
        General_ParkTool_NoFreeParkslot = 9013,
        General_PickTool_NoSlotFound = 9014,
        General_PickTool_PickingFailed = 9015,
        General_ReadBarcode_AmbiguousData = 9016,
        General_SetTemperature_NotReady = 9017,
        General_SetTemperature_MaxTemperature = 9018,
        General_ValidateTemperatureControl_NotRunning = 9019,
        General_WaitForTimer_TimedOut = 9020,
        General_WaitForTimer_State = 9021,
        General_CheckPlunger_Failed = 9022,
        General_CheckTeachPosition_IncorrectPosition = 9023,
        General_Homing_Failed = 9024,
        General_MountTool_PlungerCheckFailed = 9025,
        General_MoveDrawer_DrawerNotDetected = 9026,
        General_MoveDrawer_WrongStateAtEnd = 9027,
        General_MoveDrawer_UndefinedState = 9028,
        General_Referencing_Failed = 9029,
        General_ResetSyringe_NoWasteVial = 9030,
        General_UnmountTool_PlungerCheckFailed = 9031,
        General_UnmountTool_UnmountingFailed = 9032,
        /// <summary>
        /// 9033 and 9034 are not defined, so the sequence goes from 9032 to 9035.
        /// </summary>
        General_MountManualToolUtility_MountingFailed = 9035,
        General_MoveToNextSlotTeachPosition_ParkslotNotEmpty = 9036,
        General_UnmountManualToolUtility_UnmountingFailed = 9037,
        General_EnableParkstationError = 9038,
        General_EnableAxisNotAllowed = 9039,
        General_ParkToolUtility_NoChangeStation = 9040,
        // Names other parts use; each stands where Enum.ToString keeps giving the original name.
        Scheduler_TypeNotImplemented = General_Scheduler_TypeNotImplemented,
        General_Scheduler_TypeNotImplemented = 9041,
        /// <summary>
        /// UnknownType, Scheduler_TypeNotImplemented and General_Scheduler_TypeNotImplemented all
        /// equal 9041, so PalError.UnknownType == PalError.General_Scheduler_TypeNotImplemented is
        /// true, and a switch may carry a case label for only one of them.
        /// </summary>
        UnknownType = General_Scheduler_TypeNotImplemented,
        /// <summary>
        /// The general sequence resumes at 9042 directly after the 9041 aliases, so the three names
        /// take up a single slot.
        /// </summary>
        General_UnmountTool_ToolStillMounted = 9042,
        General_MountTool_PlungerCouplingNotOpen = 9043,
        General_CheckOcAlignmentUtility_PenetrateFailed = 9044,
        General_MoveDrawer_CloseFailed = 9045,
        General_CleanSyringe_WashSourceNotSupported = 9046,
        General_SetTemperature_MinTemperature = 9047,
        General_ParkTool_ToolTooLongForFiberProtection = 9048,
        General_BubbleDetector_Error = 9049,
        General_MachineObject_ObjectDeletedBecauseOfVersionChange = 9050,
        General_MoveToNegativePositionNotAllowed = 9051,
        General_ToolChange_ToolChangeIsNoMorePossible = 9052,
        General_Teaching_OutsideOfAxisLimit = 9053,
        General_ActivityExecution_UserAbort = 9054,
        General_NoWasteVial = 9055,
        General_NeedlePenetrationDepthInvalidWithPerfCoverPlate = 9056,
        General_TraySlotCustom_CannotChangeSlotType = 9057,
        General_DualHead_CollisionAvoidance = 9058,
        General_Move_TargetOutsideOfAxisLimit = 9059,
        General_GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUnknown = 9060,
        General_GSTSpeStation2_UnknownCurrentPosition = 9061,
        General_StartPurgeSyringe_IncorrectVoltage = 9062,
        General_Move_CurrentTooLow = 9063,
        General_IOExtensionModule_FunctionNotSet = 9064,
        General_ImportDeviceConfig_FileNotFound = 9065,
        General_IOExtensionModule_FunctionNotValid = 9066,
        General_SetMaxTemperature_LowerThanActualOrSetpoint = 9067,
        General_Teaching_DrawerNotOpen = 9068,
        General_StepperAxis_HardwarePositionLimitExceeded = 9069,
        General_MovementTimeoutOccurred = 9070,
        General_AttachmentModeNotSupported = 9071,
        General_CheckPlunger_CouplerBent = 9072,
        General_MountTool_MountingFailed = 9073,
        General_GSTStirredAgitator_CannotStirAndAgitateSim = 9074,
        General_GLSLinexCDCS_WaitOnReadyTimeout = 9075,
        General_Agitator_BeltSlipWarning = 9076,
        General_Agitator_BeltSlipError = 9077,

        // Further values other parts use.
        MachineObject = 9078,
        /// <summary>
        /// MachineObject continues the general sequence at 9078, while UnknownError sits at 9999,
        /// above every other code, so ordering codes by value places it last.
        /// </summary>
        UnknownError = 9999,
        /// <summary>
        /// Unknown and UndefinedError are both 9999, so all three names produce the same value and
        /// a switch can list only one of them.
        /// </summary>
        Unknown = UnknownError,
        UndefinedError = UnknownError
    }
}
