namespace Telbezo.Palplus.Base.Exceptions
{
    /// <summary>
    /// Reasons why an Activity may throw an <see cref="ActivityExecutionException"/>.
    /// </summary>
    public enum ActivityExecutionError
    {
        /// <summary>None.</summary>
        None = 0,

        #region 100 CollisionOccured

        /// <summary>
        /// 100 Collision occured
        /// </summary>
        CollisionOccured = 100,

        /// <summary>
        /// 101 Collision occured
        /// </summary>
        CollisionOccured_UnexpectedCollision = 101,

        /// <summary>                                                                           
        /// 102 Hardware operation has failed.                                                  
        /// </summary>                                                                          
        CollisionOccured_HardwareOperationFailed = 102,

        #endregion

        #region 200 ImpactNotFound

        /// <summary>
        /// 200 Impact not found
        /// </summary>
        ImpactNotFound = 200,

        /// <summary>
        /// 201 Object not found
        /// </summary>
        ImpactNotFound_MoveToObject_ObjectNotFound = 201,

        /// <summary>
        /// 202 No impact found while penetrating with bottom sense
        /// </summary>
        ImpactNotFound_PenetrateWithBottomSense_NoImpact = 202,

        /// <summary>
        /// 203 No detection
        /// </summary>
        ImpactNotFound_DetectTarget_NoDetection = 203,

        /// <summary>
        /// 204 Slot position not ok
        /// </summary>
        ImpactNotFound_MountTool_SlotPositionNotOk = 204,

        /// <summary>
        /// 205 No impact found
        /// </summary>
        ImpactNotFound_MountTool_NoImpactFound = 205,

        /// <summary>
        /// 206 Tool could not be mounted
        /// </summary>
        ImpactNotFound_MountTool_MountingFailed = 206,

        /// <summary>
        /// 207 Slot position not ok
        /// </summary>
        ImpactNotFound_UnmountTool_SlotPositionNotOk = 207,

        /// <summary>
        /// 208 No impact found
        /// </summary>
        ImpactNotFound_UnmountTool_NoImpactFound = 208,
        #endregion

        #region 300 BarcodeError

        /// <summary>
        /// 300 Barcode error
        /// </summary>
        BarcodeError = 300,

        /// <summary>
        /// 301 Not possible to read barcode.
        /// </summary>
        BarcodeError_ReadBarcode_NoBarcode = 301,

        #endregion

        #region 500 FakeInjectionFailed

        /// <summary>
        /// 500 Fake injection failed
        /// </summary>
        FakeInjectionFailed = 500,

        /// <summary>
        /// 501 Fake injection failed.
        /// </summary>
        FakeInjectionFailed_Scheduler_FakeInjectionFailed = 501,

        #endregion

        #region 400 VialNotFound

        /// <summary>
        /// 400 Object not found
        /// </summary>
        VialNotFound = 400,

        /// <summary>
        /// 401 Object not found
        /// </summary>
        VialNotFound_MoveToObject_VialNotFound = 401,

        #endregion

        #region 600 CalibrationError

        /// <summary>
        /// 600 Calibration failed
        /// </summary>
        CalibrationError = 600,

        /// <summary>
        /// 601 Calibration failed
        /// </summary>
        CalibrationError_CalibrationFailed = 601,

        /// <summary>
        /// 602 No impact found
        /// </summary>
        CalibrationError_NoImpactFound = 602,

        /// <summary>
        /// 603 Unknown calibration mode
        /// </summary>
        CalibrationError_UnknownMode = 603,

        /// <summary>
        /// 604 read hall sensor values are not valid
        /// </summary>
        CalibrationError_HallSensorValuesNotValid = 604,
        /// <summary>
        /// HallSensor covered
        /// </summary>
        CalibrationError_HallSensorIsCovered = 605,

        /// <summary>
        /// no HallSensor detected
        /// </summary>
        CalibrationError_NoHalSensorFound = 606,
        #endregion

        #region 1000 Preconditions Violated

        /// <summary>
        /// 1000 Precondition violated
        /// </summary>
        PreconditionViolated = 1000,
        /// <summary>
        /// 1001 a parameter of the object is not set
        /// </summary>
        PreconditionViolated_ParameterOfObjectNotSet = 1001,
        /// <summary>
        /// 1002 no tool attached
        /// </summary>
        PreconditionViolated_NoTool = 1002,
        /// <summary>
        /// 1003 object already penetrated
        /// </summary>
        PreconditionViolated_ObjectPenetrated = 1003,
        /// <summary>
        /// 1004 an object must not be attached
        /// </summary>
        PreconditionViolated_ObjectAttached = 1004,
        /// <summary>
        /// 1005 wrong tool attached
        /// </summary>
        PreconditionViolated_ApplyPressure_WrongTool = 1005,
        /// <summary>
        /// 1006 wrong tool attached
        /// </summary>
        PreconditionViolated_AspirateSyringe_WrongTool = 1006,
        /// <summary>
        /// 1007 Overfill
        /// </summary>
        PreconditionViolated_Aspirate_Overfill = 1007,
        /// <summary>
        /// 1008 MaxPlungerSpeed exceeds maximum
        /// </summary>
        PreconditionViolated_MaxPlungerSpeedExceeded = 1008,
        /// <summary>
        /// 1009 wrong tool attached
        /// </summary>
        PreconditionViolated_DispenseSyringe_WrongTool = 1009,
        /// <summary>
        /// 1010 Underfill
        /// </summary>
        PreconditionViolated_DispenseSyringe_Underfill = 1010,
        /// <summary>
        /// 1011 wrong tool
        /// </summary>
        PreconditionViolated_EmptySyringe_WrongTool = 1011,
        /// <summary>
        /// 1012 the requested injector is not supported by the injection module that is used
        /// </summary>
        PreconditionViolated_FastInjectSampleGc_UnsupportedInjector = 1012,
        /// <summary>
        /// 1013 the penetration depth exceeds the maximum penetration depth
        /// </summary>
        PreconditionViolated_PenetrateObject_MaxPenetrationDepth = 1013,
        /// <summary>
        /// 1014 wrong tool attached
        /// </summary>
        PreconditionViolated_FillingStrokes_WrongTool = 1014,
        /// <summary>
        /// 1015 driver not homed
        /// </summary>
        PreconditionViolated_DriveCheck_NotHomed = 1015,
        /// <summary>
        /// 1016 drive not calibrated
        /// </summary>
        PreconditionViolated_DriveCheck_NotCalibrated = 1016,
        /// <summary>
        /// 1017 The target objects of the activity are not configured as target for vials.
        /// </summary>
        PreconditionViolated_MoveToObject_InvalidVialTarget = 1017,
        /// <summary>
        /// 1018 The target objects of the activity are not configured as target.
        /// </summary>
        PreconditionViolated_MoveToObject_InvalidTarget = 1018,
        /// <summary>
        /// 1019 Missing component IExposeNeedleGuideType. The vial does not expose the IExposeNeedleGuideType component
        /// </summary>
        PreconditionViolated_NeedleGuideType_MissingInterface = 1019,
        /// <summary>
        /// 1020 The destination does not ware any vial
        /// </summary>
        PreconditionViolated_NeedleGuideType_InvalidTarget = 1020,
        /// <summary>
        /// 1021 Need guide type is exposed
        /// </summary>
        PreconditionViolated_MoveToObject_FiberExposed = 1021,
        /// <summary>
        /// 1022 Slot occupied
        /// </summary>
        PreconditionViolated_ParkTool_SlotOccupied = 1022,
        /// <summary>
        /// 1023 The preconditions for execution the activity are not fulfilled.
        /// </summary>
        PreconditionViolated_ActivityExecution_General = 1023,
        /// <summary>
        /// 1024 wrong tool
        /// </summary>
        PreconditionViolated_PenetrateObject_WrongTool = 1024,
        /// <summary>
        /// 1025 the destination is not configured
        /// </summary>
        PreconditionViolated_ObjectNotConfigured = 1025,
        /// <summary>
        /// 1026 The target does not specify a Z position for the penetration.
        /// </summary>
        PreconditionViolated_PenetrateObject_UndefinedTarget = 1026,
        /// <summary>
        /// 1027 needle guide is up
        /// </summary>
        PreconditionViolated_PenetrateObject_FiberExposed = 1027,
        /// <summary>
        /// 1028 Penetration with bottom sense requires an injector or an autosampler needle
        /// </summary>
        PreconditionViolated_PenetrateWithBottomSense_WrongTool = 1028,
        /// <summary>
        /// 1029 at the moment the destination of the injector must be the penetration target and the needle guide downside
        /// </summary>
        PreconditionViolated_PenetrateWithBottomSense_NotSupported = 1029,
        /// <summary>
        /// 1030 maximum height from bottom exceeded
        /// </summary>
        PreconditionViolated_PenetrateWithBottomSense_MaxHeightFromBottom = 1030,
        /// <summary>
        /// 1031 needle is too short for this destination
        /// </summary>
        PreconditionViolated_PenetrateWithBottomSense_NeedleTooShort = 1031,
        /// <summary>
        /// 1032 no tool available
        /// </summary>
        PreconditionViolated_PickTool_NoToolAvailable = 1032,
        /// <summary>
        /// 1033 The destination is occupied
        /// </summary>
        PreconditionViolated_PickToolAdapter_ToolOccupied = 1033,
        /// <summary>
        /// 1034 Wrong Tool
        /// </summary>
        PreconditionViolated_StartPurgeSyringe_WrongTool = 1034,
        /// <summary>
        /// 1035 Prefiling volume not within 20% of fillingvolume is not permitted
        /// </summary>
        PreconditionViolated_PreFillSyringe_Overfill = 1035,
        /// <summary>
        /// 1036 PreFill not allowed when object is need guide type
        /// </summary>
        PreconditionViolated_PreFillSyringe_ObjectPenetrated = 1036,
        /// <summary>
        /// 1037 wrong attached tool
        /// </summary>
        PreconditionViolated_PurgeVial_WrongTool = 1037,
        /// <summary>
        /// 1038 no purge adapter in object found
        /// </summary>
        PreconditionViolated_PurgeVial_NoAdapter = 1038,
        /// <summary>
        /// 1039 action is not supported if fibre is exposed
        /// </summary>
        PreconditionViolated_NeedleGuideType_PurgeNotSupported = 1039,
        /// <summary>
        /// 1040 there is no barcode reader
        /// </summary>
        PreconditionViolated_ReadBarcode_NoBarcodeReader = 1040,
        /// <summary>
        /// 1041 the object is not fully specified
        /// </summary>
        PreconditionViolated_ReadBarcode_UndefinedTarget = 1041,
        /// <summary>
        /// 1042 The destination is not a valid Target for the movement.
        /// </summary>
        PreconditionViolated_TransportVial_InvalidVialTarget = 1042,
        /// <summary>
        /// 1043 the destination is contains 3the needle guide tip as an child element.
        /// </summary>
        PreconditionViolated_NeedleGuideType_TransportNotSupported = 1043,
        /// <summary>
        /// 1044 wrong tool attached
        /// </summary>
        PreconditionViolated_ReleasePressure_WrongTool = 1044,
        /// <summary>
        /// 1045 tool does not contain a vial release adapter
        /// </summary>
        PreconditionViolated_ReleasePressure_NoAdapter = 1045,
        /// <summary>
        /// 1046 There are no signal Destinations
        /// </summary>
        PreconditionViolated_SetSignal_NoDestination = 1046,
        /// <summary>
        /// 1047 wrong tool for spme adsorbing
        /// </summary>
        PreconditionViolated_SpmeAdsorb_WrongTool = 1047,
        /// <summary>
        /// 1048 wrong tool for spme desorbing
        /// </summary>
        PreconditionViolated_SpmeDesorb_WrongTool = 1048,
        /// <summary>
        /// 1049 wrong tools for inject spme fiber
        /// </summary>
        PreconditionViolated_SpmeInject_WrongTool = 1049,
        /// <summary>
        /// 1050 Wrong attached tool
        /// </summary>
        PreconditionViolated_StopPurgeSyringe_WrongTool = 1050,
        /// <summary>
        /// 1051 wrong source or destination
        /// </summary>
        PreconditionViolated_TransportVial_IncompatibleDestination = 1051,
        /// <summary>
        /// 1052 No Home defined
        /// </summary>
        PreconditionViolated_TransportVialHome_NoHome = 1052,
        /// <summary>
        /// 1053 The temperatur control was not running before validation.
        /// The object must be in state=running or run=on and is in state=stopped or run=off
        /// </summary>
        PreconditionViolated_ValidateTemperatureControl_NotRunning = 1053,
        /// <summary>
        /// 1054 wrong source or destination
        /// </summary>
        PreconditionViolated_VortexVial_IncompatibleDestination = 1054,
        /// <summary>
        /// 1055 the teachposition is out of range
        /// </summary>
        PreconditionViolated_CheckTeachPosition_OutOfRange = 1055,
        /// <summary>
        /// 1056 the teach mode is not Fast
        /// </summary>
        PreconditionViolated_CheckTeachPosition_WrongTeachMode = 1056,
        /// <summary>
        /// 1057 no needle or wrong tool
        /// </summary>
        PreconditionViolated_DetectTarget_WrongTool = 1057,
        /// <summary>
        /// 1058 needleguide currently retracted
        /// </summary>
        PreconditionViolated_DetectTarget_NeedleguideRetracted = 1058,
        /// <summary>
        /// 1059 needleguide currently exposed
        /// </summary>
        PreconditionViolated_DetectTarget_FiberExposed = 1059,
        /// <summary>
        /// 1060 Module not plugged into a stack
        /// </summary>
        PreconditionViolated_MoveDrawer_NoStack = 1060,
        /// <summary>
        /// 1061 Another drawer is open
        /// </summary>
        PreconditionViolated_MoveDrawer_OtherDrawerOpen = 1061,
        /// <summary>
        /// 1062 vial has no parent
        /// </summary>
        PreconditionViolated_StripVial_NoParent = 1062,
        /// <summary>
        /// 1063 2Penetration position (Index) exceeded the size of the parameter array
        /// </summary>
        PreconditionViolated_CheckPenetrationPositionUtility_InvalidIndex = 1063,
        /// <summary>
        /// 1064 slot number out of range
        /// </summary>
        PreconditionViolated_CheckSlotPositionUtility_OutOfRange = 1064,
        /// <summary>
        /// 1065 parkslot is not empty
        /// </summary>
        PreconditionViolated_CheckSlotPositionUtility_SlotNotEmpty = 1065,
        /// <summary>
        /// 1066 No tool attached
        /// </summary>
        PreconditionViolated_ParkToolUtility_NoToolAttached = 1066,
        /// <summary>
        /// 1067 A tool is already mounted.
        /// </summary>
        PreconditionViolated_PickToolUtility_ToolAttached = 1067,
        /// <summary>
        /// 1068 m Only extraction needles or autosampler needles are allowed for this purpose.
        /// </summary>
        PreconditionViolated_CheckOcAlignment_WrongTool = 1068,
        /// <summary>
        /// 1069 needle length requirements for object are not fulfilled
        /// </summary>
        PreconditionViolated_CheckOcAlignment_NeedleTooShort = 1069,
        /// <summary>
        /// 1070 Only extraction needles or autosampler needles are allowed for this purpose. Attached Tool is {0}
        /// </summary>
        PreconditionViolated_TogglePurgeSyringeUtility_WrongTool = 1070,
        /// <summary>
        /// 1071 not all required parameters are set.
        /// </summary>
        PreconditionViolated_ActivityExecution_MissingParameter = 1071,
        /// <summary>
        /// 1072 No tool attached
        /// </summary>
        PreconditionViolated_ParkToolUtility_ToolNotMounted = 1072,
        /// <summary>
        /// 1073 no injector attached
        /// </summary>
        PreconditionViolated_CleanInjector_WrongTool = 1073,
        /// <summary>
        /// 1074 wrong tool attached
        /// </summary>
        PreconditionViolated_CleanSyringe_WrongTool = 1074,
        /// <summary>
        /// 1075 Wash Syringe Filled
        /// </summary>
        PreconditionViolated_CleanInjector_SyringeIsNotEmpty = 1075,
        #endregion

        #region 1500 Postconditions violated

        /// <summary>
        /// 1500 Postcondition violated
        /// </summary>
        PostconditionViolated = 1500,
        /// <summary>
        /// 1501 change tool failed, post position not reached
        /// </summary>
        PostconditionViolated_ChangeTool_Failed = 1501,
        /// <summary>
        /// 1502 Hardware operation failed.
        /// </summary>
        PostconditionViolated_HardwareOperationFailed = 1502,
        /// <summary>
        /// 1503 Object outside tolerance
        /// </summary>
        PostconditionViolated_MoveToObject_ObjectOutsideTolerance = 1503,
        /// <summary>
        ///1504 Tool is not calibrated
        /// </summary>                                                      
        PostconditionViolated_ToolCheck_ToolNotCalibrated = 1504,
        /// <summary>
        /// 1505 More than one object marked as reference point
        /// </summary>
        PostconditionViolated_ToolCheck_MoreThanOneReferencePoint = 1505,
        /// <summary>
        /// 1506 No object marked as reference point
        /// </summary>
        PostconditionViolated_ToolCheck_NoReferencePoint = 1506,
        /// <summary>
        /// 1507 not all required parameters are set.
        /// </summary>
        PostconditionViolated_ActivityExecution_MissingParameter = 1507,
        #endregion

        #region 9000 General

        /// <summary>
        /// 9000 General error
        /// </summary>
        General = 9000,
        /// <summary>
        /// 9001 Wrong tool
        /// </summary>
        General_MoveFiber_WrongTool = 9001,
        /// <summary>
        /// 9002 Invalid penetration depth. Calibration required.
        /// </summary>
        General_FiberPenetrationDepthInvalid = 9002,
        /// <summary>
        /// 9003 Object already penetrated
        /// </summary>
        General_ObjectPenetrated = 9003,
        /// <summary>
        /// 9004 Hardware operation has failed.
        /// </summary>
        General_HardwareOperationFailed = 9004,
        /// <summary>
        /// 9005 The activity could not be performed because of an unexpected error.
        /// </summary>
        General_ActivityExecution = 9005,
        /// <summary>
        /// 9006 the tool to attach could not be found.
        /// </summary>
        General_ChangeTool_ToolNotFound = 9006,
        /// <summary>
        /// 9007 enable tool eeprom failed
        /// </summary>
        General_EnableEepromAccessFailed = 9007,
        /// <summary>
        /// 9008 no free Parkslot found
        /// </summary>
        General_ParkTool_NoSlotFound = 9008,
        /// <summary>
        /// 9009 slot position not ok
        /// </summary>
        General_UnmountTool_SlotPositionNotOk = 9009,
        /// <summary>
        /// 9010 disable tool eeprom failed
        /// </summary>
        General_DisablingToolEepromAccessFailed = 9010,
        /// <summary>
        /// 9011 Plunger check failed. Disengagement plugs in the tool were not moved.
        /// </summary>
        General_ParkTool_PlungerCheckFailed = 9011,
        /// <summary>
        /// 9012 Parking failed.
        /// </summary>
        General_ParkTool_ParkingFailed = 9012,
        /// <summary>
        /// 9013 No free Parkslot found.
        /// </summary>
        General_ParkTool_NoFreeParkslot = 9013,
        /// <summary>
        /// 9014 No Parkslot found.
        /// </summary>
        General_PickTool_NoSlotFound = 9014,
        /// <summary>
        /// 9015 Picking failed. This may be because the pick slot is not being held.
        /// </summary>
        General_PickTool_PickingFailed = 9015,
        /// <summary>
        /// 9016 More than one barcode in data field.
        /// </summary>
        General_ReadBarcode_AmbiguousData = 9016,
        /// <summary>
        /// 9017 &lt;target is not a mutable Device&gt;
        /// </summary>
        General_SetTemperature_InvalidObject = 9017,
        /// <summary>
        /// 9018 &lt;parameter exceeds maximum value allowed&gt;
        /// </summary>
        General_SetTemperature_MaxTemperature = 9018,
        /// <summary>
        /// 9019 validation failed. The temperature control was stopped after validation
        /// </summary>
        General_ValidateTemperatureControl_NotRunning = 9019,
        /// <summary>
        /// 9020 Failed to wait for timer. Check for blocking state of flag.
        /// </summary>
        General_WaitForTimer_TimedOut = 9020,
        /// <summary>
        /// 9021 WaitForTimer called in wrong state. Check for state of estimator!
        /// </summary>
        General_WaitForTimer_State = 9021,
        /// <summary>
        /// 9022 failed to check if plunger and finger are connected
        /// </summary>
        General_CheckPlunger_Failed = 9022,
        /// <summary>
        /// 9023 teach position did not change
        /// </summary>
        General_CheckTeachPosition_IncorrectPosition = 9023,
        /// <summary>
        /// 9024 error during homeing
        /// </summary>
        General_Homing_Failed = 9024,
        /// <summary>
        /// 9025 Plunger check failed
        /// </summary>
        General_MountTool_PlungerCheckFailed = 9025,
        /// <summary>
        /// 9026 drawer could not be detected
        /// </summary>
        General_MoveDrawer_DrawerNotDetected = 9026,
        /// <summary>
        /// 9027 undefined state of the drawer at the end of the movemnt
        /// </summary>
        General_MoveDrawer_WrongStateAtEnd = 9027,
        /// <summary>
        /// 9028 undefined state of the drawer at the beginning of the movement
        /// </summary>
        General_MoveDrawer_UndefinedState = 9028,
        /// <summary>
        /// 9029 error during referencing
        /// </summary>
        General_Referencing_Failed = 9029,
        /// <summary>
        /// 9030 no waste is defined
        /// </summary>
        General_ResetSyringe_NoWasteVial = 9030,
        /// <summary>
        /// 9031 Plunger check failed. Finger and plunger coulpling were not engaged.
        /// </summary>
        General_UnmountTool_PlungerCheckFailed = 9031,
        /// <summary>
        /// 9032 Tool unmounting failed.
        /// </summary>
        General_UnmountTool_UnmountingFailed = 9032,
        /// <summary>
        /// 9035 Manual tool mounting failed at the end.
        /// </summary>
        General_MountManualToolUtility_MountingFailed = 9035,
        /// <summary>
        /// 9036 Either the Teachpositions of the drawer are not defined or it is not possible to find a free Teachposition on this drawer.
        /// </summary>
        General_MoveToNextSlotTeachPosition_ParkslotNotEmpty = 9036,
        /// <summary>
        /// 9037 manual tool moved to final position, but tool was not unmounted
        /// </summary>
        General_UnmountManualToolUtility_UnmountingFailed = 9037,
        /// <summary>
        /// 9038 at least one axis is not enabled
        /// </summary>
        General_EnableParkstationError = 9038,
        /// <summary>
        /// 9039 no compatible for the current position found
        /// </summary>
        General_EnableAxisNotAllowed = 9039,
        /// <summary>
        /// 9040 No change station found.
        /// </summary>
        General_ParkToolUtility_NoChangeStation = 9040,
        /// <summary>
        /// 9041 The type is not implemented by the scheduler
        /// </summary>
        General_Scheduler_TypeNotImplemented = 9041,
        /// <summary>
        /// 9042 The tool was moved to it's final position but not correctly unmounted.
        /// </summary>
        General_UnmountTool_ToolStillMounted = 9042,
        /// <summary>
        /// 9043 Plunger check failed. Finger and plunger coulpling were not engaged.
        /// </summary>
        General_MountTool_PlungerCouplingNotOpen = 9043,
        /// <summary>
        /// 9044 Penetration to object failed. No impact was detected at the end of the travel.
        /// </summary>
        General_CheckOcAlignmentUtility_PenetrateFailed = 9044,
        /// <summary>
        /// 9045 drawer could not be closed
        /// </summary>
        General_MoveDrawer_CloseFailed = 9045,
        /// <summary>
        ///  9046 Wrong tool. Cleaning can only occur with AS syringes with external Source syringe
        /// </summary>
        General_CleanSyringe_WashSourceNotSupported = 9046,

        #endregion
    }
}
