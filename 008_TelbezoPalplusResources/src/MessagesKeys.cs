/*
 * Supplies a fixed catalogue of message keys: each static property returns a string literal
 * spelled exactly like the property's own name, so MessagesKeys.Homing_Failed yields
 * "Homing_Failed". No state is shared, no call order is required, and no getter takes input, so
 * every getter always succeeds and never returns null or an empty string. Because C# forbids two
 * members of one class from sharing a name, every returned key is distinct from every other,
 * including near-twins such as Wash and Wash1 or Activity_HardwareOperationFailed and
 * Activity_HardwareOperationFailed1. The #region blocks only group members for the editor; they
 * have no effect on the returned values.
 */
namespace Telbezo.Palplus.Resources
{
    /// <summary>
    /// Static holder of key properties; it cannot be instantiated, so every key is reached through
    /// the type name. Each member is a get-only property rather than a const, so a caller compiled
    /// against this class reads the literal from here at run time instead of having it copied into
    /// its own assembly, and no caller can assign a different key. Whenever a property is added or
    /// renamed, its literal must be made to match its name, or the name-equals-key rule that holds
    /// for every member here is lost.
    /// </summary>
    public static class MessagesKeys
    {
        #region ActivityExecution_...

        /// <summary>
        /// Returns "ActivityExecution_General", which differs from
        /// ActivityExecution_General_UserAbort further down only by that suffix; because keys are
        /// compared as whole strings, the two never stand in for each other.
        /// </summary>
        public static string ActivityExecution_General
        {
            get
            {
                // A string literal is interned by the runtime, so each call hands back the same
                // instance rather than allocating; the same holds for every getter in this class.
                return "ActivityExecution_General";
            }
        }

        /// <summary>
        /// Returns "ActivityExecution_MissingParameter"; it shares the "ActivityExecution_" prefix
        /// with the key above, but no code here derives one from the other, so each must be spelled
        /// out in full.
        /// </summary>
        public static string ActivityExecution_MissingParameter
        {
            get
            {
                return "ActivityExecution_MissingParameter";
            }
        }

        #endregion

        #region Activity_...

        /// <summary>
        /// Returns "Activity_HardwareOperationFailed". A separate member,
        /// Activity_HardwareOperationFailed1, returns the same text plus a trailing "1", so the two
        /// are distinct keys and must not be swapped when editing either one.
        /// </summary>
        public static string Activity_HardwareOperationFailed
        {
            get
            {
                return "Activity_HardwareOperationFailed";
            }
        }

        /// <summary>
        /// Returns "Activity_NoTool"; it is a different key from MessageNoTool and
        /// MessageNoSpmeTool, which are spelled without the "Activity_" prefix.
        /// </summary>
        public static string Activity_NoTool
        {
            get
            {
                return "Activity_NoTool";
            }
        }

        /// <summary>
        /// Returns "Activity_ObjectPenetrated"; PreFillSyringe_ObjectPenetrated ends with the same
        /// words but carries a different prefix, so the two are separate keys.
        /// </summary>
        public static string Activity_ObjectPenetrated
        {
            get
            {
                return "Activity_ObjectPenetrated";
            }
        }

        /// <summary>
        /// Returns "Activity_UnexpectedCollision", distinct from
        /// Activity_CollisionOccurredLinearDrives and Activity_CollisionOccurredPlungerDrive
        /// declared later.
        /// </summary>
        public static string Activity_UnexpectedCollision
        {
            get
            {
                return "Activity_UnexpectedCollision";
            }
        }

        #endregion

        #region Activity...

        /// <summary>
        /// This region, unlike the ones around it, holds keys with no underscore;
        /// "AddInternalStandard" is returned unchanged, exactly as the property is named.
        /// </summary>
        public static string AddInternalStandard
        {
            get
            {
                return "AddInternalStandard";
            }
        }

        /// <summary>
        /// Returns "AdsorbIntStd"; the abbreviation appears verbatim in the key, so a caller that
        /// spells it out in full would be looking up a different string.
        /// </summary>
        public static string AdsorbIntStd
        {
            get
            {
                return "AdsorbIntStd";
            }
        }

        /// <summary>
        /// Returns "AdsorbSample", a key distinct from SpmeAdsorb_WrongTool even though both
        /// contain "Adsorb".
        /// </summary>
        public static string AdsorbSample
        {
            get
            {
                return "AdsorbSample";
            }
        }

        /// <summary>
        /// Returns "ApplyPressure". The next region holds ApplyPressure_WrongTool; the two share a
        /// prefix but are unrelated strings as far as this class is concerned.
        /// </summary>
        public static string ApplyPressure
        {
            get
            {
                return "ApplyPressure";
            }
        }

        #endregion

        #region ApplyPressure...

        /// <summary>
        /// Returns "ApplyPressure_WrongTool". Many members here end in "_WrongTool"; each one is a
        /// separate key because the text before the suffix differs.
        /// </summary>
        public static string ApplyPressure_WrongTool
        {
            get
            {
                return "ApplyPressure_WrongTool";
            }
        }

        #endregion

        #region AspirateTool...

        /// <summary>
        /// Returns "AspirateAirGap", one of four Aspirate keys without an underscore in this
        /// region; they sit beside the underscore-style AspirateSyringe_WrongTool and
        /// Aspirate_Overfill.
        /// </summary>
        public static string AspirateAirGap
        {
            get
            {
                return "AspirateAirGap";
            }
        }

        /// <summary>
        /// Returns "AspirateIntStd", matching the "IntStd" abbreviation used by AdsorbIntStd,
        /// MoveToIntStd and RinseWithIntStd.
        /// </summary>
        public static string AspirateIntStd
        {
            get
            {
                return "AspirateIntStd";
            }
        }

        /// <summary>
        /// Returns "AspirateSample"; DispenseSample, which sits in a later region, is its own key,
        /// with nothing linking the two.
        /// </summary>
        public static string AspirateSample
        {
            get
            {
                return "AspirateSample";
            }
        }

        /// <summary>
        /// Returns "AspirateSolvent", distinct from MoveToSolvent declared in the MoveToObject
        /// region.
        /// </summary>
        public static string AspirateSolvent
        {
            get
            {
                return "AspirateSolvent";
            }
        }

        /// <summary>
        /// Returns "AspirateSyringe_WrongTool"; the prefix here is "AspirateSyringe", not
        /// "Aspirate", so it does not share the "Aspirate_" family with the next key.
        /// </summary>
        public static string AspirateSyringe_WrongTool
        {
            get
            {
                return "AspirateSyringe_WrongTool";
            }
        }

        /// <summary>
        /// Returns "Aspirate_Overfill"; AspirateToolport_Overfill and PreFillSyringe_Overfill end
        /// in the same word but are separate keys.
        /// </summary>
        public static string Aspirate_Overfill
        {
            get
            {
                return "Aspirate_Overfill";
            }
        }

        #endregion

        #region ParkToolAtChangeStationActivity...

        /// <summary>
        /// Returns "ParkTool_NoFreeParkslot". The region label above names a different, longer
        /// identifier; the label has no effect, and only the property name and this literal matter.
        /// </summary>
        public static string ParkTool_NoFreeParkslot
        {
            get
            {
                return "ParkTool_NoFreeParkslot";
            }
        }

        #endregion

        #region ChangeTool...

        /// <summary>
        /// Returns "ChangeTool_ToolNotFound"; ChangeTool_Failed, declared much later in its own
        /// region, belongs to the same prefix family.
        /// </summary>
        public static string ChangeTool_ToolNotFound
        {
            get
            {
                return "ChangeTool_ToolNotFound";
            }
        }

        #endregion

        #region CheckTeachPosition...

        /// <summary>
        /// Returns "CheckTeachPosition_OutOfRange". Other CheckTeachPosition_ keys (WrongTeachMode,
        /// IncorrectPosition, ObjectNotTaught) are spread across later regions rather than gathered
        /// here.
        /// </summary>
        public static string CheckTeachPosition_OutOfRange
        {
            get
            {
                return "CheckTeachPosition_OutOfRange";
            }
        }

        #endregion

        #region Cleanup...

        /// <summary>
        /// Returns "Cleanup_Reset"; the next key, Cleanup_ResetRobotArm, starts with this whole
        /// string, so any prefix-based matching would treat this one as contained in it, whereas
        /// exact comparison keeps them apart.
        /// </summary>
        public static string Cleanup_Reset
        {
            get
            {
                return "Cleanup_Reset";
            }
        }

        /// <summary>
        /// Returns "Cleanup_ResetRobotArm", distinct from the
        /// ResetRobotArm_TransportVialNotAvailable key, which lacks the "Cleanup_" prefix.
        /// </summary>
        public static string Cleanup_ResetRobotArm
        {
            get
            {
                return "Cleanup_ResetRobotArm";
            }
        }

        /// <summary>
        /// Returns "Cleanup_TransportVialHome"; TransportVialHome, without the prefix, is a
        /// separate member.
        /// </summary>
        public static string Cleanup_TransportVialHome
        {
            get
            {
                return "Cleanup_TransportVialHome";
            }
        }

        #endregion

        #region CompensatePressure...

        /// <summary>
        /// Returns "CompensatePressure", a single-key region.
        /// </summary>
        public static string CompensatePressure
        {
            get
            {
                return "CompensatePressure";
            }
        }

        #endregion

        #region ConditionFiber...

        /// <summary>
        /// Returns "ConditionFiber"; ConditionFiberWaitForSync begins with this same text but is a
        /// different key.
        /// </summary>
        public static string ConditionFiber
        {
            get
            {
                return "ConditionFiber";
            }
        }

        #endregion

        #region Depenetrate/DetectTarget...

        /// <summary>
        /// Returns "Depenetrate_FiberExposed". The "_FiberExposed" suffix also appears under
        /// DetectTarget_, MoveToObject_ and PenetrateObject_, with each combination its own key.
        /// </summary>
        public static string Depenetrate_FiberExposed
        {
            get
            {
                return "Depenetrate_FiberExposed";
            }
        }

        /// <summary>
        /// Returns "DetectTarget_FiberExposed", first of the five DetectTarget_ keys grouped in
        /// this region.
        /// </summary>
        public static string DetectTarget_FiberExposed
        {
            get
            {
                return "DetectTarget_FiberExposed";
            }
        }

        /// <summary>
        /// Returns "DetectTarget_NeedleguideRetracted". The lowercase "g" in "Needleguide" is part
        /// of the key; the NeedleGuideType_ keys later use a capital "G".
        /// </summary>
        public static string DetectTarget_NeedleguideRetracted
        {
            get
            {
                return "DetectTarget_NeedleguideRetracted";
            }
        }

        /// <summary>
        /// Returns "DetectTarget_NoDetection", distinct from MessageNoTargetDetected declared in
        /// the MessageNo region.
        /// </summary>
        public static string DetectTarget_NoDetection
        {
            get
            {
                return "DetectTarget_NoDetection";
            }
        }

        /// <summary>
        /// Returns "DetectTarget_WrongTool", another "_WrongTool" key that differs from the rest
        /// only in its prefix.
        /// </summary>
        public static string DetectTarget_WrongTool
        {
            get
            {
                return "DetectTarget_WrongTool";
            }
        }

        #endregion

        #region Disable/EnableFailed

        /// <summary>
        /// Returns "DisableFailed". This region mixes keys beyond what its label names, from
        /// DispenseSyringe_ through FastInjection; grouping does not affect any value.
        /// </summary>
        public static string DisableFailed
        {
            get
            {
                return "DisableFailed";
            }
        }

        /// <summary>
        /// Returns "DispenseSyringe_Underfill"; it shares no prefix with the Aspirate_Overfill key
        /// it pairs with in wording.
        /// </summary>
        public static string DispenseSyringe_Underfill
        {
            get
            {
                return "DispenseSyringe_Underfill";
            }
        }

        /// <summary>
        /// Returns "DispenseSyringe_WrongTool", distinct from AspirateSyringe_WrongTool and
        /// EmptySyringe_WrongTool.
        /// </summary>
        public static string DispenseSyringe_WrongTool
        {
            get
            {
                return "DispenseSyringe_WrongTool";
            }
        }

        /// <summary>
        /// Returns "DoubleProInjection", kept with the capital letters exactly as the property is
        /// spelled.
        /// </summary>
        public static string DoubleProInjection
        {
            get
            {
                return "DoubleProInjection";
            }
        }

        /// <summary>
        /// Returns "EmptySyringe_WrongTool".
        /// </summary>
        public static string EmptySyringe_WrongTool
        {
            get
            {
                return "EmptySyringe_WrongTool";
            }
        }

        /// <summary>
        /// Returns "EnableFailed", a counterpart in spelling to DisableFailed above; the two share
        /// no characters beyond "ableFailed".
        /// </summary>
        public static string EnableFailed
        {
            get
            {
                return "EnableFailed";
            }
        }

        /// <summary>
        /// Returns "EnableParkstationError"; ActivityMessage_EnableParkStations later uses
        /// "ParkStations" with a capital "S", so the two texts differ in case as well as prefix.
        /// </summary>
        public static string EnableParkstationError
        {
            get
            {
                return "EnableParkstationError";
            }
        }

        /// <summary>
        /// Returns "EnableTemperatureControlError", distinct from
        /// ActivityMessage_StartTemperatureControl and ValidateTemperatureControl_NotRunning.
        /// </summary>
        public static string EnableTemperatureControlError
        {
            get
            {
                return "EnableTemperatureControlError";
            }
        }

        /// <summary>
        /// Returns "Enrichment"; EnrichmentInjection and WaitEnrichmentDelay both contain this text
        /// but are separate keys.
        /// </summary>
        public static string Enrichment
        {
            get
            {
                return "Enrichment";
            }
        }

        /// <summary>
        /// Returns "EnrichmentInjection".
        /// </summary>
        public static string EnrichmentInjection
        {
            get
            {
                return "EnrichmentInjection";
            }
        }

        /// <summary>
        /// Returns "ErrorReadingIncubators", one of the few keys that begins with "Error".
        /// </summary>
        public static string ErrorReadingIncubators
        {
            get
            {
                return "ErrorReadingIncubators";
            }
        }

        /// <summary>
        /// Returns "FastInjection"; FastInjectSampleGc_UnsupportedInjector uses "FastInject"
        /// without "ion", so it does not start with this key.
        /// </summary>
        public static string FastInjection
        {
            get
            {
                return "FastInjection";
            }
        }

        #endregion

        #region Fillingstrokes/FindTool

        /// <summary>
        /// Returns "FillingStrokes"; the next member adds "_WrongTool", and
        /// ActivityMessage_FillingStrokes further down is yet another distinct key.
        /// </summary>
        public static string FillingStrokes
        {
            get
            {
                return "FillingStrokes";
            }
        }

        /// <summary>
        /// Returns "FillingStrokes_WrongTool".
        /// </summary>
        public static string FillingStrokes_WrongTool
        {
            get
            {
                return "FillingStrokes_WrongTool";
            }
        }

        /// <summary>
        /// Returns "GetTool". The region label mentions FindTool, but FindTool_NotFound is declared
        /// elsewhere; the label has no effect on either value.
        /// </summary>
        public static string GetTool
        {
            get
            {
                return "GetTool";
            }
        }


        #endregion

        #region HeatAgitator...

        /// <summary>
        /// Returns "HeatAgitator", one of several Heat keys, alongside HeatSyringe,
        /// HeatConditioningStation, HeatTrap and HeatStirrer, each in its own region.
        /// </summary>
        public static string HeatAgitator
        {
            get
            {
                return "HeatAgitator";
            }
        }

        #endregion

        #region HeatSyringe...

        /// <summary>
        /// Returns "HeatSyringe".
        /// </summary>
        public static string HeatSyringe
        {
            get
            {
                return "HeatSyringe";
            }
        }
        #endregion

        #region Homing/InternalTest/CheckPlunger...

        /// <summary>
        /// Returns "CheckPlunger_Failed"; the region also holds Homing_Failed, Injected, Injection
        /// and InternalTest, which share no prefix with it.
        /// </summary>
        public static string CheckPlunger_Failed
        {
            get
            {
                return "CheckPlunger_Failed";
            }
        }

        /// <summary>
        /// Returns "Homing_Failed", distinct from Referencing_Failed and from the
        /// DriveCheck_NotHomed and MessageDrivesNotHomed keys.
        /// </summary>
        public static string Homing_Failed
        {
            get
            {
                return "Homing_Failed";
            }
        }

        /// <summary>
        /// Returns "Injected"; the next key, "Injection", differs only in its ending, and exact
        /// comparison keeps them apart.
        /// </summary>
        public static string Injected
        {
            get
            {
                return "Injected";
            }
        }

        /// <summary>
        /// Returns "Injection"; it is also the tail of EnrichmentInjection, FastInjection and
        /// ProgrammedInjection, which are all separate keys.
        /// </summary>
        public static string Injection
        {
            get
            {
                return "Injection";
            }
        }

        /// <summary>
        /// Returns "InternalTest".
        /// </summary>
        public static string InternalTest
        {
            get
            {
                return "InternalTest";
            }
        }

        #endregion

        #region MessageAddChildFailed...

        /// <summary>
        /// Returns "MessageAddChildFailed", one of the many members that begin with "Message"; a
        /// matching MessageRemoveChildFailed appears later.
        /// </summary>
        public static string MessageAddChildFailed
        {
            get
            {
                return "MessageAddChildFailed";
            }
        }

        #endregion

        #region MessageCalibrationCheckReferencePositionText
        /// <summary>
        /// Returns "MessageCalibrationCheckReferencePositionText", one of the few keys ending in
        /// "Text"; MessageTextStopPressed puts "Text" in the middle instead.
        /// </summary>
        public static string MessageCalibrationCheckReferencePositionText
        {
            get
            {
                return "MessageCalibrationCheckReferencePositionText";
            }
        }
        #endregion

        #region MessageCheckReferencePoint...
        /// <summary>
        /// Returns "MessageCheckReferencePoint"; MessageReferencePointOutOfTolerance and
        /// MessageReferencePointNotDefined are separate keys that do not begin with "MessageCheck".
        /// </summary>
        public static string MessageCheckReferencePoint
        {
            get
            {
                return "MessageCheckReferencePoint";
            }
        }

        #endregion

        #region MessageConfirmAbortActivity

        /// <summary>
        /// Returns "MessageConfirmAbortActivity".
        /// </summary>
        public static string MessageConfirmAbortActivity
        {
            get
            {
                return "MessageConfirmAbortActivity";
            }
        }

        #endregion

        #region MessageCopyBackup...

        /// <summary>
        /// Returns "MessageConnectUsbDeviceForCopyBackup"; MessageInsertUsbDeviceForCopyingBackup,
        /// in a later region, uses "Copying", so the two keys differ in more than their first word.
        /// </summary>
        public static string MessageConnectUsbDeviceForCopyBackup
        {
            get
            {
                return "MessageConnectUsbDeviceForCopyBackup";
            }
        }

        /// <summary>
        /// Returns "MessageCopyBackupFailed", first of a Failed/Finished/InProgress trio for
        /// CopyBackup; the MakeBackup and CreateDiagnostics groups follow the same three-suffix
        /// pattern.
        /// </summary>
        public static string MessageCopyBackupFailed
        {
            get
            {
                return "MessageCopyBackupFailed";
            }
        }

        /// <summary>
        /// Returns "MessageCopyBackupFinished".
        /// </summary>
        public static string MessageCopyBackupFinished
        {
            get
            {
                return "MessageCopyBackupFinished";
            }
        }

        /// <summary>
        /// Returns "MessageCopyBackupInProgress".
        /// </summary>
        public static string MessageCopyBackupInProgress
        {
            get
            {
                return "MessageCopyBackupInProgress";
            }
        }

        #endregion

        #region MessageCopyModuleFailed...

        /// <summary>
        /// Returns "MessageCopyModuleFailed", which shares its ending with
        /// MessageCreateModuleFailed and MessageDeleteModuleFailed in the next two regions.
        /// </summary>
        public static string MessageCopyModuleFailed
        {
            get
            {
                return "MessageCopyModuleFailed";
            }
        }

        #endregion

        #region MessageCreateModuleFailed...

        /// <summary>
        /// Returns "MessageCreateModuleFailed".
        /// </summary>
        public static string MessageCreateModuleFailed
        {
            get
            {
                return "MessageCreateModuleFailed";
            }
        }

        #endregion

        #region MessageDeleteModuleFailed...

        /// <summary>
        /// Returns "MessageDeleteModuleFailed"; MessageDeleteModule, without "Failed", is declared
        /// much later as a separate key.
        /// </summary>
        public static string MessageDeleteModuleFailed
        {
            get
            {
                return "MessageDeleteModuleFailed";
            }
        }

        #endregion

        #region MessageExecuteChangeTool...

        /// <summary>
        /// Returns "MessageExecuteChangeTool"; MessageChangeToolFailed and
        /// ActivityMessage_ChangeTool are separate keys.
        /// </summary>
        public static string MessageExecuteChangeTool
        {
            get
            {
                return "MessageExecuteChangeTool";
            }
        }

        #endregion

        #region MessageFormatOfNameInvalid...

        /// <summary>
        /// Returns "MessageFormatOfNameInvalid".
        /// </summary>
        public static string MessageFormatOfNameInvalid
        {
            get
            {
                return "MessageFormatOfNameInvalid";
            }
        }

        #endregion

        #region MessageInsertUsbDevice...

        /// <summary>
        /// Returns "MessageInsertUsbDeviceForCopyingBackup".
        /// </summary>
        public static string MessageInsertUsbDeviceForCopyingBackup
        {
            get
            {
                return "MessageInsertUsbDeviceForCopyingBackup";
            }
        }

        #endregion

        #region MessageMakeBackup...

        /// <summary>
        /// Returns "MessageMakeBackupFailed", first of the MakeBackup Failed/Finished/InProgress
        /// trio.
        /// </summary>
        public static string MessageMakeBackupFailed
        {
            get
            {
                return "MessageMakeBackupFailed";
            }
        }

        /// <summary>
        /// Returns "MessageMakeBackupFinished".
        /// </summary>
        public static string MessageMakeBackupFinished
        {
            get
            {
                return "MessageMakeBackupFinished";
            }
        }

        /// <summary>
        /// Returns "MessageMakeBackupInProgress".
        /// </summary>
        public static string MessageMakeBackupInProgress
        {
            get
            {
                return "MessageMakeBackupInProgress";
            }
        }

        #endregion

        #region MessageMoveRobotArmFailed...

        /// <summary>
        /// Returns "MessageMoveRobotArmFailed".
        /// </summary>
        public static string MessageMoveRobotArmFailed
        {
            get
            {
                return "MessageMoveRobotArmFailed";
            }
        }

        #endregion

        #region MessageNo...

        /// <summary>
        /// Returns "MessageNoBackupArchives"; every key in this region starts with "MessageNo", and
        /// MessageNotImplemented also matches that prefix because its "Not" begins with "No".
        /// </summary>
        public static string MessageNoBackupArchives
        {
            get
            {
                return "MessageNoBackupArchives";
            }
        }

        /// <summary>
        /// Returns "MessageNoRobotArm"; MessageNoRobotArmForInstallation begins with this same text
        /// but is a separate key.
        /// </summary>
        public static string MessageNoRobotArm
        {
            get
            {
                return "MessageNoRobotArm";
            }
        }

        /// <summary>
        /// Returns "MessageNoTargetDetected".
        /// </summary>
        public static string MessageNoTargetDetected
        {
            get
            {
                return "MessageNoTargetDetected";
            }
        }

        /// <summary>
        /// Returns "MessageNotImplemented", which is unrelated to Scheduler_TypeNotImplemented even
        /// though both contain "NotImplemented".
        /// </summary>
        public static string MessageNotImplemented
        {
            get
            {
                return "MessageNotImplemented";
            }
        }

        /// <summary>
        /// Returns "MessageNoTool". Several longer keys start with this text, including
        /// MessageNoToolAvailableForCheckTeaching, MessageNoToolForCheckingToolCalibration and
        /// MessageNoToolForInstallation, so only exact comparison tells them apart.
        /// </summary>
        public static string MessageNoTool
        {
            get
            {
                return "MessageNoTool";
            }
        }

        /// <summary>
        /// Returns "MessageNoToolAvailableForCheckTeaching".
        /// </summary>
        public static string MessageNoToolAvailableForCheckTeaching
        {
            get
            {
                return "MessageNoToolAvailableForCheckTeaching";
            }
        }

        /// <summary>
        /// Returns "MessageNoToolForCheckingToolCalibration".
        /// </summary>
        public static string MessageNoToolForCheckingToolCalibration
        {
            get
            {
                return "MessageNoToolForCheckingToolCalibration";
            }
        }

        /// <summary>
        /// Returns "MessageNoUserBackupAvailable"; MessageNoBackupArchives is a separate key.
        /// </summary>
        public static string MessageNoUserBackupAvailable
        {
            get
            {
                return "MessageNoUserBackupAvailable";
            }
        }

        #endregion

        #region MessagePalResourcesNotAvailable...

        /// <summary>
        /// Returns "MessagePalResourcesNotAvailable".
        /// </summary>
        public static string MessagePalResourcesNotAvailable
        {
            get
            {
                return "MessagePalResourcesNotAvailable";
            }
        }

        #endregion

        #region MessageParkstationNeededForCalibration...

        /// <summary>
        /// Returns "MessageParkstationNeededForCalibration";
        /// MessageParkstationNeededForInstallation differs only in its final word.
        /// </summary>
        public static string MessageParkstationNeededForCalibration
        {
            get
            {
                return "MessageParkstationNeededForCalibration";
            }
        }

        #endregion

        #region MessagePreparingRestoreBackup...

        /// <summary>
        /// Returns "MessagePreparingRestoreBackupFinished". Its Failed counterpart, declared in a
        /// later region, is spelled "MessagPreparingRestoreBackupFailed", so it does not share this
        /// key's full "MessagePreparing" prefix.
        /// </summary>
        public static string MessagePreparingRestoreBackupFinished
        {
            get
            {
                return "MessagePreparingRestoreBackupFinished";
            }
        }

        /// <summary>
        /// Returns "MessagePreparingRestoreBackupInProgress".
        /// </summary>
        public static string MessagePreparingRestoreBackupInProgress
        {
            get
            {
                return "MessagePreparingRestoreBackupInProgress";
            }
        }

        #endregion

        #region MessageRemoveChildFailed...

        /// <summary>
        /// Returns "MessageRemoveChildFailed".
        /// </summary>
        public static string MessageRemoveChildFailed
        {
            get
            {
                return "MessageRemoveChildFailed";
            }
        }

        #endregion

        #region MessageRemoveUsbDevice...

        /// <summary>
        /// Returns "MessageRemoveUsbAfterCopyBackup"; MessageRemoveUsbDevice, in the same region,
        /// is shorter and distinct.
        /// </summary>
        public static string MessageRemoveUsbAfterCopyBackup
        {
            get
            {
                return "MessageRemoveUsbAfterCopyBackup";
            }
        }

        /// <summary>
        /// Returns "MessageRemoveUsbDevice"; MessageRemoveUsbDevicetoChangeAccessLevel begins with
        /// this text but is a different key.
        /// </summary>
        public static string MessageRemoveUsbDevice
        {
            get
            {
                return "MessageRemoveUsbDevice";
            }
        }

        #endregion

        #region MessageRemoveUsbDeviceToChangeAccessLevel..

        /// <summary>
        /// Returns "MessageRemoveUsbDevicetoChangeAccessLevel" with a lowercase "to", matching the
        /// property name exactly; the region label's capitalised spelling plays no part in the
        /// value.
        /// </summary>
        public static string MessageRemoveUsbDevicetoChangeAccessLevel
        {
            get
            {
                return "MessageRemoveUsbDevicetoChangeAccessLevel";
            }
        }

        #endregion

        #region MessageResourceAccessFailed..

        /// <summary>
        /// Returns "MessageResourceAccessFailed".
        /// </summary>
        public static string MessageResourceAccessFailed
        {
            get
            {
                return "MessageResourceAccessFailed";
            }
        }

        #endregion

        #region MessageRestartForRestore...

        /// <summary>
        /// Returns "MessageRestartForRestore", one of four MessageRestart keys, with
        /// NetworkSubsystem, Robot and AfterChangeSettings as the other endings.
        /// </summary>
        public static string MessageRestartForRestore
        {
            get
            {
                return "MessageRestartForRestore";
            }
        }

        #endregion

        #region MessageRestartNetworkSubsystem...

        /// <summary>
        /// Returns "MessageRestartNetworkSubsystem".
        /// </summary>
        public static string MessageRestartNetworkSubsystem
        {
            get
            {
                return "MessageRestartNetworkSubsystem";
            }
        }

        #endregion

        #region MessageRestartRobot...

        /// <summary>
        /// Returns "MessageRestartRobot".
        /// </summary>
        public static string MessageRestartRobot
        {
            get
            {
                return "MessageRestartRobot";
            }
        }

        #endregion

        #region MessageRestoreBackupFailed...

        /// <summary>
        /// Returns "MessageRestoreBackupFailed"; MessageRestoreBackupIncompatible appears in a
        /// later region.
        /// </summary>
        public static string MessageRestoreBackupFailed
        {
            get
            {
                return "MessageRestoreBackupFailed";
            }
        }

        #endregion

        #region MessageRobotBusy...

        /// <summary>
        /// Returns "MessageRobotBusy".
        /// </summary>
        public static string MessageRobotBusy
        {
            get
            {
                return "MessageRobotBusy";
            }
        }

        #endregion

        #region MessageSaveFailed...

        /// <summary>
        /// Returns "MessageSaveFailed".
        /// </summary>
        public static string MessageSaveFailed
        {
            get
            {
                return "MessageSaveFailed";
            }
        }

        #endregion

        #region MessageSessionTimeout..

        /// <summary>
        /// Returns "MessageSessionTimeout".
        /// </summary>
        public static string MessageSessionTimeout
        {
            get
            {
                return "MessageSessionTimeout";
            }
        }

        #endregion

        #region MessageStartEditingPosition..

        /// <summary>
        /// Returns "MessageStartEditingPositionFailed".
        /// </summary>
        public static string MessageStartEditingPositionFailed
        {
            get
            {
                return "MessageStartEditingPositionFailed";
            }
        }

        #endregion

        #region MessageStartTeachingFailed...

        /// <summary>
        /// Returns "MessageStartTeachingFailed"; MessageTeachingFailed, without "Start", is a
        /// separate key in the MessageTeaching region.
        /// </summary>
        public static string MessageStartTeachingFailed
        {
            get
            {
                return "MessageStartTeachingFailed";
            }
        }

        #endregion

        #region MessageStopActivityPressed...

        /// <summary>
        /// Returns "MessageStopActivityPressed", distinct from MessageTextStopPressed in a later
        /// region.
        /// </summary>
        public static string MessageStopActivityPressed
        {
            get
            {
                return "MessageStopActivityPressed";
            }
        }

        #endregion

        #region MessageSystemSettings..

        /// <summary>
        /// Returns "MessageSystemSettingsNotEditable".
        /// </summary>
        public static string MessageSystemSettingsNotEditable
        {
            get
            {
                return "MessageSystemSettingsNotEditable";
            }
        }

        #endregion

        #region MessageTeaching...

        /// <summary>
        /// Returns "MessageTeachingCheckPosition", first of four MessageTeaching keys grouped here;
        /// MessageTeachingWrongParkslot and MessageTeachingParkslotToolNotFound are declared
        /// elsewhere.
        /// </summary>
        public static string MessageTeachingCheckPosition
        {
            get
            {
                return "MessageTeachingCheckPosition";
            }
        }

        /// <summary>
        /// Returns "MessageTeachingFailed".
        /// </summary>
        public static string MessageTeachingFailed
        {
            get
            {
                return "MessageTeachingFailed";
            }
        }

        /// <summary>
        /// Returns "MessageTeachingRobotArmMoveAutomatic".
        /// </summary>
        public static string MessageTeachingRobotArmMoveAutomatic
        {
            get
            {
                return "MessageTeachingRobotArmMoveAutomatic";
            }
        }

        /// <summary>
        /// Returns "MessageTeachingSearchImpact".
        /// </summary>
        public static string MessageTeachingSearchImpact
        {
            get
            {
                return "MessageTeachingSearchImpact";
            }
        }

        #endregion

        #region MessageTeachPoint...

        /// <summary>
        /// Returns "MessageTeachPointCorrect"; the next key, MessageTeachPointsInvalid, has
        /// "Points" in the plural, so the two share only "MessageTeachPoint".
        /// </summary>
        public static string MessageTeachPointCorrect
        {
            get
            {
                return "MessageTeachPointCorrect";
            }
        }

        /// <summary>
        /// Returns "MessageTeachPointsInvalid".
        /// </summary>
        public static string MessageTeachPointsInvalid
        {
            get
            {
                return "MessageTeachPointsInvalid";
            }
        }

        #endregion

        #region MessageTextStopPressed..

        /// <summary>
        /// Returns "MessageTextStopPressed".
        /// </summary>
        public static string MessageTextStopPressed
        {
            get
            {
                return "MessageTextStopPressed";
            }
        }

        #endregion

        #region MessageUnassign...

        /// <summary>
        /// Returns "MessageUnassignActiveChild".
        /// </summary>
        public static string MessageUnassignActiveChild
        {
            get
            {
                return "MessageUnassignActiveChild";
            }
        }

        /// <summary>
        /// Returns "MessageUnassignChildFailed".
        /// </summary>
        public static string MessageUnassignChildFailed
        {
            get
            {
                return "MessageUnassignChildFailed";
            }
        }

        #endregion

        #region MessageUnknownRobotStatus...

        /// <summary>
        /// Returns "MessageUnknownRobotStatus".
        /// </summary>
        public static string MessageUnknownRobotStatus
        {
            get
            {
                return "MessageUnknownRobotStatus";
            }
        }

        #endregion

        #region MessagePreparingRestoreBackupFailed...

        /// <summary>
        /// Returns "MessagPreparingRestoreBackupFailed", matching the property name character for
        /// character; a caller that builds the key from the region label's spelling would get a
        /// string this class never returns.
        /// </summary>
        public static string MessagPreparingRestoreBackupFailed
        {
            get
            {
                return "MessagPreparingRestoreBackupFailed";
            }
        }

        #endregion

        #region MoveDrawer...

        /// <summary>
        /// Returns "MoveDrawer_NoStack"; the MoveDrawer_ family continues outside this region with
        /// DrawerNotDetected and CloseFailed.
        /// </summary>
        public static string MoveDrawer_NoStack
        {
            get
            {
                return "MoveDrawer_NoStack";
            }
        }

        /// <summary>
        /// Returns "MoveDrawer_OtherDrawerOpen", distinct from General_Teaching_DrawerNotOpen.
        /// </summary>
        public static string MoveDrawer_OtherDrawerOpen
        {
            get
            {
                return "MoveDrawer_OtherDrawerOpen";
            }
        }

        /// <summary>
        /// Returns "MoveDrawer_UndefinedState".
        /// </summary>
        public static string MoveDrawer_UndefinedState
        {
            get
            {
                return "MoveDrawer_UndefinedState";
            }
        }

        /// <summary>
        /// Returns "MoveDrawer_WrongStateAtEnd".
        /// </summary>
        public static string MoveDrawer_WrongStateAtEnd
        {
            get
            {
                return "MoveDrawer_WrongStateAtEnd";
            }
        }

        #endregion

        #region MoveFiber...

        /// <summary>
        /// Returns "MoveFiber_WrongTool".
        /// </summary>
        public static string MoveFiber_WrongTool
        {
            get
            {
                return "MoveFiber_WrongTool";
            }
        }

        #endregion

        #region MoveToHome...

        /// <summary>
        /// Returns "MoveToHome"; TransportVialHome and Cleanup_TransportVialHome are unrelated keys
        /// that also end in "Home".
        /// </summary>
        public static string MoveToHome
        {
            get
            {
                return "MoveToHome";
            }
        }

        #endregion

        #region MoveToObject...

        /// <summary>
        /// Returns "MoveToIntStd". This region mixes the MoveToObject_ family with three plain
        /// MoveTo keys (IntStd, Sample, Solvent).
        /// </summary>
        public static string MoveToIntStd
        {
            get
            {
                return "MoveToIntStd";
            }
        }

        /// <summary>
        /// Returns "MoveToObject_FiberExposed".
        /// </summary>
        public static string MoveToObject_FiberExposed
        {
            get
            {
                return "MoveToObject_FiberExposed";
            }
        }

        /// <summary>
        /// Returns "MoveToObject_InvalidTarget"; the next key inserts "Object" before "Target", and
        /// the two remain separate strings.
        /// </summary>
        public static string MoveToObject_InvalidTarget
        {
            get
            {
                return "MoveToObject_InvalidTarget";
            }
        }

        /// <summary>
        /// Returns "MoveToObject_InvalidObjectTarget", which parallels
        /// TransportVial_InvalidObjectTarget later on but carries a different prefix.
        /// </summary>
        public static string MoveToObject_InvalidObjectTarget
        {
            get
            {
                return "MoveToObject_InvalidObjectTarget"; 
            }
        }

        /// <summary>
        /// Returns "MoveToObject_ObjectNotFound"; the next key adds "Volatile" after the
        /// underscore.
        /// </summary>
        public static string MoveToObject_ObjectNotFound
        {
            get
            {
                return "MoveToObject_ObjectNotFound";
            }
        }

        /// <summary>
        /// Returns "MoveToObject_VolatileObjectNotFound".
        /// </summary>
        public static string MoveToObject_VolatileObjectNotFound
        {
            get
            {
                return "MoveToObject_VolatileObjectNotFound";
            }
        }

        /// <summary>
        /// Returns "MoveToSample".
        /// </summary>
        public static string MoveToSample
        {
            get
            {
                return "MoveToSample";
            }
        }

        /// <summary>
        /// Returns "MoveToSolvent".
        /// </summary>
        public static string MoveToSolvent
        {
            get
            {
                return "MoveToSolvent";
            }
        }

        #endregion

        /// <summary>
        /// Returns "None", a real four-character key outside any region; callers receive a
        /// non-null, non-empty string, so an emptiness check will not treat it as missing.
        /// </summary>
        public static string None
        {
            get
            {
                return "None";
            }
        }

        #region ParkToolUtility...

        /// <summary>
        /// Returns "ParkToolUtility_NoChangeStation"; other ParkToolUtility_ keys (NoToolAttached,
        /// ToolNotMounted) are declared in separate regions with the same label.
        /// </summary>
        public static string ParkToolUtility_NoChangeStation
        {
            get
            {
                return "ParkToolUtility_NoChangeStation";
            }
        }

        #endregion

        #region ParkTool_...

        /// <summary>
        /// Returns "ParkTool_SlotOccupied", one of the ParkTool_ keys spread across this class,
        /// together with NoFreeParkslot, NoImpactFound, ParkingFailed, PlungerCheckFailed,
        /// NoSlotFound, ToolTooLongForFiberProtection and WrongHead.
        /// </summary>
        public static string ParkTool_SlotOccupied
        {
            get
            {
                return "ParkTool_SlotOccupied";
            }
        }

        #endregion

        #region PauseAgitator...

        /// <summary>
        /// Returns "PauseAgitator_UndefinedTarget". The "_UndefinedTarget" suffix recurs for
        /// PenetrateObject_, ReadBarcode_, ResumeAgitator_, SetAgitator_ and VortexVial_.
        /// </summary>
        public static string PauseAgitator_UndefinedTarget
        {
            get
            {
                return "PauseAgitator_UndefinedTarget";
            }
        }

        #endregion

        #region PenetrateObject_...

        /// <summary>
        /// Returns "PenetrateObject_FiberExposed", first of the PenetrateObject_ keys gathered
        /// here; later regions add MaxToolPenetrationDepth, InvalidTarget, NoCocInjector, NoCocTool
        /// and NoArrowInjector.
        /// </summary>
        public static string PenetrateObject_FiberExposed
        {
            get
            {
                return "PenetrateObject_FiberExposed";
            }
        }

        /// <summary>
        /// Returns "PenetrateObject_MaxPenetrationDepth"; PenetrateObject_MaxToolPenetrationDepth,
        /// declared later, inserts "Tool" and is a separate key.
        /// </summary>
        public static string PenetrateObject_MaxPenetrationDepth
        {
            get
            {
                return "PenetrateObject_MaxPenetrationDepth";
            }
        }

        /// <summary>
        /// Returns "PenetrateObject_UndefinedTarget", distinct from PenetrateObject_InvalidTarget.
        /// </summary>
        public static string PenetrateObject_UndefinedTarget
        {
            get
            {
                return "PenetrateObject_UndefinedTarget";
            }
        }

        /// <summary>
        /// Returns "PenetrateObject_WrongTool".
        /// </summary>
        public static string PenetrateObject_WrongTool
        {
            get
            {
                return "PenetrateObject_WrongTool";
            }
        }

        #endregion

        #region PenetrateWithBottomSense...

        /// <summary>
        /// Returns "PenetrateWithBottomSense_MaxHeightFromBottom"; the PenetrateWithBottomSense_
        /// family also includes NeedleTooShort, NotSupported, NoImpact and NotSupportedByTarget in
        /// later regions.
        /// </summary>
        public static string PenetrateWithBottomSense_MaxHeightFromBottom
        {
            get
            {
                return "PenetrateWithBottomSense_MaxHeightFromBottom";
            }
        }

        /// <summary>
        /// Returns "PenetrateWithBottomSense_WrongTool".
        /// </summary>
        public static string PenetrateWithBottomSense_WrongTool
        {
            get
            {
                return "PenetrateWithBottomSense_WrongTool";
            }
        }

        #endregion

        #region PickToolAdapter...

        /// <summary>
        /// Returns "PickToolAdapter_ToolOccupied", whose prefix differs from both PickTool_ and
        /// PickToolUtility_.
        /// </summary>
        public static string PickToolAdapter_ToolOccupied
        {
            get
            {
                return "PickToolAdapter_ToolOccupied";
            }
        }

        #endregion

        #region PickTool...

        /// <summary>
        /// Returns "PickTool_NoToolAvailable".
        /// </summary>
        public static string PickTool_NoToolAvailable
        {
            get
            {
                return "PickTool_NoToolAvailable";
            }
        }
        #endregion

        #region PostWash
        /// <summary>
        /// Returns "PostWash"; PostWashStart begins with this text, and PostWash1 differs by a
        /// trailing digit, so all three are distinct keys.
        /// </summary>
        public static string PostWash
        {
            get
            {
                return "PostWash";
            }
        }
        #endregion
        #region PostWashStart
        /// <summary>
        /// Returns "PostWashStart".
        /// </summary>
        public static string PostWashStart
        {
            get
            {
                return "PostWashStart";
            }
        }
        #endregion
        #region PreWash
        /// <summary>
        /// Returns "PreWash"; as with PostWash, PreWashStart and PreWash1 are separate keys.
        /// </summary>
        public static string PreWash
        {
            get
            {
                return "PreWash";
            }
        }
        #endregion
        #region PreWashStart
        /// <summary>
        /// Returns "PreWashStart".
        /// </summary>
        public static string PreWashStart
        {
            get
            {
                return "PreWashStart";
            }
        }
        #endregion

        #region ReadBarcode_...

        /// <summary>
        /// Returns "ReadBarcode"; ReadBarcodeError carries no underscore, while the ReadBarcode_
        /// keys do, so "ReadBarcode" is the shared leading text of all of them.
        /// </summary>
        public static string ReadBarcode
        {
            get
            {
                return "ReadBarcode";
            }
        }

        /// <summary>
        /// Returns "ReadBarcode_UndefinedTarget".
        /// </summary>
        public static string ReadBarcode_UndefinedTarget
        {
            get
            {
                return "ReadBarcode_UndefinedTarget";
            }
        }

        #endregion

        #region ReleasePressure_...

        /// <summary>
        /// Returns "ReleasePressure", with the underscore-suffixed variants grouped below it.
        /// </summary>
        public static string ReleasePressure
        {
            get
            {
                return "ReleasePressure";
            }
        }

        /// <summary>
        /// Returns "ReleasePressure_NoAdapter", paralleling PurgeVial_NoAdapter.
        /// </summary>
        public static string ReleasePressure_NoAdapter
        {
            get
            {
                return "ReleasePressure_NoAdapter";
            }
        }

        /// <summary>
        /// Returns "ReleasePressure_WrongTool".
        /// </summary>
        public static string ReleasePressure_WrongTool
        {
            get
            {
                return "ReleasePressure_WrongTool";
            }
        }

        #endregion

        #region ResetRobotArm_...

        /// <summary>
        /// Returns "ResetRobotArm_TransportVialNotAvailable"; this region also contains
        /// NoWasteVial, which has no prefix.
        /// </summary>
        public static string ResetRobotArm_TransportVialNotAvailable
        {
            get
            {
                return "ResetRobotArm_TransportVialNotAvailable";
            }
        }

        /// <summary>
        /// Returns "NoWasteVial", distinct from DisposeVial_NoWasteContainer.
        /// </summary>
        public static string NoWasteVial
        {
            get
            {
                return "NoWasteVial";
            }
        }

        #endregion

        #region ResetToDefaultsSucceeded

        /// <summary>
        /// Returns "ResetToDefaultsFailed"; the region label names the Succeeded key declared just
        /// after it.
        /// </summary>
        public static string ResetToDefaultsFailed
        {
            get
            {
                return "ResetToDefaultsFailed";
            }
        }

        /// <summary>
        /// Returns "ResetToDefaultsSucceeded".
        /// </summary>
        public static string ResetToDefaultsSucceeded
        {
            get
            {
                return "ResetToDefaultsSucceeded";
            }
        }

        #endregion

        #region ResumeAgitator...

        /// <summary>
        /// Returns "ResumeAgitator_UndefinedTarget".
        /// </summary>
        public static string ResumeAgitator_UndefinedTarget
        {
            get
            {
                return "ResumeAgitator_UndefinedTarget";
            }
        }

        #endregion

        #region RinseWith...

        /// <summary>
        /// Returns "RinseWithIntStd".
        /// </summary>
        public static string RinseWithIntStd
        {
            get
            {
                return "RinseWithIntStd";
            }
        }

        /// <summary>
        /// Returns "RinseWithSample".
        /// </summary>
        public static string RinseWithSample
        {
            get
            {
                return "RinseWithSample";
            }
        }

        #endregion

        #region Sample...

        /// <summary>
        /// Returns "SampleIncubation".
        /// </summary>
        public static string SampleIncubation
        {
            get
            {
                return "SampleIncubation";
            }
        }

        /// <summary>
        /// Returns "SamplePreFill"; PreFillSyringe_ keys use "PreFill" as a leading word instead,
        /// so none of them begins with this key.
        /// </summary>
        public static string SamplePreFill
        {
            get
            {
                return "SamplePreFill";
            }
        }

        #endregion

        #region Set...

        /// <summary>
        /// Returns "SetAgitator_UndefinedTarget"; SetAgitator, without a suffix, is a separate
        /// member near the end of the class.
        /// </summary>
        public static string SetAgitator_UndefinedTarget
        {
            get
            {
                return "SetAgitator_UndefinedTarget";
            }
        }

        /// <summary>
        /// Returns "SetTemperature_NotReady", first of the SetTemperature_ keys; MinTemperature and
        /// ToolNotMounted are declared in later regions.
        /// </summary>
        public static string SetTemperature_NotReady
        {
            get
            {
                return "SetTemperature_NotReady";
            }
        }

        /// <summary>
        /// Returns "SetTemperature_MaxTemperature", distinct from
        /// SetMaxTemperature_LowerThanActualOrSetpoint, which uses a different prefix.
        /// </summary>
        public static string SetTemperature_MaxTemperature
        {
            get
            {
                return "SetTemperature_MaxTemperature";
            }
        }
        #endregion

        #region Spme...

        /// <summary>
        /// Returns "SpmeAdsorb_WrongTool". The "Spme" prefix is mixed case here, whereas
        /// ToolSPME_NotSupportedOnRobotType spells it in capitals.
        /// </summary>
        public static string SpmeAdsorb_WrongTool
        {
            get
            {
                return "SpmeAdsorb_WrongTool";
            }
        }

        /// <summary>
        /// Returns "SpmeDesorb_WrongTool".
        /// </summary>
        public static string SpmeDesorb_WrongTool
        {
            get
            {
                return "SpmeDesorb_WrongTool";
            }
        }

        /// <summary>
        /// Returns "SpmeInject_WrongTool".
        /// </summary>
        public static string SpmeInject_WrongTool
        {
            get
            {
                return "SpmeInject_WrongTool";
            }
        }

        #endregion

        #region StartPurgeSyringe...

        /// <summary>
        /// Returns "StartPurgeSyringe_WrongTool"; StartPurgeSyringe_IncorrectVoltage appears in a
        /// later region.
        /// </summary>
        public static string StartPurgeSyringe_WrongTool
        {
            get
            {
                return "StartPurgeSyringe_WrongTool";
            }
        }

        #endregion

        #region StopPurgeSyringe...

        /// <summary>
        /// Returns "StopPurgeSyringe_WrongTool".
        /// </summary>
        public static string StopPurgeSyringe_WrongTool
        {
            get
            {
                return "StopPurgeSyringe_WrongTool";
            }
        }

        #endregion

        #region StripVial...

        /// <summary>
        /// Returns "StripVial_NoParent".
        /// </summary>
        public static string StripVial_NoParent
        {
            get
            {
                return "StripVial_NoParent";
            }
        }

        #endregion

        #region Syringe/TogglePurgeSyringe...

        /// <summary>
        /// Returns "SyringePurgeStart"; the word order differs from StartPurgeSyringe_, so neither
        /// key begins with the other.
        /// </summary>
        public static string SyringePurgeStart
        {
            get
            {
                return "SyringePurgeStart";
            }
        }

        /// <summary>
        /// Returns "SyringePurgeStop".
        /// </summary>
        public static string SyringePurgeStop
        {
            get
            {
                return "SyringePurgeStop";
            }
        }

        /// <summary>
        /// Returns "TogglePurgeSyringeUtility_WrongTool".
        /// </summary>
        public static string TogglePurgeSyringeUtility_WrongTool
        {
            get
            {
                return "TogglePurgeSyringeUtility_WrongTool";
            }
        }

        #endregion

        #region TransportTool...

        /// <summary>
        /// Returns "TransportVial"; TransportVialHome and the TransportVial_ keys all begin with
        /// this text.
        /// </summary>
        public static string TransportVial
        {
            get
            {
                return "TransportVial";
            }
        }

        /// <summary>
        /// Returns "TransportVialHome"; the next key adds "_NoHome", and
        /// TransportVialHome_InvalidObject comes later.
        /// </summary>
        public static string TransportVialHome
        {
            get
            {
                return "TransportVialHome";
            }
        }

        /// <summary>
        /// Returns "TransportVialHome_NoHome".
        /// </summary>
        public static string TransportVialHome_NoHome
        {
            get
            {
                return "TransportVialHome_NoHome";
            }
        }

        /// <summary>
        /// Returns "TransportVial_IncompatibleDestination", paralleling
        /// VortexVial_IncompatibleDestination.
        /// </summary>
        public static string TransportVial_IncompatibleDestination
        {
            get
            {
                return "TransportVial_IncompatibleDestination";
            }
        }

        /// <summary>
        /// Returns "TransportVial_InvalidVialTarget"; TransportVial_InvalidObjectTarget and
        /// TransportVial_InvalidSource are separate members declared later.
        /// </summary>
        public static string TransportVial_InvalidVialTarget
        {
            get
            {
                return "TransportVial_InvalidVialTarget";
            }
        }

        #endregion

        #region ValidateTemperatureController_...

        /// <summary>
        /// Returns "ValidateTemperatureControl_NotRunning"; the region label ends in "Controller_",
        /// but only the property name and this literal carry the key.
        /// </summary>
        public static string ValidateTemperatureControl_NotRunning
        {
            get
            {
                return "ValidateTemperatureControl_NotRunning";
            }
        }

        #endregion

        #region VialNotFound...

        /// <summary>
        /// Returns "VialNotFound", distinct from MoveToObject_ObjectNotFound and FindTool_NotFound.
        /// </summary>
        public static string VialNotFound
        {
            get
            {
                return "VialNotFound";
            }
        }

        #endregion

        #region VortexVial...

        /// <summary>
        /// Returns "VortexVial_IncompatibleDestination"; the plain VortexVial key sits in the
        /// Viewtypes region, and VortexVial_SourceMustBeVial comes later.
        /// </summary>
        public static string VortexVial_IncompatibleDestination
        {
            get
            {
                return "VortexVial_IncompatibleDestination";
            }
        }

        /// <summary>
        /// Returns "VortexVial_UndefinedTarget".
        /// </summary>
        public static string VortexVial_UndefinedTarget
        {
            get
            {
                return "VortexVial_UndefinedTarget";
            }
        }

        #endregion

        #region WaitDelayBetweenInj...

        /// <summary>
        /// Returns "WaitDelayBetweenInj", with the abbreviation kept exactly as written.
        /// </summary>
        public static string WaitDelayBetweenInj
        {
            get
            {
                return "WaitDelayBetweenInj";
            }
        }

        #endregion

        #region WaitEnrichment...

        /// <summary>
        /// Returns "WaitEnrichmentDelay".
        /// </summary>
        public static string WaitEnrichmentDelay
        {
            get
            {
                return "WaitEnrichmentDelay";
            }
        }

        #endregion

        #region WaitForSync...

        /// <summary>
        /// Returns "WaitForSync"; ConditionFiberWaitForSync ends with this text but is a separate
        /// key.
        /// </summary>
        public static string WaitForSync
        {
            get
            {
                return "WaitForSync";
            }
        }

        #endregion

        #region WaitForTimer...

        /// <summary>
        /// Returns "WaitForTimer_State".
        /// </summary>
        public static string WaitForTimer_State
        {
            get
            {
                return "WaitForTimer_State";
            }
        }

        /// <summary>
        /// Returns "WaitForTimer_TimedOut".
        /// </summary>
        public static string WaitForTimer_TimedOut
        {
            get
            {
                return "WaitForTimer_TimedOut";
            }
        }

        #endregion

        #region Wash

        /// <summary>
        /// Returns "Wash"; Wash1 and WashFiber both begin with this text, and exact comparison
        /// keeps them apart.
        /// </summary>
        public static string Wash
        {
            get
            {
                return "Wash";
            }
        }

        #endregion

        #region Viewtypes

        /// <summary>
        /// Returns "DispenseSample", kept apart from AspirateSample in its own region.
        /// </summary>
        public static string DispenseSample
        {
            get
            {
                return "DispenseSample";
            }
        }

        /// <summary>
        /// Returns "VortexVial"; every VortexVial_ key begins with this text followed by an
        /// underscore.
        /// </summary>
        public static string VortexVial
        {
            get
            {
                return "VortexVial";
            }
        }

        #endregion

        #region Scheduler...

        /// <summary>
        /// Returns "Scheduler_DoFakeInjection". Keys in the Scheduler_FakeInjection_ family use a
        /// different second segment, so this one does not share their prefix.
        /// </summary>
        public static string Scheduler_DoFakeInjection
        {
            get
            {
                return "Scheduler_DoFakeInjection";
            }
        }

        /// <summary>
        /// Returns "Scheduler_FakeInjectionFailed", which has no underscore after "FakeInjection"
        /// and so does not share the "Scheduler_FakeInjection_" prefix.
        /// </summary>
        public static string Scheduler_FakeInjectionFailed
        {
            get
            {
                return "Scheduler_FakeInjectionFailed";
            }
        }

        /// <summary>
        /// Returns "Scheduler_TypeNotImplemented".
        /// </summary>
        public static string Scheduler_TypeNotImplemented
        {
            get
            {
                return "Scheduler_TypeNotImplemented";
            }
        }

        #endregion

        #region Scheduler_FakeInjection...

        /// <summary>
        /// Returns "Scheduler_FakeInjection_MissingSetSignalActivity", first of the three-part keys
        /// under "Scheduler_FakeInjection_"; WaitForCds, WaitForChromatograph,
        /// WaitFakeInjectionDelay and AnnounceFakeInjection follow in later regions.
        /// </summary>
        public static string Scheduler_FakeInjection_MissingSetSignalActivity
        {
            get
            {
                return "Scheduler_FakeInjection_MissingSetSignalActivity";
            }
        }

        /// <summary>
        /// Returns "Scheduler_FakeInjection_NoRoleName".
        /// </summary>
        public static string Scheduler_FakeInjection_NoRoleName
        {
            get
            {
                return "Scheduler_FakeInjection_NoRoleName";
            }
        }

        /// <summary>
        /// Returns "Scheduler_FakeInjection_NoSignalDefined", distinct from
        /// SetSignal_NoDestination.
        /// </summary>
        public static string Scheduler_FakeInjection_NoSignalDefined
        {
            get
            {
                return "Scheduler_FakeInjection_NoSignalDefined";
            }
        }

        #endregion

        #region ActivityMessage_

        /// <summary>
        /// Returns "ActivityMessage_Beep", first of a large ActivityMessage_ group; more
        /// ActivityMessage_ keys are declared in many regions further down.
        /// </summary>
        public static string ActivityMessage_Beep
        {
            get
            {
                return "ActivityMessage_Beep";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_ChangeTool".
        /// </summary>
        public static string ActivityMessage_ChangeTool
        {
            get
            {
                return "ActivityMessage_ChangeTool";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_CheckPenetrationPosition"; the CheckPenetrationPositionUtility_
        /// key later is a different prefix.
        /// </summary>
        public static string ActivityMessage_CheckPenetrationPosition
        {
            get
            {
                return "ActivityMessage_CheckPenetrationPosition";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_CheckPosition"; the longer CheckPenetrationPosition,
        /// CheckReferencePosition and CheckSlotPosition keys do not begin with this text after the
        /// underscore, so they never overlap as prefixes.
        /// </summary>
        public static string ActivityMessage_CheckPosition
        {
            get
            {
                return "ActivityMessage_CheckPosition";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_CheckReferencePosition".
        /// </summary>
        public static string ActivityMessage_CheckReferencePosition
        {
            get
            {
                return "ActivityMessage_CheckReferencePosition";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_EnableParkStations".
        /// </summary>
        public static string ActivityMessage_EnableParkStations
        {
            get
            {
                return "ActivityMessage_EnableParkStations";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_HomeAgitators", one of the ActivityMessage_Home keys together
        /// with OcInjectors, VortexMixers, ValveDrive, SPEStations and Steppers.
        /// </summary>
        public static string ActivityMessage_HomeAgitators
        {
            get
            {
                return "ActivityMessage_HomeAgitators";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_HomeOcInjectors".
        /// </summary>
        public static string ActivityMessage_HomeOcInjectors
        {
            get
            {
                return "ActivityMessage_HomeOcInjectors";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_HomeVortexMixers".
        /// </summary>
        public static string ActivityMessage_HomeVortexMixers
        {
            get
            {
                return "ActivityMessage_HomeVortexMixers";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_HomeValveDrive", unrelated to ValveDrive_DriveNotCalibrated
        /// beyond the shared words.
        /// </summary>
        public static string ActivityMessage_HomeValveDrive
        {
            get
            {
                return "ActivityMessage_HomeValveDrive";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_PurgeSyringeOff"; the On variant follows.
        /// </summary>
        public static string ActivityMessage_PurgeSyringeOff
        {
            get
            {
                return "ActivityMessage_PurgeSyringeOff";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_PurgeSyringeOn".
        /// </summary>
        public static string ActivityMessage_PurgeSyringeOn
        {
            get
            {
                return "ActivityMessage_PurgeSyringeOn";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_ScanBarcode".
        /// </summary>
        public static string ActivityMessage_ScanBarcode
        {
            get
            {
                return "ActivityMessage_ScanBarcode";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_SetSignal".
        /// </summary>
        public static string ActivityMessage_SetSignal
        {
            get
            {
                return "ActivityMessage_SetSignal";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_StandbyTemperature"; StandbyTemperatureIsSwitchedOff, near the
        /// end, has no prefix.
        /// </summary>
        public static string ActivityMessage_StandbyTemperature
        {
            get
            {
                return "ActivityMessage_StandbyTemperature";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_StartTemperatureControl".
        /// </summary>
        public static string ActivityMessage_StartTemperatureControl
        {
            get
            {
                return "ActivityMessage_StartTemperatureControl";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_TargetClose", one of the ActivityMessage_Target keys; Disable,
        /// Enable, Home and Stop are added in later regions.
        /// </summary>
        public static string ActivityMessage_TargetClose
        {
            get
            {
                return "ActivityMessage_TargetClose";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_TargetOff".
        /// </summary>
        public static string ActivityMessage_TargetOff
        {
            get
            {
                return "ActivityMessage_TargetOff";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_TargetOn"; it is not a prefix of TargetOff because they differ
        /// in the third letter after "Target".
        /// </summary>
        public static string ActivityMessage_TargetOn
        {
            get
            {
                return "ActivityMessage_TargetOn";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_TargetOpen".
        /// </summary>
        public static string ActivityMessage_TargetOpen
        {
            get
            {
                return "ActivityMessage_TargetOpen";
            }
        }

        #endregion

        #region ChangeTool_

        /// <summary>
        /// Returns "ChangeTool_Failed", distinct from MessageChangeToolFailed and
        /// MessageDualHeadChangeToolFailed.
        /// </summary>
        public static string ChangeTool_Failed
        {
            get
            {
                return "ChangeTool_Failed";
            }
        }

        #endregion

        #region ActivityMessage_

        /// <summary>
        /// Returns "ActivityMessage_TargetDisable". This region reuses the ActivityMessage_ label
        /// from above; a repeated label groups members without affecting them.
        /// </summary>
        public static string ActivityMessage_TargetDisable
        {
            get
            {
                return "ActivityMessage_TargetDisable";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_TargetEnable".
        /// </summary>
        public static string ActivityMessage_TargetEnable
        {
            get
            {
                return "ActivityMessage_TargetEnable";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_TargetHome".
        /// </summary>
        public static string ActivityMessage_TargetHome
        {
            get
            {
                return "ActivityMessage_TargetHome";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_ParkTool".
        /// </summary>
        public static string ActivityMessage_ParkTool
        {
            get
            {
                return "ActivityMessage_ParkTool";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_PickTool".
        /// </summary>
        public static string ActivityMessage_PickTool
        {
            get
            {
                return "ActivityMessage_PickTool";
            }
        }

        /// <summary>
        /// Returns "ActivityMessage_CheckSlotPosition".
        /// </summary>
        public static string ActivityMessage_CheckSlotPosition
        {
            get
            {
                return "ActivityMessage_CheckSlotPosition";
            }
        }

        #endregion

        #region CheckSlotPositionUtility...

        /// <summary>
        /// Returns "CheckSlotPositionUtility_OutOfRange", distinct from
        /// CheckTeachPosition_OutOfRange.
        /// </summary>
        public static string CheckSlotPositionUtility_OutOfRange
        {
            get
            {
                return "CheckSlotPositionUtility_OutOfRange";
            }
        }

        /// <summary>
        /// Returns "CheckSlotPositionUtility_SlotNotEmpty".
        /// </summary>
        public static string CheckSlotPositionUtility_SlotNotEmpty
        {
            get
            {
                return "CheckSlotPositionUtility_SlotNotEmpty";
            }
        }

        #endregion

        #region SetSignal_...

        /// <summary>
        /// Returns "SetSignal_NoDestination".
        /// </summary>
        public static string SetSignal_NoDestination
        {
            get
            {
                return "SetSignal_NoDestination";
            }
        }

        #endregion

        #region FastInjectSampleGc_...

        /// <summary>
        /// Returns "FastInjectSampleGc_UnsupportedInjector".
        /// </summary>
        public static string FastInjectSampleGc_UnsupportedInjector
        {
            get
            {
                return "FastInjectSampleGc_UnsupportedInjector";
            }
        }

        #endregion

        #region PreFillSyringe_...

        /// <summary>
        /// Returns "PreFillSyringe_ObjectPenetrated".
        /// </summary>
        public static string PreFillSyringe_ObjectPenetrated
        {
            get
            {
                return "PreFillSyringe_ObjectPenetrated";
            }
        }

        /// <summary>
        /// Returns "PreFillSyringe_Overfill".
        /// </summary>
        public static string PreFillSyringe_Overfill
        {
            get
            {
                return "PreFillSyringe_Overfill";
            }
        }

        #endregion

        #region PurgeVial_...

        /// <summary>
        /// Returns "PurgeVial_NoAdapter". The region label names PurgeVial_, but it also holds the
        /// Activity_, MountTool_, ParkTool_, PickTool_ and UnmountTool_ keys that follow.
        /// </summary>
        public static string PurgeVial_NoAdapter
        {
            get
            {
                return "PurgeVial_NoAdapter";
            }
        }

        /// <summary>
        /// Returns "PurgeVial_WrongTool"; PurgeVial, without a suffix, is declared later in its own
        /// region.
        /// </summary>
        public static string PurgeVial_WrongTool
        {
            get
            {
                return "PurgeVial_WrongTool";
            }
        }

        /// <summary>
        /// Returns "Activity_NoImpactFound". The "NoImpactFound" ending recurs under MountTool_,
        /// ParkTool_, PickTool_, UnmountTool_ and Calibration_, each as its own key.
        /// </summary>
        public static string Activity_NoImpactFound
        {
            get
            {
                return "Activity_NoImpactFound";
            }
        }

        /// <summary>
        /// Returns "MountTool_MountingFailed", distinct from MountManualToolUtility_MountingFailed.
        /// </summary>
        public static string MountTool_MountingFailed
        {
            get
            {
                return "MountTool_MountingFailed";
            }
        }

        /// <summary>
        /// Returns "MountTool_NoImpactFound".
        /// </summary>
        public static string MountTool_NoImpactFound
        {
            get
            {
                return "MountTool_NoImpactFound";
            }
        }

        /// <summary>
        /// Returns "ParkTool_NoImpactFound".
        /// </summary>
        public static string ParkTool_NoImpactFound
        {
            get
            {
                return "ParkTool_NoImpactFound";
            }
        }

        /// <summary>
        /// Returns "ParkTool_ParkingFailed", distinct from MessageParkToolFailed.
        /// </summary>
        public static string ParkTool_ParkingFailed
        {
            get
            {
                return "ParkTool_ParkingFailed";
            }
        }

        /// <summary>
        /// Returns "PickTool_NoImpactFound".
        /// </summary>
        public static string PickTool_NoImpactFound
        {
            get
            {
                return "PickTool_NoImpactFound";
            }
        }

        /// <summary>
        /// Returns "PickTool_PickingFailed".
        /// </summary>
        public static string PickTool_PickingFailed
        {
            get
            {
                return "PickTool_PickingFailed";
            }
        }

        /// <summary>
        /// Returns "UnmountTool_NoImpactFound".
        /// </summary>
        public static string UnmountTool_NoImpactFound
        {
            get
            {
                return "UnmountTool_NoImpactFound";
            }
        }

        /// <summary>
        /// Returns "UnmountTool_UnmountingFailed", distinct from
        /// UnmountManualToolUtility_UnmountingFailed.
        /// </summary>
        public static string UnmountTool_UnmountingFailed
        {
            get
            {
                return "UnmountTool_UnmountingFailed";
            }
        }

        #endregion

        #region CalibrateAxesUtility_...

        /// <summary>
        /// Returns "CalibrateAxesUtility_Failed"; several Utility keys end in "_Failed", and each
        /// differs only in the part before it.
        /// </summary>
        public static string CalibrateAxesUtility_Failed
        {
            get
            {
                return "CalibrateAxesUtility_Failed";
            }
        }

        #endregion

        #region CalibrateCouplingUtility_...

        /// <summary>
        /// Returns "CalibrateCouplingUtility_Failed".
        /// </summary>
        public static string CalibrateCouplingUtility_Failed
        {
            get
            {
                return "CalibrateCouplingUtility_Failed";
            }
        }

        #endregion

        #region CheckPenetrationPositionUtility_...

        /// <summary>
        /// Returns "CheckPenetrationPositionUtility_InvalidIndex".
        /// </summary>
        public static string CheckPenetrationPositionUtility_InvalidIndex
        {
            get
            {
                return "CheckPenetrationPositionUtility_InvalidIndex";
            }
        }

        #endregion

        #region StatisticsUtility_...

        /// <summary>
        /// Returns "StatisticsUtility_Failed".
        /// </summary>
        public static string StatisticsUtility_Failed
        {
            get
            {
                return "StatisticsUtility_Failed";
            }
        }

        #endregion

        #region CalibrateHallSensorUtility_...

        /// <summary>
        /// Returns "CalibrateHallSensorUtility_Failed"; the HallSensorCalibration_ and
        /// CalibrationError_HallSensor keys declared later are separate strings.
        /// </summary>
        public static string CalibrateHallSensorUtility_Failed
        {
            get
            {
                return "CalibrateHallSensorUtility_Failed";
            }
        }

        #endregion

        #region Activity_...

        /// <summary>
        /// Returns "Activity_DisablingToolEepromAccessFailed"; the Enabling variant follows, and
        /// EnableEepromAccessFailed, without the Activity_ prefix, is another key.
        /// </summary>
        public static string Activity_DisablingToolEepromAccessFailed
        {
            get
            {
                return "Activity_DisablingToolEepromAccessFailed";
            }
        }

        /// <summary>
        /// Returns "Activity_EnablingToolEepromAccessFailed".
        /// </summary>
        public static string Activity_EnablingToolEepromAccessFailed
        {
            get
            {
                return "Activity_EnablingToolEepromAccessFailed";
            }
        }

        /// <summary>
        /// Returns "Activity_ObjectNotConfigured".
        /// </summary>
        public static string Activity_ObjectNotConfigured
        {
            get
            {
                return "Activity_ObjectNotConfigured";
            }
        }

        /// <summary>
        /// Returns "CheckOcAlignment_NeedleTooShort"; PenetrateWithBottomSense_NeedleTooShort ends
        /// the same way under a different prefix.
        /// </summary>
        public static string CheckOcAlignment_NeedleTooShort
        {
            get
            {
                return "CheckOcAlignment_NeedleTooShort";
            }
        }

        /// <summary>
        /// Returns "CheckOcAlignment_WrongTool"; CheckOcAlignment_PenetrationFailed is declared
        /// later.
        /// </summary>
        public static string CheckOcAlignment_WrongTool
        {
            get
            {
                return "CheckOcAlignment_WrongTool";
            }
        }

        /// <summary>
        /// Returns "PenetrateWithBottomSense_NeedleTooShort".
        /// </summary>
        public static string PenetrateWithBottomSense_NeedleTooShort
        {
            get
            {
                return "PenetrateWithBottomSense_NeedleTooShort";
            }
        }

        /// <summary>
        /// Returns "PenetrateWithBottomSense_NotSupported";
        /// PenetrateWithBottomSense_NotSupportedByTarget, declared later, begins with this whole
        /// key, so only exact comparison tells them apart.
        /// </summary>
        public static string PenetrateWithBottomSense_NotSupported
        {
            get
            {
                return "PenetrateWithBottomSense_NotSupported";
            }
        }

        #endregion

        #region MountManualToolUtility_...

        /// <summary>
        /// Returns "MountManualToolUtility_Mounting"; the next key appends "Failed" to this same
        /// text.
        /// </summary>
        public static string MountManualToolUtility_Mounting
        {
            get
            {
                return "MountManualToolUtility_Mounting";
            }
        }

        /// <summary>
        /// Returns "MountManualToolUtility_MountingFailed".
        /// </summary>
        public static string MountManualToolUtility_MountingFailed
        {
            get
            {
                return "MountManualToolUtility_MountingFailed";
            }
        }

        /// <summary>
        /// Returns "UnmountManualToolUtility_Unmounting", which likewise prefixes the key that
        /// follows.
        /// </summary>
        public static string UnmountManualToolUtility_Unmounting
        {
            get
            {
                return "UnmountManualToolUtility_Unmounting";
            }
        }

        /// <summary>
        /// Returns "UnmountManualToolUtility_UnmountingFailed".
        /// </summary>
        public static string UnmountManualToolUtility_UnmountingFailed
        {
            get
            {
                return "UnmountManualToolUtility_UnmountingFailed";
            }
        }

        /// <summary>
        /// Returns "ReadBarcode_NoBarcode"; ReadBarcode_NoBarcodeReader, declared later, begins
        /// with this text, so the two overlap as prefixes but not as whole keys.
        /// </summary>
        public static string ReadBarcode_NoBarcode
        {
            get
            {
                return "ReadBarcode_NoBarcode";
            }
        }

        /// <summary>
        /// Returns "Activity_MaxPlungerSpeedExceeded".
        /// </summary>
        public static string Activity_MaxPlungerSpeedExceeded
        {
            get
            {
                return "Activity_MaxPlungerSpeedExceeded";
            }
        }

        #endregion

        #region StartupActivityFailed...

        /// <summary>
        /// Returns "StartupActivityFailed".
        /// </summary>
        public static string StartupActivityFailed
        {
            get
            {
                return "StartupActivityFailed";
            }
        }

        #endregion

        #region StartupActivityNotExecuted...

        /// <summary>
        /// Returns "StartupActivityNotExecuted".
        /// </summary>
        public static string StartupActivityNotExecuted
        {
            get
            {
                return "StartupActivityNotExecuted";
            }
        }

        #endregion

        #region ParkToolUtility...

        /// <summary>
        /// Returns "ParkToolUtility_NoToolAttached", a mirror in wording of
        /// PickToolUtility_ToolAttached in the next region.
        /// </summary>
        public static string ParkToolUtility_NoToolAttached
        {
            get
            {
                return "ParkToolUtility_NoToolAttached";
            }
        }

        #endregion

        #region PickToolUtility...

        /// <summary>
        /// Returns "PickToolUtility_ToolAttached".
        /// </summary>
        public static string PickToolUtility_ToolAttached
        {
            get
            {
                return "PickToolUtility_ToolAttached";
            }
        }

        #endregion

        #region ProgrammedInjection...

        /// <summary>
        /// Returns "ProgrammedInjection".
        /// </summary>
        public static string ProgrammedInjection
        {
            get
            {
                return "ProgrammedInjection";
            }
        }

        #endregion

        #region PurgeVial...

        /// <summary>
        /// Returns "PurgeVial"; PurgeVial_NoAdapter and PurgeVial_WrongTool both begin with this
        /// text and an underscore.
        /// </summary>
        public static string PurgeVial
        {
            get
            {
                return "PurgeVial";
            }
        }

        #endregion

        #region SetStackTemperature...

        /// <summary>
        /// Returns "SetStackTemperature".
        /// </summary>
        public static string SetStackTemperature
        {
            get
            {
                return "SetStackTemperature";
            }
        }

        #endregion

        #region MessageLockUnavailable...

        /// <summary>
        /// Returns "MessageLockUnavailable".
        /// </summary>
        public static string MessageLockUnavailable
        {
            get
            {
                return "MessageLockUnavailable";
            }
        }

        #endregion

        #region ConditionFiberWaitForSync...

        /// <summary>
        /// Returns "ConditionFiberWaitForSync".
        /// </summary>
        public static string ConditionFiberWaitForSync
        {
            get
            {
                return "ConditionFiberWaitForSync";
            }
        }

        #endregion

        #region PenetrateWithBottomSense...

        /// <summary>
        /// Returns "PenetrateWithBottomSense_NoImpact", distinct from the many "NoImpactFound"
        /// keys, which have a longer ending.
        /// </summary>
        public static string PenetrateWithBottomSense_NoImpact
        {
            get
            {
                return "PenetrateWithBottomSense_NoImpact";
            }
        }

        #endregion

        #region CloneModeActivity...

        /// <summary>
        /// Returns "CloneMode_WaitForReadySignal". The region label says "CloneModeActivity", but
        /// the key uses "CloneMode_".
        /// </summary>
        public static string CloneMode_WaitForReadySignal
        {
            get
            {
                return "CloneMode_WaitForReadySignal";
            }
        }

        #endregion

        #region Scheduler_FakeInjection_...

        /// <summary>
        /// Returns "Scheduler_FakeInjection_WaitForCds".
        /// </summary>
        public static string Scheduler_FakeInjection_WaitForCds
        {
            get
            {
                return "Scheduler_FakeInjection_WaitForCds";
            }
        }

        /// <summary>
        /// Returns "Scheduler_FakeInjection_WaitForChromatograph".
        /// </summary>
        public static string Scheduler_FakeInjection_WaitForChromatograph
        {
            get
            {
                return "Scheduler_FakeInjection_WaitForChromatograph";
            }
        }

        /// <summary>
        /// Returns "Scheduler_FakeInjection_WaitFakeInjectionDelay".
        /// </summary>
        public static string Scheduler_FakeInjection_WaitFakeInjectionDelay
        {
            get
            {
                return "Scheduler_FakeInjection_WaitFakeInjectionDelay";
            }
        }

        #endregion

        #region CheckTeachPosition_...

        /// <summary>
        /// Returns "CheckTeachPosition_WrongTeachMode".
        /// </summary>
        public static string CheckTeachPosition_WrongTeachMode
        {
            get
            {
                return "CheckTeachPosition_WrongTeachMode";
            }
        }

        #endregion

        #region Activity_...

        /// <summary>
        /// Returns "Activity_CollisionOccurredLinearDrives";
        /// Activity_CollisionOccurredPlungerDrive, much later, shares the wording up to "Occurred".
        /// </summary>
        public static string Activity_CollisionOccurredLinearDrives
        {
            get
            {
                return "Activity_CollisionOccurredLinearDrives";
            }
        }

        /// <summary>
        /// Returns "Activity_MovementFailed"; the next key replaces "Failed" with "TimedOut".
        /// </summary>
        public static string Activity_MovementFailed
        {
            get
            {
                return "Activity_MovementFailed";
            }
        }

        /// <summary>
        /// Returns "Activity_MovementTimedOut".
        /// </summary>
        public static string Activity_MovementTimedOut
        {
            get
            {
                return "Activity_MovementTimedOut";
            }
        }

        #endregion

        #region MoveDrawer_...

        /// <summary>
        /// Returns "MoveDrawer_DrawerNotDetected".
        /// </summary>
        public static string MoveDrawer_DrawerNotDetected
        {
            get
            {
                return "MoveDrawer_DrawerNotDetected";
            }
        }

        #endregion

        #region ReadBarcode_...

        /// <summary>
        /// Returns "ReadBarcode_AmbiguousData".
        /// </summary>
        public static string ReadBarcode_AmbiguousData
        {
            get
            {
                return "ReadBarcode_AmbiguousData";
            }
        }

        #endregion

        #region Activity_...

        /// <summary>
        /// Returns "Activity_ParameterOfObjectNotSet".
        /// </summary>
        public static string Activity_ParameterOfObjectNotSet
        {
            get
            {
                return "Activity_ParameterOfObjectNotSet";
            }
        }

        #endregion

        #region Scheduler_...

        /// <summary>
        /// Returns "Scheduler_InternalErrorDuringRuntime"; the next key shares
        /// "Scheduler_InternalError" and differs after it.
        /// </summary>
        public static string Scheduler_InternalErrorDuringRuntime
        {
            get
            {
                return "Scheduler_InternalErrorDuringRuntime";
            }
        }

        /// <summary>
        /// Returns "Scheduler_InternalErrorWhileValidation".
        /// </summary>
        public static string Scheduler_InternalErrorWhileValidation
        {
            get
            {
                return "Scheduler_InternalErrorWhileValidation";
            }
        }

        #endregion

        #region Activity_...

        /// <summary>
        /// Returns "Activity_ObjectAttached", distinct from Activity_NoAttachmentState.
        /// </summary>
        public static string Activity_ObjectAttached
        {
            get
            {
                return "Activity_ObjectAttached";
            }
        }

        #endregion

        #region Scheduler_FakeInjection_AnnounceFakeInjection
        /// <summary>
        /// Returns "Scheduler_FakeInjection_AnnounceFakeInjection".
        /// </summary>
        public static string Scheduler_FakeInjection_AnnounceFakeInjection
        {
            get
            {
                return "Scheduler_FakeInjection_AnnounceFakeInjection";
            }
        }
        #endregion

        #region ActivityMessage_EnableToolControl

        /// <summary>
        /// Returns "ActivityMessage_EnableToolControl"; EnableToolControlError, with no prefix,
        /// sits beside it in the same region.
        /// </summary>
        public static string ActivityMessage_EnableToolControl
        {
            get
            {
                return "ActivityMessage_EnableToolControl";
            }
        }

        /// <summary>
        /// Returns "EnableToolControlError", matching the pattern of EnableParkstationError and
        /// EnableTemperatureControlError.
        /// </summary>
        public static string EnableToolControlError
        {
            get
            {
                return "EnableToolControlError";
            }
        }

        #endregion

        #region ReadBarcode_...
        /// <summary>
        /// Returns "ReadBarcode_NoBarcodeReader".
        /// </summary>
        public static string ReadBarcode_NoBarcodeReader
        {
            get
            {
                return "ReadBarcode_NoBarcodeReader";
            }
        }

        /// <summary>
        /// Returns "ReadBarcodeError", which has no underscore and so is not part of the
        /// ReadBarcode_ family by prefix.
        /// </summary>
        public static string ReadBarcodeError
        {
            get
            {
                return "ReadBarcodeError";
            }
        }
        #endregion

        #region Calibration_...

        /// <summary>
        /// Returns "Calibration_UnknownMode"; CalibrationError_UnknownMode is a separate key with a
        /// longer prefix.
        /// </summary>
        public static string Calibration_UnknownMode
        {
            get
            {
                return "Calibration_UnknownMode";
            }
        }

        #endregion

        #region EnableEepromAccessFailed...
        /// <summary>
        /// Returns "EnableEepromAccessFailed".
        /// </summary>
        public static string EnableEepromAccessFailed
        {
            get
            {
                return "EnableEepromAccessFailed";
            }
        }
        #endregion

        #region Referencing_...
        /// <summary>
        /// Returns "Referencing_Failed".
        /// </summary>
        public static string Referencing_Failed
        {
            get
            {
                return "Referencing_Failed";
            }
        }
        #endregion

        #region MoveToObject_...
        /// <summary>
        /// Returns "MoveToObject_ObjectOutsideTolerance".
        /// </summary>
        public static string MoveToObject_ObjectOutsideTolerance
        {
            get
            {
                return "MoveToObject_ObjectOutsideTolerance";
            }
        }
        #endregion

        #region MessageReferencePointOutOfTolerance...
        /// <summary>
        /// Returns "MessageReferencePointOutOfTolerance"; MessageToolCalibrationOutOfTolerance,
        /// next, shares the ending only.
        /// </summary>
        public static string MessageReferencePointOutOfTolerance
        {
            get
            {
                return "MessageReferencePointOutOfTolerance";
            }
        }
        #endregion

        #region MessageToolCalibrationOutOfTolerance...
        /// <summary>
        /// Returns "MessageToolCalibrationOutOfTolerance".
        /// </summary>
        public static string MessageToolCalibrationOutOfTolerance
        {
            get
            {
                return "MessageToolCalibrationOutOfTolerance";
            }
        }
        #endregion

        #region MessageReferencePointNotDefined...
        /// <summary>
        /// Returns "MessageReferencePointNotDefined".
        /// </summary>
        public static string MessageReferencePointNotDefined
        {
            get
            {
                return "MessageReferencePointNotDefined";
            }
        }
        #endregion

        #region MessageDrivesNotCalibrated...
        /// <summary>
        /// Returns "MessageDrivesNotCalibrated"; MessageDrivesNotHomed, declared later, is a
        /// separate key.
        /// </summary>
        public static string MessageDrivesNotCalibrated
        {
            get
            {
                return "MessageDrivesNotCalibrated";
            }
        }
        #endregion

        #region MessageAxisLimitExceeded...
        /// <summary>
        /// Returns "MessageAxisLimitExceeded", distinct from Teaching_OutsideOfAxisLimit.
        /// </summary>
        public static string MessageAxisLimitExceeded
        {
            get
            {
                return "MessageAxisLimitExceeded";
            }
        }
        #endregion

        #region HomeRobotArm_...
        /// <summary>
        /// Returns "HomeRobotArm_DrivesNotCalibrated".
        /// </summary>
        public static string HomeRobotArm_DrivesNotCalibrated
        {
            get
            {
                return "HomeRobotArm_DrivesNotCalibrated";
            }
        }
        #endregion

        #region DebugMessage...
        /// <summary>
        /// Returns "DebugMessage_1Value"; the digit is part of the key, and DebugMessage_2Values
        /// and DebugMessage_3Values use the plural "Values".
        /// </summary>
        public static string DebugMessage_1Value
        {
            get
            {
                return "DebugMessage_1Value";
            }
        }

        /// <summary>
        /// Returns "DebugMessage_2Values".
        /// </summary>
        public static string DebugMessage_2Values
        {
            get
            {
                return "DebugMessage_2Values";
            }
        }

        /// <summary>
        /// Returns "DebugMessage_3Values"; DebugMessage_String, declared later, completes this
        /// prefix family.
        /// </summary>
        public static string DebugMessage_3Values
        {
            get
            {
                return "DebugMessage_3Values";
            }
        }
        #endregion

        #region RobotArm_...
        /// <summary>
        /// Returns "RobotArm_NoToolStation".
        /// </summary>
        public static string RobotArm_NoToolStation
        {
            get
            {
                return "RobotArm_NoToolStation";
            }
        }

        /// <summary>
        /// Returns "RobotArm_ToolNotIdentified".
        /// </summary>
        public static string RobotArm_ToolNotIdentified
        {
            get
            {
                return "RobotArm_ToolNotIdentified";
            }
        }
        #endregion

        #region ImportFailedDestinationUnavailable...
        /// <summary>
        /// Returns "ImportFailedDestinationUnavailable".
        /// </summary>
        public static string ImportFailedDestinationUnavailable
        {
            get
            {
                return "ImportFailedDestinationUnavailable";
            }
        }
        #endregion

        #region MessageClearConfiguration...
        /// <summary>
        /// Returns "MessageClearConfiguration"; the next key appends "Failed" to this exact text.
        /// </summary>
        public static string MessageClearConfiguration
        {
            get
            {
                return "MessageClearConfiguration";
            }
        }
        #endregion

        #region MessageClearConfigurationFailed...
        /// <summary>
        /// Returns "MessageClearConfigurationFailed".
        /// </summary>
        public static string MessageClearConfigurationFailed
        {
            get
            {
                return "MessageClearConfigurationFailed";
            }
        }
        #endregion

        #region MessageDeleteChildModule...
        /// <summary>
        /// Returns "MessageDeleteChildModule".
        /// </summary>
        public static string MessageDeleteChildModule
        {
            get
            {
                return "MessageDeleteChildModule";
            }
        }
        #endregion

        #region MessageDeleteModule...
        /// <summary>
        /// Returns "MessageDeleteModule", which is a leading substring of MessageDeleteModuleFailed
        /// declared earlier.
        /// </summary>
        public static string MessageDeleteModule
        {
            get
            {
                return "MessageDeleteModule";
            }
        }
        #endregion

        #region MessageExecuteTaskFailedInfo...
        /// <summary>
        /// Returns "MessageExecuteTaskFailedInfo".
        /// </summary>
        public static string MessageExecuteTaskFailedInfo
        {
            get
            {
                return "MessageExecuteTaskFailedInfo";
            }
        }
        #endregion

        #region MessageRestartAfterChangeSettings...
        /// <summary>
        /// Returns "MessageRestartAfterChangeSettings".
        /// </summary>
        public static string MessageRestartAfterChangeSettings
        {
            get
            {
                return "MessageRestartAfterChangeSettings";
            }
        }
        #endregion

        #region MessageNoRobotArmForInstallation...
        /// <summary>
        /// Returns "MessageNoRobotArmForInstallation".
        /// </summary>
        public static string MessageNoRobotArmForInstallation
        {
            get
            {
                return "MessageNoRobotArmForInstallation";
            }
        }
        #endregion

        #region MessageNoToolForInstallation...
        /// <summary>
        /// Returns "MessageNoToolForInstallation".
        /// </summary>
        public static string MessageNoToolForInstallation
        {
            get
            {
                return "MessageNoToolForInstallation";
            }
        }
        #endregion

        #region MessageParkstationNeededForInstallation...
        /// <summary>
        /// Returns "MessageParkstationNeededForInstallation".
        /// </summary>
        public static string MessageParkstationNeededForInstallation
        {
            get
            {
                return "MessageParkstationNeededForInstallation";
            }
        }
        #endregion

        #region MessageTeachingCalibration...
        /// <summary>
        /// Returns "RobotArm_ObjectNotTaught". The region label above mentions teaching
        /// calibration, but the only member inside is this RobotArm_ key.
        /// </summary>
        public static string RobotArm_ObjectNotTaught
        {
            get
            {
                return "RobotArm_ObjectNotTaught";
            }
        }
        #endregion

        #region MessageShutdownCompleted...
        /// <summary>
        /// Returns "MessageShutdownCompleted"; MessageShutdownCompletedSystemReboot, declared
        /// later, begins with this whole key.
        /// </summary>
        public static string MessageShutdownCompleted
        {
            get
            {
                return "MessageShutdownCompleted";
            }
        }
        #endregion

        #region MessageShutdownQuestion...
        /// <summary>
        /// Returns "MessageShutdownQuestion".
        /// </summary>
        public static string MessageShutdownQuestion
        {
            get
            {
                return "MessageShutdownQuestion";
            }
        }
        #endregion

        #region Activity_...
        /// <summary>
        /// Returns "Activity_EnableAxisNotAllowed".
        /// </summary>
        public static string Activity_EnableAxisNotAllowed
        {
            get
            {
                return "Activity_EnableAxisNotAllowed";
            }
        }
        #endregion

        #region MessageStandbyPositionLimitExceededX...
        /// <summary>
        /// Returns "MessageStandbyPositionLimitExceededX"; the Y variant is declared much later,
        /// and the axis letter is the only difference between them.
        /// </summary>
        public static string MessageStandbyPositionLimitExceededX
        {
            get
            {
                return "MessageStandbyPositionLimitExceededX";
            }
        }
        #endregion

        #region Calibration...
        /// <summary>
        /// Returns "Calibration_NoImpactFound".
        /// </summary>
        public static string Calibration_NoImpactFound
        {
            get
            {
                return "Calibration_NoImpactFound";
            }
        }
        #endregion

        #region ActivityMessage_ShutdownRobot...
        /// <summary>
        /// Returns "ActivityMessage_ShutdownRobot".
        /// </summary>
        public static string ActivityMessage_ShutdownRobot
        {
            get
            {
                return "ActivityMessage_ShutdownRobot";
            }
        }
        #endregion

        #region TrayCheck...

        /// <summary>
        /// Returns "TrayCheck_MoreThanOneTrayPerSlot", first of three TrayCheck_ keys grouped here.
        /// </summary>
        public static string TrayCheck_MoreThanOneTrayPerSlot
        {
            get
            {
                return "TrayCheck_MoreThanOneTrayPerSlot";
            }
        }

        /// <summary>
        /// Returns "TrayCheck_MultiSpanTray".
        /// </summary>
        public static string TrayCheck_MultiSpanTray
        {
            get
            {
                return "TrayCheck_MultiSpanTray";
            }
        }

        /// <summary>
        /// Returns "TrayCheck_TrayNotEmpty".
        /// </summary>
        public static string TrayCheck_TrayNotEmpty
        {
            get
            {
                return "TrayCheck_TrayNotEmpty";
            }
        }

        #endregion

        #region InvalidWellplateTemplateParameter...

        /// <summary>
        /// Returns "InvalidWellplateTemplateParameter".
        /// </summary>
        public static string InvalidWellplateTemplateParameter
        {
            get
            {
                return "InvalidWellplateTemplateParameter";
            }
        }

        #endregion

        #region TrayTypeNotSet...

        /// <summary>
        /// Returns "TrayTypeNotSet". Several "...TypeNotSet" keys exist (Vial, Rack, RackItem,
        /// Liner) as separate strings, some with prefixes such as ReservoirCheck_ or
        /// WashVialCheck_.
        /// </summary>
        public static string TrayTypeNotSet
        {
            get
            {
                return "TrayTypeNotSet";
            }
        }

        #endregion

        #region VialTypeNotSet...

        /// <summary>
        /// Returns "VialTypeNotSet"; Configuration_Agitator_VialTypeNotSet and
        /// AgitatorCheck_VialTypeNotSet end with this text but are distinct keys.
        /// </summary>
        public static string VialTypeNotSet
        {
            get
            {
                return "VialTypeNotSet";
            }
        }

        #endregion

        #region UnmountTool_SlotPositionNotOk...
        /// <summary>
        /// Returns "UnmountTool_SlotPositionNotOk"; MountTool_SlotPositionNotOk, declared later,
        /// differs only by the missing "Un".
        /// </summary>
        public static string UnmountTool_SlotPositionNotOk
        {
            get
            {
                return "UnmountTool_SlotPositionNotOk";
            }
        }
        #endregion

        #region MessageChangedNetworkSettings...
        /// <summary>
        /// Returns "MessageChangedNetworkSettings".
        /// </summary>
        public static string MessageChangedNetworkSettings
        {
            get
            {
                return "MessageChangedNetworkSettings";
            }
        }
        #endregion

        #region MessageNetworkCableMissing...
        /// <summary>
        /// Returns "MessageNetworkCableMissing".
        /// </summary>
        public static string MessageNetworkCableMissing
        {
            get
            {
                return "MessageNetworkCableMissing";
            }
        }
        #endregion

        #region MessageNoSpmeTool...
        /// <summary>
        /// Returns "MessageNoSpmeTool".
        /// </summary>
        public static string MessageNoSpmeTool
        {
            get
            {
                return "MessageNoSpmeTool";
            }
        }
        #endregion

        #region MessageCheckCalibrationFailed...
        /// <summary>
        /// Returns "MessageCheckCalibrationFailed".
        /// </summary>
        public static string MessageCheckCalibrationFailed
        {
            get
            {
                return "MessageCheckCalibrationFailed";
            }
        }
        #endregion

        #region MountTool_SlotPositionNotOk...
        /// <summary>
        /// Returns "MountTool_SlotPositionNotOk".
        /// </summary>
        public static string MountTool_SlotPositionNotOk
        {
            get
            {
                return "MountTool_SlotPositionNotOk";
            }
        }
        #endregion

        #region MoveToNextSlotTeachPosition...
        /// <summary>
        /// Returns "MoveToNextSlotTeachPosition_ParkslotNotEmpty".
        /// </summary>
        public static string MoveToNextSlotTeachPosition_ParkslotNotEmpty
        {
            get
            {
                return "MoveToNextSlotTeachPosition_ParkslotNotEmpty";
            }
        }
        #endregion

        #region MessageTeachingWrongParkslot...
        /// <summary>
        /// Returns "MessageTeachingWrongParkslot".
        /// </summary>
        public static string MessageTeachingWrongParkslot
        {
            get
            {
                return "MessageTeachingWrongParkslot";
            }
        }
        #endregion

        #region MessageCheckTechPointFailed...
        /// <summary>
        /// Returns "MessageCheckTechPointFailed", spelled exactly as the property is named; it does
        /// not share the "MessageTeachPoint" text used by the TeachPoint keys above.
        /// </summary>
        public static string MessageCheckTechPointFailed
        {
            get
            {
                return "MessageCheckTechPointFailed";
            }
        }
        #endregion

        #region MessageShutdownFailed...
        /// <summary>
        /// Returns "MessageShutdownFailed".
        /// </summary>
        public static string MessageShutdownFailed
        {
            get
            {
                return "MessageShutdownFailed";
            }
        }

        #endregion

        #region NeedleGuideType...

        /// <summary>
        /// Returns "NeedleGuideType_InvalidTarget", first of four NeedleGuideType_ keys grouped
        /// here.
        /// </summary>
        public static string NeedleGuideType_InvalidTarget
        {
            get
            {
                return "NeedleGuideType_InvalidTarget";
            }
        }

        /// <summary>
        /// Returns "NeedleGuideType_MissingInterface".
        /// </summary>
        public static string NeedleGuideType_MissingInterface
        {
            get
            {
                return "NeedleGuideType_MissingInterface";
            }
        }

        /// <summary>
        /// Returns "NeedleGuideType_PurgeNotSupported".
        /// </summary>
        public static string NeedleGuideType_PurgeNotSupported
        {
            get
            {
                return "NeedleGuideType_PurgeNotSupported";
            }
        }

        /// <summary>
        /// Returns "NeedleGuideType_TransportNotSupported".
        /// </summary>
        public static string NeedleGuideType_TransportNotSupported
        {
            get
            {
                return "NeedleGuideType_TransportNotSupported";
            }
        }

        #endregion

        #region MessageCommon...

        /// <summary>
        /// Returns "MessageCommonCheckPositionFailure".
        /// </summary>
        public static string MessageCommonCheckPositionFailure
        {
            get
            {
                return "MessageCommonCheckPositionFailure";
            }
        }

        /// <summary>
        /// Returns "MessageCommonCheckToolCalibrationFailure".
        /// </summary>
        public static string MessageCommonCheckToolCalibrationFailure
        {
            get
            {
                return "MessageCommonCheckToolCalibrationFailure";
            }
        }
        #endregion

        #region MessageDriveCalibrationFailed...
        /// <summary>
        /// Returns "MessageDriveCalibrationFailed", with "Drive" singular, unlike the plural in
        /// MessageDrivesNotCalibrated.
        /// </summary>
        public static string MessageDriveCalibrationFailed
        {
            get
            {
                return "MessageDriveCalibrationFailed";
            }
        }
        #endregion

        #region MessagePlungerValuesOutOfRange...
        /// <summary>
        /// Returns "MessagePlungerValuesOutOfRange".
        /// </summary>
        public static string MessagePlungerValuesOutOfRange
        {
            get
            {
                return "MessagePlungerValuesOutOfRange";
            }
        }
        #endregion

        #region ToolCheck...

        /// <summary>
        /// Returns "ToolCheck_NoReferencePoint"; ToolCheck_LeftAndRightHeadDifferentFOR, declared
        /// later, is also in this family.
        /// </summary>
        public static string ToolCheck_NoReferencePoint
        {
            get
            {
                return "ToolCheck_NoReferencePoint";
            }
        }

        /// <summary>
        /// Returns "ToolCheck_ToolNotCalibrated".
        /// </summary>
        public static string ToolCheck_ToolNotCalibrated
        {
            get
            {
                return "ToolCheck_ToolNotCalibrated";
            }
        }

        #endregion

        #region MountTool_PlungerCheckFailed...

        /// <summary>
        /// Returns "MountTool_PlungerCheckFailed"; UnmountTool_ and ParkTool_ each have their own
        /// PlungerCheckFailed key.
        /// </summary>
        public static string MountTool_PlungerCheckFailed
        {
            get
            {
                return "MountTool_PlungerCheckFailed";
            }
        }

        #endregion

        #region NeedlePenetrationCheck...

        /// <summary>
        /// Returns "NeedlePenetrationCheck_SmallerHeight".
        /// </summary>
        public static string NeedlePenetrationCheck_SmallerHeight
        {
            get
            {
                return "NeedlePenetrationCheck_SmallerHeight";
            }
        }

        /// <summary>
        /// Returns "NeedlePenetrationCheck_SmallerMaxNdlPenetrDepth", keeping the abbreviations
        /// exactly as they appear in the property name.
        /// </summary>
        public static string NeedlePenetrationCheck_SmallerMaxNdlPenetrDepth
        {
            get
            {
                return "NeedlePenetrationCheck_SmallerMaxNdlPenetrDepth";
            }
        }

        #endregion

        #region ReservoirCheck...

        /// <summary>
        /// Returns "ReservoirCheck_TypeNotSet".
        /// </summary>
        public static string ReservoirCheck_TypeNotSet
        {
            get
            {
                return "ReservoirCheck_TypeNotSet";
            }
        }

        #endregion

        #region UnmountTool_PlungerCheckFailed...

        /// <summary>
        /// Returns "UnmountTool_PlungerCheckFailed".
        /// </summary>
        public static string UnmountTool_PlungerCheckFailed
        {
            get
            {
                return "UnmountTool_PlungerCheckFailed";
            }
        }

        #endregion

        #region WashStationCheck...

        /// <summary>
        /// Returns "WashStationCheck_IncompatibleType"; WashStationCheck_IncompatibleWasteType,
        /// declared later, inserts "Waste" and is a separate key.
        /// </summary>
        public static string WashStationCheck_IncompatibleType
        {
            get
            {
                return "WashStationCheck_IncompatibleType";
            }
        }

        #endregion

        #region WashVialCheck...

        /// <summary>
        /// Returns "WashVialCheck_TypeNotSet".
        /// </summary>
        public static string WashVialCheck_TypeNotSet
        {
            get
            {
                return "WashVialCheck_TypeNotSet";
            }
        }

        #endregion

        #region CheckTeachPosition...

        /// <summary>
        /// Returns "CheckTeachPosition_IncorrectPosition".
        /// </summary>
        public static string CheckTeachPosition_IncorrectPosition
        {
            get
            {
                return "CheckTeachPosition_IncorrectPosition";
            }
        }

        #endregion

        #region DriveCheck...

        /// <summary>
        /// Returns "DriveCheck_NotHomed"; DriveCheck_NotCalibrated is declared later, and
        /// ModuleCheck_NotHomed shares the ending under a different prefix.
        /// </summary>
        public static string DriveCheck_NotHomed
        {
            get
            {
                return "DriveCheck_NotHomed";
            }
        }

        #endregion

        #region ParkTool_PlungerCheckFailed...

        /// <summary>
        /// Returns "ParkTool_PlungerCheckFailed".
        /// </summary>
        public static string ParkTool_PlungerCheckFailed
        {
            get
            {
                return "ParkTool_PlungerCheckFailed";
            }
        }

        #endregion

        #region MessageServiceIssueRemoveModule...

        /// <summary>
        /// Returns "MessageServiceIssueRemoveModule"; MessageServiceIssueChangeRobotType shares
        /// "MessageServiceIssue".
        /// </summary>
        public static string MessageServiceIssueRemoveModule
        {
            get
            {
                return "MessageServiceIssueRemoveModule";
            }
        }

        #endregion

        #region MessageStatusSnapshotNoUsbDevice...

        /// <summary>
        /// Returns "MessageStatusSnapshotNoUsbDevice".
        /// </summary>
        public static string MessageStatusSnapshotNoUsbDevice
        {
            get
            {
                return "MessageStatusSnapshotNoUsbDevice";
            }
        }

        #endregion

        #region MessageShutdownCompletedSystemReboot...

        /// <summary>
        /// Returns "MessageShutdownCompletedSystemReboot".
        /// </summary>
        public static string MessageShutdownCompletedSystemReboot
        {
            get
            {
                return "MessageShutdownCompletedSystemReboot";
            }
        }
        #endregion

        #region MessageDrivesNotHomed...
        /// <summary>
        /// Returns "MessageDrivesNotHomed".
        /// </summary>
        public static string MessageDrivesNotHomed
        {
            get
            {
                return "MessageDrivesNotHomed";
            }
        }

        #endregion

        #region MessageCreateDiagnosticsFailed...

        /// <summary>
        /// Returns "MessageCreateDiagnosticsFailed", first of the CreateDiagnostics
        /// Failed/Finished/InProgress keys, each in its own region.
        /// </summary>
        public static string MessageCreateDiagnosticsFailed
        {
            get
            {
                return "MessageCreateDiagnosticsFailed";
            }
        }

        #endregion

        #region MessageCreateDiagnosticsFinished...

        /// <summary>
        /// Returns "MessageCreateDiagnosticsFinished".
        /// </summary>
        public static string MessageCreateDiagnosticsFinished
        {
            get
            {
                return "MessageCreateDiagnosticsFinished";
            }
        }

        #endregion

        #region MessageCreateDiagnosticsInProgress...

        /// <summary>
        /// Returns "MessageCreateDiagnosticsInProgress".
        /// </summary>
        public static string MessageCreateDiagnosticsInProgress
        {
            get
            {
                return "MessageCreateDiagnosticsInProgress";
            }
        }

        #endregion

        #region ParkTool_NoSlotFound...

        /// <summary>
        /// Returns "ParkTool_NoSlotFound"; PickTool_NoSlotFound in the next region differs only by
        /// its prefix.
        /// </summary>
        public static string ParkTool_NoSlotFound
        {
            get
            {
                return "ParkTool_NoSlotFound";
            }
        }

        #endregion

        #region PickTool_NoSlotFound...

        /// <summary>
        /// Returns "PickTool_NoSlotFound".
        /// </summary>
        public static string PickTool_NoSlotFound
        {
            get
            {
                return "PickTool_NoSlotFound";
            }
        }
        #endregion

        #region DriveCheck_NotCalibrated
        /// <summary>
        /// Returns "DriveCheck_NotCalibrated".
        /// </summary>
        public static string DriveCheck_NotCalibrated
        {
            get
            {
                return "DriveCheck_NotCalibrated";
            }
        }
        #endregion

        #region MessageRestoreBackupIncompatible...
        /// <summary>
        /// Returns "MessageRestoreBackupIncompatible".
        /// </summary>
        public static string MessageRestoreBackupIncompatible
        {
            get
            {
                return "MessageRestoreBackupIncompatible";
            }
        }
        #endregion

        #region FindTool_NotFound...
        /// <summary>
        /// Returns "FindTool_NotFound".
        /// </summary>
        public static string FindTool_NotFound
        {
            get
            {
                return "FindTool_NotFound";
            }
        }
        #endregion

        #region MessageStandbyPositionLimitExceededY...
        /// <summary>
        /// Returns "MessageStandbyPositionLimitExceededY".
        /// </summary>
        public static string MessageStandbyPositionLimitExceededY
        {
            get
            {
                return "MessageStandbyPositionLimitExceededY";
            }
        }
        #endregion

        #region AgitatorCheck_CoverPlateTypeSet...

        /// <summary>
        /// Returns "AgitatorCheck_CoverPlateTypeSet"; AgitatorCheck_CoverPlateTypeIncompatible,
        /// declared later, shares "AgitatorCheck_CoverPlateType".
        /// </summary>
        public static string AgitatorCheck_CoverPlateTypeSet
        {
            get
            {
                return "AgitatorCheck_CoverPlateTypeSet";
            }
        }

        #endregion

        #region HeatConditioningStation

        /// <summary>
        /// Returns "HeatConditioningStation".
        /// </summary>
        public static string HeatConditioningStation
        {
            get
            {
                return "HeatConditioningStation";
            }
        }

        #endregion

        #region FiberPenetrationDepthInvalid...

        /// <summary>
        /// Returns "FiberPenetrationDepthInvalid"; NeedlePenetrationDepthInvalidWithPerfCoverPlate,
        /// declared later, has a different first word.
        /// </summary>
        public static string FiberPenetrationDepthInvalid
        {
            get
            {
                return "FiberPenetrationDepthInvalid";
            }
        }

        #endregion

        #region ValveDrive_DriveNotCalibrated...
        /// <summary>
        /// Returns "ValveDrive_DriveNotCalibrated".
        /// </summary>
        public static string ValveDrive_DriveNotCalibrated
        {
            get
            {
                return "ValveDrive_DriveNotCalibrated";
            }
        }

        #endregion

        #region HardwareCheck_...

        /// <summary>
        /// Returns "HardwareCheck_BridgeVoltageOutOfRange". HardwareCheck_ keys are spread over
        /// many regions, some with a third segment such as PalStack_ or PalToolControl_; the
        /// segments are plain text inside each key.
        /// </summary>
        public static string HardwareCheck_BridgeVoltageOutOfRange
        {
            get
            {
                return "HardwareCheck_BridgeVoltageOutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_ComputingTime".
        /// </summary>
        public static string HardwareCheck_ComputingTime
        {
            get
            {
                return "HardwareCheck_ComputingTime";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_InvalidEEpromData", with "EEprom" capitalised as in the property
        /// name; the Activity_ keys use "Eeprom".
        /// </summary>
        public static string HardwareCheck_InvalidEEpromData
        {
            get
            {
                return "HardwareCheck_InvalidEEpromData";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_InvalidPersistentParameters".
        /// </summary>
        public static string HardwareCheck_InvalidPersistentParameters
        {
            get
            {
                return "HardwareCheck_InvalidPersistentParameters";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_StepHeat_DriveBeltError";
        /// HardwareCheck_StepHeat_DriveBeltWarning, declared near the end, differs only in the last
        /// word.
        /// </summary>
        public static string HardwareCheck_StepHeat_DriveBeltError
        {
            get
            {
                return "HardwareCheck_StepHeat_DriveBeltError";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_StepHeat_TempSensDefect".
        /// </summary>
        public static string HardwareCheck_StepHeat_TempSensDefect
        {
            get
            {
                return "HardwareCheck_StepHeat_TempSensDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_TemperatureLimit".
        /// </summary>
        public static string HardwareCheck_TemperatureLimit
        {
            get
            {
                return "HardwareCheck_TemperatureLimit";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_UnknownError"; HardwareCheck_NoError is a separate key declared
        /// later.
        /// </summary>
        public static string HardwareCheck_UnknownError
        {
            get
            {
                return "HardwareCheck_UnknownError";
            }
        }

        #endregion

        #region HallSensorCalibration_Messages

        /// <summary>
        /// Returns "HallSensorCalibration_NoSensor".
        /// </summary>
        public static string HallSensorCalibration_NoSensor
        {
            get
            {
                return "HallSensorCalibration_NoSensor";
            }
        }

        /// <summary>
        /// Returns "HallSensorCalibration_SensorCovered".
        /// </summary>
        public static string HallSensorCalibration_SensorCovered
        {
            get
            {
                return "HallSensorCalibration_SensorCovered";
            }
        }

        /// <summary>
        /// Returns "HallSensorCalibration_ValuesNotValid", distinct from
        /// CalibrationError_HallSensorValuesNotValid.
        /// </summary>
        public static string HallSensorCalibration_ValuesNotValid
        {
            get
            {
                return "HallSensorCalibration_ValuesNotValid";
            }
        }

        #endregion

        #region HardwareCheck_PalBarcode...

        /// <summary>
        /// Returns "HardwareCheck_PalBarcode_ScannerCommError".
        /// </summary>
        public static string HardwareCheck_PalBarcode_ScannerCommError
        {
            get
            {
                return "HardwareCheck_PalBarcode_ScannerCommError";
            }
        }

        #endregion

        #region HardwareCheck_PalControl...

        /// <summary>
        /// Returns "HardwareCheck_PalControl_HalfbridgeDefect". Several modules each have a
        /// HalfbridgeDefect key; the module segment in the middle is what keeps them distinct.
        /// </summary>
        public static string HardwareCheck_PalControl_HalfbridgeDefect
        {
            get
            {
                return "HardwareCheck_PalControl_HalfbridgeDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalControl_PalbusVoltageExtLeftOutOfRange", first of four
        /// PalbusVoltage keys that differ only in Ext/Int and Left/Right.
        /// </summary>
        public static string HardwareCheck_PalControl_PalbusVoltageExtLeftOutOfRange
        {
            get
            {
                return "HardwareCheck_PalControl_PalbusVoltageExtLeftOutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalControl_PalbusVoltageExtRightOutOfRange".
        /// </summary>
        public static string HardwareCheck_PalControl_PalbusVoltageExtRightOutOfRange
        {
            get
            {
                return "HardwareCheck_PalControl_PalbusVoltageExtRightOutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalControl_PalbusVoltageIntLeftOutOfRange".
        /// </summary>
        public static string HardwareCheck_PalControl_PalbusVoltageIntLeftOutOfRange
        {
            get
            {
                return "HardwareCheck_PalControl_PalbusVoltageIntLeftOutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalControl_PalbusVoltageIntRightOutOfRange".
        /// </summary>
        public static string HardwareCheck_PalControl_PalbusVoltageIntRightOutOfRange
        {
            get
            {
                return "HardwareCheck_PalControl_PalbusVoltageIntRightOutOfRange";
            }
        }

        #endregion

        #region HardwareCheck_PalDrive...

        /// <summary>
        /// Returns "HardwareCheck_PalDrive_EncoderMagneticLevelOutOfRange"; the PalDriveHt variant
        /// is a separate key declared later.
        /// </summary>
        public static string HardwareCheck_PalDrive_EncoderMagneticLevelOutOfRange
        {
            get
            {
                return "HardwareCheck_PalDrive_EncoderMagneticLevelOutOfRange";
            }
        }

        #endregion

        #region HardwareCheck_PalStack...

        /// <summary>
        /// Returns "HardwareCheck_PalStack_FanDefect".
        /// </summary>
        public static string HardwareCheck_PalStack_FanDefect
        {
            get
            {
                return "HardwareCheck_PalStack_FanDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalStack_HalfbridgeADefect"; the B variant differs by a single
        /// letter.
        /// </summary>
        public static string HardwareCheck_PalStack_HalfbridgeADefect
        {
            get
            {
                return "HardwareCheck_PalStack_HalfbridgeADefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalStack_HalfbridgeBDefect".
        /// </summary>
        public static string HardwareCheck_PalStack_HalfbridgeBDefect
        {
            get
            {
                return "HardwareCheck_PalStack_HalfbridgeBDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalStack_PeltierDefect".
        /// </summary>
        public static string HardwareCheck_PalStack_PeltierDefect
        {
            get
            {
                return "HardwareCheck_PalStack_PeltierDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalStack_TempSens1Defect".
        /// </summary>
        public static string HardwareCheck_PalStack_TempSens1Defect
        {
            get
            {
                return "HardwareCheck_PalStack_TempSens1Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalStack_TempSens2Defect".
        /// </summary>
        public static string HardwareCheck_PalStack_TempSens2Defect
        {
            get
            {
                return "HardwareCheck_PalStack_TempSens2Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalStack_TempSensDefect"; it has no digit, so it is neither the 1
        /// nor the 2 variant above.
        /// </summary>
        public static string HardwareCheck_PalStack_TempSensDefect
        {
            get
            {
                return "HardwareCheck_PalStack_TempSensDefect";
            }
        }

        #endregion

        #region HardwareCheck_PalToolControl...

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_Halfbridge1Defect", first of four numbered
        /// Halfbridge keys for this module.
        /// </summary>
        public static string HardwareCheck_PalToolControl_Halfbridge1Defect
        {
            get
            {
                return "HardwareCheck_PalToolControl_Halfbridge1Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_Halfbridge2Defect".
        /// </summary>
        public static string HardwareCheck_PalToolControl_Halfbridge2Defect
        {
            get
            {
                return "HardwareCheck_PalToolControl_Halfbridge2Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_Halfbridge3Defect".
        /// </summary>
        public static string HardwareCheck_PalToolControl_Halfbridge3Defect
        {
            get
            {
                return "HardwareCheck_PalToolControl_Halfbridge3Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_Halfbridge4Defect".
        /// </summary>
        public static string HardwareCheck_PalToolControl_Halfbridge4Defect
        {
            get
            {
                return "HardwareCheck_PalToolControl_Halfbridge4Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_ImpedanceHB1OutOfRange", first of four numbered
        /// impedance keys.
        /// </summary>
        public static string HardwareCheck_PalToolControl_ImpedanceHB1OutOfRange
        {
            get
            {
                return "HardwareCheck_PalToolControl_ImpedanceHB1OutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_ImpedanceHB2OutOfRange".
        /// </summary>
        public static string HardwareCheck_PalToolControl_ImpedanceHB2OutOfRange
        {
            get
            {
                return "HardwareCheck_PalToolControl_ImpedanceHB2OutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_ImpedanceHB3OutOfRange".
        /// </summary>
        public static string HardwareCheck_PalToolControl_ImpedanceHB3OutOfRange
        {
            get
            {
                return "HardwareCheck_PalToolControl_ImpedanceHB3OutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_ImpedanceHB4OutOfRange".
        /// </summary>
        public static string HardwareCheck_PalToolControl_ImpedanceHB4OutOfRange
        {
            get
            {
                return "HardwareCheck_PalToolControl_ImpedanceHB4OutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_TempSens1Defect".
        /// </summary>
        public static string HardwareCheck_PalToolControl_TempSens1Defect
        {
            get
            {
                return "HardwareCheck_PalToolControl_TempSens1Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalToolControl_TempSens2Defect".
        /// </summary>
        public static string HardwareCheck_PalToolControl_TempSens2Defect
        {
            get
            {
                return "HardwareCheck_PalToolControl_TempSens2Defect";
            }
        }

        #endregion

        #region HardwareCheck_PalDriveHt...

        /// <summary>
        /// Returns "HardwareCheck_PalDriveHt_EncoderMagneticLevelOutOfRange".
        /// </summary>
        public static string HardwareCheck_PalDriveHt_EncoderMagneticLevelOutOfRange
        {
            get
            {
                return "HardwareCheck_PalDriveHt_EncoderMagneticLevelOutOfRange";
            }
        }

        #endregion

        #region HardwareCheck_PalWash...

        /// <summary>
        /// Returns "HardwareCheck_PalWash_HalfbridgeDefect"; the PalPump keys later have the same
        /// three endings under a different module segment.
        /// </summary>
        public static string HardwareCheck_PalWash_HalfbridgeDefect
        {
            get
            {
                return "HardwareCheck_PalWash_HalfbridgeDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalWash_Pump1Defect".
        /// </summary>
        public static string HardwareCheck_PalWash_Pump1Defect
        {
            get
            {
                return "HardwareCheck_PalWash_Pump1Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalWash_Pump2Defect".
        /// </summary>
        public static string HardwareCheck_PalWash_Pump2Defect
        {
            get
            {
                return "HardwareCheck_PalWash_Pump2Defect";
            }
        }

        #endregion

        #region HardwareCheck_PalStepHeat...

        /// <summary>
        /// Returns "HardwareCheck_StepHeat_HalfbridgeDefect". The region is labelled PalStepHeat,
        /// but the keys use "StepHeat" with no "Pal".
        /// </summary>
        public static string HardwareCheck_StepHeat_HalfbridgeDefect
        {
            get
            {
                return "HardwareCheck_StepHeat_HalfbridgeDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_StepHeat_HeaterCartdridgeDefect", matching the property name
        /// character for character; HardwareCheck_PalHeat_HeaterCartdridgeDefect uses the same
        /// spelling.
        /// </summary>
        public static string HardwareCheck_StepHeat_HeaterCartdridgeDefect
        {
            get
            {
                return "HardwareCheck_StepHeat_HeaterCartdridgeDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_StepHeat_StepperIcTempLimit"; the PalInterfaceModule variant is a
        /// separate key.
        /// </summary>
        public static string HardwareCheck_StepHeat_StepperIcTempLimit
        {
            get
            {
                return "HardwareCheck_StepHeat_StepperIcTempLimit";
            }
        }

        #endregion

        #region HardwareCheck_...

        /// <summary>
        /// Returns "HardwareCheck_BridgeOverCurrentLimit".
        /// </summary>
        public static string HardwareCheck_BridgeOverCurrentLimit
        {
            get
            {
                return "HardwareCheck_BridgeOverCurrentLimit";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_CurrentLimitMotorOrDrive"; the next key differs by "I2t" in place
        /// of "Current".
        /// </summary>
        public static string HardwareCheck_CurrentLimitMotorOrDrive
        {
            get
            {
                return "HardwareCheck_CurrentLimitMotorOrDrive";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_I2tLimitMotorOrDrive".
        /// </summary>
        public static string HardwareCheck_I2tLimitMotorOrDrive
        {
            get
            {
                return "HardwareCheck_I2tLimitMotorOrDrive";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PLLNotLocked".
        /// </summary>
        public static string HardwareCheck_PLLNotLocked
        {
            get
            {
                return "HardwareCheck_PLLNotLocked";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_NoError", a real non-empty key in the HardwareCheck_ family.
        /// </summary>
        public static string HardwareCheck_NoError
        {
            get
            {
                return "HardwareCheck_NoError";
            }
        }

        #endregion

        #region UnmountTool_ToolStillMounted

        /// <summary>
        /// Returns "UnmountTool_ToolStillMounted".
        /// </summary>
        public static string UnmountTool_ToolStillMounted
        {
            get
            {
                return "UnmountTool_ToolStillMounted";
            }
        }

        #endregion

        #region MountTool_PlungerCouplingNotOpen...

        /// <summary>
        /// Returns "MountTool_PlungerCouplingNotOpen".
        /// </summary>
        public static string MountTool_PlungerCouplingNotOpen
        {
            get
            {
                return "MountTool_PlungerCouplingNotOpen";
            }
        }

        #endregion

        #region CalibrationError...

        /// <summary>
        /// Returns "CalibrationError_CalibrationFailed", first of the CalibrationError_ keys
        /// grouped here.
        /// </summary>
        public static string CalibrationError_CalibrationFailed
        {
            get
            {
                return "CalibrationError_CalibrationFailed";
            }
        }

        /// <summary>
        /// Returns "CalibrationError_HallSensorIsCovered".
        /// </summary>
        public static string CalibrationError_HallSensorIsCovered
        {
            get
            {
                return "CalibrationError_HallSensorIsCovered";
            }
        }

        /// <summary>
        /// Returns "CalibrationError_HallSensorValuesNotValid".
        /// </summary>
        public static string CalibrationError_HallSensorValuesNotValid
        {
            get
            {
                return "CalibrationError_HallSensorValuesNotValid";
            }
        }

        /// <summary>
        /// Returns "CalibrationError_NoHalSensorFound", spelled with a single "l" in "Hal", exactly
        /// as the property is named; the neighbouring keys use "HallSensor".
        /// </summary>
        public static string CalibrationError_NoHalSensorFound
        {
            get
            {
                return "CalibrationError_NoHalSensorFound";
            }
        }

        /// <summary>
        /// Returns "CalibrationError_UnknownMode".
        /// </summary>
        public static string CalibrationError_UnknownMode
        {
            get
            {
                return "CalibrationError_UnknownMode";
            }
        }

        #endregion

        #region ParkToolUtility...

        /// <summary>
        /// Returns "ParkToolUtility_ToolNotMounted"; GripperGripUtility_ToolNotMounted and
        /// GripperReleaseUtility_ToolNotMounted share the ending.
        /// </summary>
        public static string ParkToolUtility_ToolNotMounted
        {
            get
            {
                return "ParkToolUtility_ToolNotMounted";
            }
        }

        #endregion

        #region MoveDrawer...

        /// <summary>
        /// Returns "MoveDrawer_CloseFailed".
        /// </summary>
        public static string MoveDrawer_CloseFailed
        {
            get
            {
                return "MoveDrawer_CloseFailed";
            }
        }

        #endregion

        #region CheckOcAlignment...

        /// <summary>
        /// Returns "CheckOcAlignment_PenetrationFailed".
        /// </summary>
        public static string CheckOcAlignment_PenetrationFailed
        {
            get
            {
                return "CheckOcAlignment_PenetrationFailed";
            }
        }

        #endregion

        #region CleanSyringe...

        /// <summary>
        /// Returns "CleanSyringe_WashSourceNotSupported"; CleanSyringe_WrongTool sits in a later
        /// region.
        /// </summary>
        public static string CleanSyringe_WashSourceNotSupported
        {
            get
            {
                return "CleanSyringe_WashSourceNotSupported";
            }
        }

        #endregion

        #region CleanInjector...

        /// <summary>
        /// Returns "CleanInjector_SyringeIsNotEmpty", distinct from
        /// ActivityMessage_DilutorSyringeNotEmpty.
        /// </summary>
        public static string CleanInjector_SyringeIsNotEmpty
        {
            get
            {
                return "CleanInjector_SyringeIsNotEmpty";
            }
        }

        /// <summary>
        /// Returns "CleanInjector_WrongTool".
        /// </summary>
        public static string CleanInjector_WrongTool
        {
            get
            {
                return "CleanInjector_WrongTool";
            }
        }

        #endregion

        #region CleanSyringe_...

        /// <summary>
        /// Returns "CleanSyringe_WrongTool".
        /// </summary>
        public static string CleanSyringe_WrongTool
        {
            get
            {
                return "CleanSyringe_WrongTool";
            }
        }

        #endregion

        #region MinimumPenetrationDepthNotSet...

        /// <summary>
        /// Returns "MinimumPenetrationDepthNotSet".
        /// </summary>
        public static string MinimumPenetrationDepthNotSet
        {
            get
            {
                return "MinimumPenetrationDepthNotSet";
            }
        }

        #endregion

        #region CanNotDeactivateRobotArmWithUsedChangeStation...

        /// <summary>
        /// Returns "RobotArm_ParkAndChangeStationNotAllowed". The region label describes a
        /// different identifier, but the key is taken from the property name.
        /// </summary>
        public static string RobotArm_ParkAndChangeStationNotAllowed
        {
            get
            {
                return "RobotArm_ParkAndChangeStationNotAllowed";
            }
        }

        #endregion

        #region MessageServiceIssueChangeRobotType...

        /// <summary>
        /// Returns "MessageServiceIssueChangeRobotType".
        /// </summary>
        public static string MessageServiceIssueChangeRobotType
        {
            get
            {
                return "MessageServiceIssueChangeRobotType";
            }
        }

        #endregion

        #region MessageTeachingParkslotToolNotFound...

        /// <summary>
        /// Returns "MessageTeachingParkslotToolNotFound".
        /// </summary>
        public static string MessageTeachingParkslotToolNotFound
        {
            get
            {
                return "MessageTeachingParkslotToolNotFound";
            }
        }

        #endregion

        #region MessageEjectPositionLimitExceeded...

        /// <summary>
        /// Returns "MessageEjectPositionLimitExceededX", first of an X/Y/Z trio that differs only
        /// in the final axis letter.
        /// </summary>
        public static string MessageEjectPositionLimitExceededX
        {
            get
            {
                return "MessageEjectPositionLimitExceededX";
            }
        }

        /// <summary>
        /// Returns "MessageEjectPositionLimitExceededY".
        /// </summary>
        public static string MessageEjectPositionLimitExceededY
        {
            get
            {
                return "MessageEjectPositionLimitExceededY";
            }
        }

        /// <summary>
        /// Returns "MessageEjectPositionLimitExceededZ".
        /// </summary>
        public static string MessageEjectPositionLimitExceededZ
        {
            get
            {
                return "MessageEjectPositionLimitExceededZ";
            }
        }

        #endregion

        #region MessageNoCalibratedTools...
        /// <summary>
        /// Returns "MessageNoCalibratedTools".
        /// </summary>
        public static string MessageNoCalibratedTools
        {
            get
            {
                return "MessageNoCalibratedTools";
            }
        }
        #endregion

        #region DisposeVial_...

        /// <summary>
        /// Returns "DisposeVial_NoWasteContainer".
        /// </summary>
        public static string DisposeVial_NoWasteContainer
        {
            get
            {
                return "DisposeVial_NoWasteContainer";
            }
        }

        #endregion

        #region PreWash
        /// <summary>
        /// Returns "PostWash1". The region label says PreWash, but the member is PostWash1; the key
        /// follows the property, and it is distinct from PostWash because of the trailing digit.
        /// </summary>
        public static string PostWash1
        {
            get
            {
                return "PostWash1";
            }
        }
        #endregion
        #region PreWashStart

        /// <summary>
        /// Returns "PreWash1", distinct from PreWash; the region label above is PreWashStart, which
        /// has no effect on the value.
        /// </summary>
        public static string PreWash1
        {
            get
            {
                return "PreWash1";
            }
        }
        #endregion
        #region Wash

        /// <summary>
        /// Returns "Wash1", distinct from Wash. For example, MessagesKeys.Wash yields "Wash" and
        /// this property yields "Wash1", so they never collide.
        /// </summary>
        public static string Wash1
        {
            get
            {
                return "Wash1";
            }
        }

        #endregion

        #region SetTemperature_...
        /// <summary>
        /// Returns "SetTemperature_MinTemperature", paired in wording with
        /// SetTemperature_MaxTemperature.
        /// </summary>
        public static string SetTemperature_MinTemperature
        {
            get
            {
                return "SetTemperature_MinTemperature";
            }
        }
        #endregion

        #region TemperatureLimitsCheck...
        /// <summary>
        /// Returns "TemperatureLimitsCheck_MinToHigh", spelled exactly as the property is named.
        /// </summary>
        public static string TemperatureLimitsCheck_MinToHigh
        {
            get
            {
                return "TemperatureLimitsCheck_MinToHigh";
            }
        }
        #endregion

        #region RackTypeCheck...
        /// <summary>
        /// Returns "RackTypeCheck_RackTypeNotAllowed"; RackTypeNotSet, declared later, is a
        /// separate key.
        /// </summary>
        public static string RackTypeCheck_RackTypeNotAllowed
        {
            get
            {
                return "RackTypeCheck_RackTypeNotAllowed";
            }
        }
        #endregion

        #region ToolTooLongForFiberProtection...
        /// <summary>
        /// Returns "ParkTool_ToolTooLongForFiberProtection". The region label omits the "ParkTool_"
        /// prefix that the key carries.
        /// </summary>
        public static string ParkTool_ToolTooLongForFiberProtection
        {
            get
            {
                return "ParkTool_ToolTooLongForFiberProtection";
            }
        }
        #endregion

        #region WashStationCheck_IncompatibleWasteType...
        /// <summary>
        /// Returns "WashStationCheck_IncompatibleWasteType".
        /// </summary>
        public static string WashStationCheck_IncompatibleWasteType
        {
            get
            {
                return "WashStationCheck_IncompatibleWasteType";
            }
        }
        #endregion

        #region PenetrateObject_MaxToolPenetrationDepth...
        /// <summary>
        /// Returns "PenetrateObject_MaxToolPenetrationDepth".
        /// </summary>
        public static string PenetrateObject_MaxToolPenetrationDepth
        {
            get
            {
                return "PenetrateObject_MaxToolPenetrationDepth";
            }
        }
        #endregion

        #region Activity_IndexNotValidWashSource...
        /// <summary>
        /// Returns "Activity_IndexNotValidWashSource"; Activity_IndexNotValidWashSourceToolLc,
        /// declared later, begins with this whole key.
        /// </summary>
        public static string Activity_IndexNotValidWashSource
        {
            get
            {
                return "Activity_IndexNotValidWashSource";
            }
        }
        #endregion

        #region MessageRackOrVialTypeNotSet...
        /// <summary>
        /// Returns "MessageRackOrVialTypeNotSet".
        /// </summary>
        public static string MessageRackOrVialTypeNotSet
        {
            get
            {
                return "MessageRackOrVialTypeNotSet";
            }
        }
        #endregion

        #region SetLcToolPosition...
        /// <summary>
        /// Returns "SetLcToolPosition_WrongTool".
        /// </summary>
        public static string SetLcToolPosition_WrongTool
        {
            get
            {
                return "SetLcToolPosition_WrongTool";
            }
        }
        #endregion

        #region BubbleDetector_...
        /// <summary>
        /// Returns "BubbleDetector_Error".
        /// </summary>
        public static string BubbleDetector_Error
        {
            get
            {
                return "BubbleDetector_Error";
            }
        }
        #endregion

        #region Configurator_MachineObjectDeletedBecauseOfVersionChange
        /// <summary>
        /// Returns "Configurator_MachineObjectDeletedBecauseOfVersionChange"; the "Configurator_"
        /// prefix differs from the "Configuration_" prefix used by several later keys.
        /// </summary>
        public static string Configurator_MachineObjectDeletedBecauseOfVersionChange
        {
            get
            {
                return "Configurator_MachineObjectDeletedBecauseOfVersionChange";
            }
        }
        #endregion

        #region ActivityMessage_MoveToNegativePositionNotAllowed...
        /// <summary>
        /// Returns "ActivityMessage_MoveToNegativePositionNotAllowed".
        /// </summary>
        public static string ActivityMessage_MoveToNegativePositionNotAllowed
        {
            get
            {
                return "ActivityMessage_MoveToNegativePositionNotAllowed";
            }
        }
        #endregion

        #region Configurator_ToolChangeIsNoMorePossible...
        /// <summary>
        /// Returns "Configurator_ToolChangeIsNoMorePossible".
        /// </summary>
        public static string Configurator_ToolChangeIsNoMorePossible
        {
            get
            {
                return "Configurator_ToolChangeIsNoMorePossible";
            }
        }
        #endregion

        #region DilutorFluidPortTool
        /// <summary>
        /// Returns "DilutorFluidPortTool", one of the few keys here that reads as a noun rather
        /// than a condition; it still follows the name-equals-key rule.
        /// </summary>
        public static string DilutorFluidPortTool
        {
            get
            {
                return "DilutorFluidPortTool";
            }
        }
        #endregion

        #region Teaching_OutsideOfAxisLimit
        /// <summary>
        /// Returns "Teaching_OutsideOfAxisLimit".
        /// </summary>
        public static string Teaching_OutsideOfAxisLimit
        {
            get
            {
                return "Teaching_OutsideOfAxisLimit";
            }
        }
        #endregion

        #region ActivityMessage_ParameterOutOfRange...
        /// <summary>
        /// Returns "ActivityMessage_ParameterOutOfRange"; ActivityMessage_ParameterOutOfRange2 adds
        /// a trailing digit and is a separate key.
        /// </summary>
        public static string ActivityMessage_ParameterOutOfRange
        {
            get
            {
                return "ActivityMessage_ParameterOutOfRange";
            }
        }
        #endregion

        #region ActivityMessage_DilutorNoSyringeAssigned
        /// <summary>
        /// Returns "ActivityMessage_DilutorNoSyringeAssigned"; ActivityMessage_NoDilutorAssigned
        /// uses a different word order and is unrelated by prefix.
        /// </summary>
        public static string ActivityMessage_DilutorNoSyringeAssigned
        {
            get
            {
                return "ActivityMessage_DilutorNoSyringeAssigned";
            }
        }
        #endregion

        #region ActivityMessage_DilutorValvePositionUndefined
        /// <summary>
        /// Returns "ActivityMessage_DilutorValvePositionUndefined".
        /// </summary>
        public static string ActivityMessage_DilutorValvePositionUndefined
        {
            get
            {
                return "ActivityMessage_DilutorValvePositionUndefined";
            }
        }
        #endregion

        #region ActivityMessage_DilutorToolNoNeedle
        /// <summary>
        /// Returns "ActivityMessage_DilutorToolNoNeedle".
        /// </summary>
        public static string ActivityMessage_DilutorToolNoNeedle
        {
            get
            {
                return "ActivityMessage_DilutorToolNoNeedle";
            }
        }
        #endregion

        #region ActivityMessage_DilutorValveTypeUndefined
        /// <summary>
        /// Returns "ActivityMessage_DilutorValveTypeUndefined"; it shares
        /// "ActivityMessage_DilutorValve" with the PositionUndefined key.
        /// </summary>
        public static string ActivityMessage_DilutorValveTypeUndefined
        {
            get
            {
                return "ActivityMessage_DilutorValveTypeUndefined";
            }
        }
        #endregion

        #region Activity_...
        /// <summary>
        /// Returns "Activity_CollisionOccurredPlungerDrive".
        /// </summary>
        public static string Activity_CollisionOccurredPlungerDrive
        {
            get
            {
                return "Activity_CollisionOccurredPlungerDrive";
            }
        }
        #endregion

        #region Configuration_Agitator_VialTypeNotSet
        /// <summary>
        /// Returns "Configuration_Agitator_VialTypeNotSet", one of the three-part Configuration_
        /// keys alongside GSTSpeStation2_, Stirrer_, LinerInjector_ and GLSLinexCDCS_.
        /// </summary>
        public static string Configuration_Agitator_VialTypeNotSet
        {
            get
            {
                return "Configuration_Agitator_VialTypeNotSet";
            }
        }
        #endregion

        #region ActivityMessage_DilutorSyringeNotEmpty
        /// <summary>
        /// Returns "ActivityMessage_DilutorSyringeNotEmpty".
        /// </summary>
        public static string ActivityMessage_DilutorSyringeNotEmpty
        {
            get
            {
                return "ActivityMessage_DilutorSyringeNotEmpty";
            }
        }
        #endregion

        #region ActivityMessage_NoDilutorAssigned
        /// <summary>
        /// Returns "ActivityMessage_NoDilutorAssigned".
        /// </summary>
        public static string ActivityMessage_NoDilutorAssigned
        {
            get
            {
                return "ActivityMessage_NoDilutorAssigned";
            }
        }
        #endregion

        #region AgitatorCheck_CoverPlateTypeIncompatible
        /// <summary>
        /// Returns "AgitatorCheck_CoverPlateTypeIncompatible".
        /// </summary>
        public static string AgitatorCheck_CoverPlateTypeIncompatible
        {
            get
            {
                return "AgitatorCheck_CoverPlateTypeIncompatible";
            }
        }
        #endregion
        #region AgitatorCheck_VialTypeNotSet
        /// <summary>
        /// Returns "AgitatorCheck_VialTypeNotSet".
        /// </summary>
        public static string AgitatorCheck_VialTypeNotSet
        {
            get
            {
                return "AgitatorCheck_VialTypeNotSet";
            }
        }
        #endregion
        #region ToolStation_NotSupportedOnRobotType...
        /// <summary>
        /// Returns "ToolStation_NotSupportedOnRobotType"; ToolSPME_NotSupportedOnRobotType shares
        /// the ending under a different prefix.
        /// </summary>
        public static string ToolStation_NotSupportedOnRobotType
        {
            get
            {
                return "ToolStation_NotSupportedOnRobotType";
            }
        }
        #endregion
        #region ActivityExecution_General_UserAbort
        /// <summary>
        /// Returns "ActivityExecution_General_UserAbort", which begins with the whole
        /// ActivityExecution_General key, so only exact comparison separates them.
        /// </summary>
        public static string ActivityExecution_General_UserAbort
        {
            get
            {
                return "ActivityExecution_General_UserAbort";
            }
        }
        #endregion
        #region NeedlePenetrationDepthInvalidWithPerfCoverPlate...
        /// <summary>
        /// Returns "NeedlePenetrationDepthInvalidWithPerfCoverPlate".
        /// </summary>
        public static string NeedlePenetrationDepthInvalidWithPerfCoverPlate
        {
            get
            {
                return "NeedlePenetrationDepthInvalidWithPerfCoverPlate";
            }
        }
        #endregion
        #region ToolSPME_NotSupportedOnRobotType...
        /// <summary>
        /// Returns "ToolSPME_NotSupportedOnRobotType".
        /// </summary>
        public static string ToolSPME_NotSupportedOnRobotType
        {
            get
            {
                return "ToolSPME_NotSupportedOnRobotType";
            }
        }
        #endregion

        #region CheckTeachPosition_ObjectNotTaught...
        /// <summary>
        /// Returns "CheckTeachPosition_ObjectNotTaught", distinct from RobotArm_ObjectNotTaught.
        /// </summary>
        public static string CheckTeachPosition_ObjectNotTaught
        {
            get
            {
                return "CheckTeachPosition_ObjectNotTaught";
            }
        }
        #endregion

        #region MessageExportTemplateNoUsbDevice...
        /// <summary>
        /// Returns "MessageExportTemplateNoUsbDevice"; MessageExportTemplateOverwrite and
        /// MessageExportTemplateOverwriteAll share "MessageExportTemplate".
        /// </summary>
        public static string MessageExportTemplateNoUsbDevice
        {
            get
            {
                return "MessageExportTemplateNoUsbDevice";
            }
        }
        #endregion

        #region WashFiber...
        /// <summary>
        /// Returns "WashFiber".
        /// </summary>
        public static string WashFiber
        {
            get
            {
                return "WashFiber";
            }
        }
        #endregion

        #region PenetrateWithBottomSense_NotSupportedByTarget...
        /// <summary>
        /// Returns "PenetrateWithBottomSense_NotSupportedByTarget".
        /// </summary>
        public static string PenetrateWithBottomSense_NotSupportedByTarget
        {
            get
            {
                return "PenetrateWithBottomSense_NotSupportedByTarget";
            }
        }
        #endregion
        #region TraySlotCustom_CannotChangeSlotType
        /// <summary>
        /// Returns "TraySlotCustom_CannotChangeSlotType".
        /// </summary>
        public static string TraySlotCustom_CannotChangeSlotType
        {
            get
            {
                return "TraySlotCustom_CannotChangeSlotType";
            }
        }
        #endregion
        #region ActivityMessage_CollisionAvoidanceDeadlock
        /// <summary>
        /// Returns "ActivityMessage_CollisionAvoidanceDeadlock", first of the CollisionAvoidance
        /// keys; General, Timeout and XUnknown follow.
        /// </summary>
        public static string ActivityMessage_CollisionAvoidanceDeadlock
        {
            get
            {
                return "ActivityMessage_CollisionAvoidanceDeadlock";
            }
        }
        #endregion
        #region ActivityMessage_CollisionAvoidanceGeneral
        /// <summary>
        /// Returns "ActivityMessage_CollisionAvoidanceGeneral".
        /// </summary>
        public static string ActivityMessage_CollisionAvoidanceGeneral
        {
            get
            {
                return "ActivityMessage_CollisionAvoidanceGeneral";
            }
        }
        #endregion
        #region ActivityMessage_CollisionAvoidanceTimeout
        /// <summary>
        /// Returns "ActivityMessage_CollisionAvoidanceTimeout".
        /// </summary>
        public static string ActivityMessage_CollisionAvoidanceTimeout
        {
            get
            {
                return "ActivityMessage_CollisionAvoidanceTimeout";
            }
        }
        #endregion
        #region Activity_CanNotSetRightArmReference...
        /// <summary>
        /// Returns "Activity_CanNotSetRightArmReference".
        /// </summary>
        public static string Activity_CanNotSetRightArmReference
        {
            get
            {
                return "Activity_CanNotSetRightArmReference";
            }
        }
        #endregion
        #region ToolCheck_LeftAndRightHeadDifferentFOR...
        /// <summary>
        /// Returns "ToolCheck_LeftAndRightHeadDifferentFOR", with "FOR" in capitals exactly as in
        /// the property name.
        /// </summary>
        public static string ToolCheck_LeftAndRightHeadDifferentFOR
        {
            get
            {
                return "ToolCheck_LeftAndRightHeadDifferentFOR";
            }
        }
        #endregion

        #region Activity_...
        /// <summary>
        /// Returns "Activity_MaxPenetrationDepthExceeded", distinct from
        /// PenetrateObject_MaxPenetrationDepth.
        /// </summary>
        public static string Activity_MaxPenetrationDepthExceeded
        {
            get
            {
                return "Activity_MaxPenetrationDepthExceeded";
            }
        }
        #endregion

        #region GripperSetup_...
        /// <summary>
        /// Returns "GripperSetup_WrongTool", first of four Gripper*_WrongTool keys, each in its own
        /// region.
        /// </summary>
        public static string GripperSetup_WrongTool
        {
            get
            {
                return "GripperSetup_WrongTool";
            }
        }
        #endregion

        #region GripperGrip_...
        /// <summary>
        /// Returns "GripperGrip_WrongTool".
        /// </summary>
        public static string GripperGrip_WrongTool
        {
            get
            {
                return "GripperGrip_WrongTool";
            }
        }
        #endregion

        #region GripperRelease_...
        /// <summary>
        /// Returns "GripperRelease_WrongTool".
        /// </summary>
        public static string GripperRelease_WrongTool
        {
            get
            {
                return "GripperRelease_WrongTool";
            }
        }
        #endregion

        #region GripperReset_...
        /// <summary>
        /// Returns "GripperReset_WrongTool".
        /// </summary>
        public static string GripperReset_WrongTool
        {
            get
            {
                return "GripperReset_WrongTool";
            }
        }
        #endregion

        #region MoveToObject_ObjectUnexpectedImpact
        /// <summary>
        /// Returns "MoveToObject_ObjectUnexpectedImpact", distinct from
        /// Activity_UnexpectedCollision.
        /// </summary>
        public static string MoveToObject_ObjectUnexpectedImpact
        {
            get
            {
                return "MoveToObject_ObjectUnexpectedImpact";
            }
        }
        #endregion

        #region HardwareCheck_PalPump...

        /// <summary>
        /// Returns "HardwareCheck_PalPump_HalfbridgeDefect".
        /// </summary>
        public static string HardwareCheck_PalPump_HalfbridgeDefect
        {
            get
            {
                return "HardwareCheck_PalPump_HalfbridgeDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalPump_Pump1Defect".
        /// </summary>
        public static string HardwareCheck_PalPump_Pump1Defect
        {
            get
            {
                return "HardwareCheck_PalPump_Pump1Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalPump_Pump2Defect".
        /// </summary>
        public static string HardwareCheck_PalPump_Pump2Defect
        {
            get
            {
                return "HardwareCheck_PalPump_Pump2Defect";
            }
        }

        #endregion

        #region ActivityMessage_PumpStarted
        /// <summary>
        /// Returns "ActivityMessage_PumpStarted"; the Stopped variant follows.
        /// </summary>
        public static string ActivityMessage_PumpStarted
        {
            get
            {
                return "ActivityMessage_PumpStarted";
            }
        }
        #endregion
        #region ActivityMessage_PumpStopped
        /// <summary>
        /// Returns "ActivityMessage_PumpStopped".
        /// </summary>
        public static string ActivityMessage_PumpStopped
        {
            get
            {
                return "ActivityMessage_PumpStopped";
            }
        }
        #endregion

        #region MessageExportCompleted...
        /// <summary>
        /// Returns "MessageExportCompleted"; MessageImportCompleted follows and
        /// MessagePersistCompleted comes later.
        /// </summary>
        public static string MessageExportCompleted
        {
            get
            {
                return "MessageExportCompleted";
            }
        }
        #endregion

        #region MessageImportCompleted...
        /// <summary>
        /// Returns "MessageImportCompleted".
        /// </summary>
        public static string MessageImportCompleted
        {
            get
            {
                return "MessageImportCompleted";
            }
        }
        #endregion

        #region AspirateToolport...
        /// <summary>
        /// Returns "AspirateToolport_Overfill".
        /// </summary>
        public static string AspirateToolport_Overfill
        {
            get
            {
                return "AspirateToolport_Overfill";
            }
        }

        #endregion

        #region ActivityMessage_DilutorWrongTool
        /// <summary>
        /// Returns "ActivityMessage_DilutorWrongTool".
        /// </summary>
        public static string ActivityMessage_DilutorWrongTool
        {
            get
            {
                return "ActivityMessage_DilutorWrongTool";
            }
        }
        #endregion

        #region Activity_IndexNotValidWashSourceToolLc
        /// <summary>
        /// Returns "Activity_IndexNotValidWashSourceToolLc".
        /// </summary>
        public static string Activity_IndexNotValidWashSourceToolLc
        {
            get
            {
                return "Activity_IndexNotValidWashSourceToolLc";
            }
        }
        #endregion

        #region RackItemTypeNotSet
        /// <summary>
        /// Returns "RackItemTypeNotSet".
        /// </summary>
        public static string RackItemTypeNotSet
        {
            get
            {
                return "RackItemTypeNotSet";
            }
        }
        #endregion

        #region Activity_...
        /// <summary>
        /// Returns "Activity_HardwareOperationFailed1".
        /// MessagesKeys.Activity_HardwareOperationFailed returns the same text without the "1", so
        /// the two are different keys.
        /// </summary>
        public static string Activity_HardwareOperationFailed1
        {
            get
            {
                return "Activity_HardwareOperationFailed1";
            }
        }
        #endregion
        #region Activity_...
        /// <summary>
        /// Returns "Activity_NoContactState".
        /// </summary>
        public static string Activity_NoContactState
        {
            get
            {
                return "Activity_NoContactState";
            }
        }
        #endregion
        #region Activity_...
        /// <summary>
        /// Returns "Activity_NoAttachmentState".
        /// </summary>
        public static string Activity_NoAttachmentState
        {
            get
            {
                return "Activity_NoAttachmentState";
            }
        }

        #endregion

        #region GrabObject_...
        /// <summary>
        /// Returns "GrabObject_WrongTool".
        /// </summary>
        public static string GrabObject_WrongTool
        {
            get
            {
                return "GrabObject_WrongTool";
            }
        }
        #endregion

        #region ReleaseObject_...
        /// <summary>
        /// Returns "ReleaseObject_WrongTool".
        /// </summary>
        public static string ReleaseObject_WrongTool
        {
            get
            {
                return "ReleaseObject_WrongTool";
            }
        }
        #endregion

        #region TransportVialHome_InvalidObject
        /// <summary>
        /// Returns "TransportVialHome_InvalidObject".
        /// </summary>
        public static string TransportVialHome_InvalidObject
        {
            get
            {
                return "TransportVialHome_InvalidObject";
            }
        }
        #endregion
        #region TransportVial_InvalidSource
        /// <summary>
        /// Returns "TransportVial_InvalidSource".
        /// </summary>
        public static string TransportVial_InvalidSource
        {
            get
            {
                return "TransportVial_InvalidSource";
            }
        }
        #endregion
        #region ReferenceTool_WrongTool
        /// <summary>
        /// Returns "ReferenceTool_WrongTool".
        /// </summary>
        public static string ReferenceTool_WrongTool
        {
            get
            {
                return "ReferenceTool_WrongTool";
            }
        }
        #endregion
        #region TransportVial_InvalidObjectTarget
        /// <summary>
        /// Returns "TransportVial_InvalidObjectTarget"; the blank line after the return does not
        /// change the value.
        /// </summary>
        public static string TransportVial_InvalidObjectTarget
        {
            get
            {
                return "TransportVial_InvalidObjectTarget";

            }
        }
        #endregion
        #region VortexVial_SourceMustBeVial
        /// <summary>
        /// Returns "VortexVial_SourceMustBeVial".
        /// </summary>
        public static string VortexVial_SourceMustBeVial
        {
            get
            {
                return "VortexVial_SourceMustBeVial";
            }
        }
        #endregion

        #region LcInject_...
        /// <summary>
        /// Returns "LcInject_NotPenetratedWithConstForce"; InjectSampleLc_WrongInjector uses a
        /// different word order and is unrelated by prefix.
        /// </summary>
        public static string LcInject_NotPenetratedWithConstForce
        {
            get
            {
                return "LcInject_NotPenetratedWithConstForce";
            }
        }
        #endregion

        #region AspirateDispenseDilutor_NoDilutor
        /// <summary>
        /// Returns "AspirateDispenseDilutor_NoDilutorTool". The region label ends at "NoDilutor",
        /// but the key keeps the trailing "Tool".
        /// </summary>
        public static string AspirateDispenseDilutor_NoDilutorTool
        {
            get
            {
                return "AspirateDispenseDilutor_NoDilutorTool";
            }
        }
        #endregion
        #region ToolAdapter_InvalidTarget
        /// <summary>
        /// Returns "ToolAdapter_InvalidTarget".
        /// </summary>
        public static string ToolAdapter_InvalidTarget
        {
            get
            {
                return "ToolAdapter_InvalidTarget";
            }
        }
        #endregion

        #region DebugMessage_String
        /// <summary>
        /// Returns "DebugMessage_String".
        /// </summary>
        public static string DebugMessage_String
        {
            get
            {
                return "DebugMessage_String";
            }
        }
        #endregion

        #region Message1Value
        /// <summary>
        /// Returns "Message1Value". Unlike DebugMessage_1Value it has no underscore or "Debug", so
        /// the two keys never match.
        /// </summary>
        public static string Message1Value
        {
            get
            {
                return "Message1Value";
            }
        }
        #endregion
        #region Message2Values
        /// <summary>
        /// Returns "Message2Values".
        /// </summary>
        public static string Message2Values
        {
            get
            {
                return "Message2Values";
            }
        }
        #endregion
        #region Message3Values
        /// <summary>
        /// Returns "Message3Values".
        /// </summary>
        public static string Message3Values
        {
            get
            {
                return "Message3Values";
            }
        }
        #endregion
        #region Message
        /// <summary>
        /// Returns "Message", the shortest key beginning with that word; every key that starts with
        /// "Message", from MessageAddChildFailed to Message3Values, has this text as a prefix, so
        /// only exact comparison picks this one.
        /// </summary>
        public static string Message
        {
            get
            {
                return "Message";
            }
        }
        #endregion

        #region Activity_MoveRequest_TargetOutsideOfLimit
        /// <summary>
        /// Returns "Activity_MoveRequest_TargetOutsideOfLimit", a three-segment key under the
        /// Activity_ prefix.
        /// </summary>
        public static string Activity_MoveRequest_TargetOutsideOfLimit
        {
            get
            {
                return "Activity_MoveRequest_TargetOutsideOfLimit";
            }
        }
        #endregion

        #region ActivityMessage_HomeSPEStations
        /// <summary>
        /// Returns "ActivityMessage_HomeSPEStations", with "SPE" in capitals, while the
        /// GSTMoveSpeStation keys use "Spe".
        /// </summary>
        public static string ActivityMessage_HomeSPEStations
        {
            get
            {
                return "ActivityMessage_HomeSPEStations";
            }
        }
        #endregion
        #region ModuleCheck_NotHomed
        /// <summary>
        /// Returns "ModuleCheck_NotHomed".
        /// </summary>
        public static string ModuleCheck_NotHomed
        {
            get
            {
                return "ModuleCheck_NotHomed";
            }
        }
        #endregion
        #region GSTMoveSpeStationCarrier_InvalidDestination
        /// <summary>
        /// Returns "GSTMoveSpeStationCarrier_InvalidDestination", first of the
        /// GSTMoveSpeStationCarrier_ keys; RobotArmOnCartridge is declared further down.
        /// </summary>
        public static string GSTMoveSpeStationCarrier_InvalidDestination
        {
            get
            {
                return "GSTMoveSpeStationCarrier_InvalidDestination";
            }
        }
        #endregion
        #region GSTMoveSpeStationCarrier_UnknownCurrentPosition
        /// <summary>
        /// Returns "GSTMoveSpeStationCarrier_UnknownCurrentPosition"; Lifter and GSTSpeStation2
        /// each have their own UnknownCurrentPosition key.
        /// </summary>
        public static string GSTMoveSpeStationCarrier_UnknownCurrentPosition
        {
            get
            {
                return "GSTMoveSpeStationCarrier_UnknownCurrentPosition";
            }
        }
        #endregion
        #region GSTMoveSpeStationCarrier_LifterNotRaised
        /// <summary>
        /// Returns "GSTMoveSpeStationCarrier_LifterNotRaised";
        /// GSTOperateSpeStationCartridgeHolder_LifterNotRaised shares only the ending.
        /// </summary>
        public static string GSTMoveSpeStationCarrier_LifterNotRaised
        {
            get
            {
                return "GSTMoveSpeStationCarrier_LifterNotRaised";
            }
        }
        #endregion
        #region GSTMoveSpeStationLifter_CartridgeHolderNotClosed
        /// <summary>
        /// Returns "GSTMoveSpeStationLifter_CartridgeHolderNotClosed".
        /// </summary>
        public static string GSTMoveSpeStationLifter_CartridgeHolderNotClosed
        {
            get
            {
                return "GSTMoveSpeStationLifter_CartridgeHolderNotClosed";
            }
        }
        #endregion
        #region GSTMoveSpeStationLifter_UnknownCurrentPosition
        /// <summary>
        /// Returns "GSTMoveSpeStationLifter_UnknownCurrentPosition".
        /// </summary>
        public static string GSTMoveSpeStationLifter_UnknownCurrentPosition
        {
            get
            {
                return "GSTMoveSpeStationLifter_UnknownCurrentPosition";
            }
        }
        #endregion
        #region GSTOperateSpeStationCartridgeHolder_LifterNotRaised
        /// <summary>
        /// Returns "GSTOperateSpeStationCartridgeHolder_LifterNotRaised".
        /// </summary>
        public static string GSTOperateSpeStationCartridgeHolder_LifterNotRaised
        {
            get
            {
                return "GSTOperateSpeStationCartridgeHolder_LifterNotRaised";
            }
        }
        #endregion
        #region Configuration_GSTSpeStation2_VialTypeNotSet	
        /// <summary>
        /// Returns "Configuration_GSTSpeStation2_VialTypeNotSet"; trailing whitespace in the region
        /// label above has no effect on the key.
        /// </summary>
        public static string Configuration_GSTSpeStation2_VialTypeNotSet
        {
            get
            {
                return "Configuration_GSTSpeStation2_VialTypeNotSet";
            }
        }
        #endregion
        #region GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUknown
        /// <summary>
        /// Returns "GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUknown", spelled
        /// exactly as the property name, including its final word.
        /// </summary>
        public static string GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUknown
        {
            get
            {
                return "GSTSpeStation2_TargetPosUnknownBecauseCarrierOrLifterPosUknown";
            }
        }
        #endregion
        #region GSTSpeStation2_UnknownCurrentPosition
        /// <summary>
        /// Returns "GSTSpeStation2_UnknownCurrentPosition".
        /// </summary>
        public static string GSTSpeStation2_UnknownCurrentPosition
        {
            get
            {
                return "GSTSpeStation2_UnknownCurrentPosition";
            }
        }

        #endregion

        #region Configuration_LinerInjector_LinerTypeNotSet
        /// <summary>
        /// Returns "Configuration_LinerInjector_LinerTypeNotSet"; the plain LinerTypeNotSet and
        /// Configuration_GLSLinexCDCS_LinerTypeNotSet are separate keys.
        /// </summary>
        public static string Configuration_LinerInjector_LinerTypeNotSet
        {
            get
            {
                return "Configuration_LinerInjector_LinerTypeNotSet";
            }
        }
        #endregion

        #region ActivityMessage_CollisionAvoidanceXUnknown
        /// <summary>
        /// Returns "ActivityMessage_CollisionAvoidanceXUnknown".
        /// </summary>
        public static string ActivityMessage_CollisionAvoidanceXUnknown
        {
            get
            {
                return "ActivityMessage_CollisionAvoidanceXUnknown";
            }
        }
        #endregion

        #region LinerTypeNotSet
        /// <summary>
        /// Returns "LinerTypeNotSet".
        /// </summary>
        public static string LinerTypeNotSet
        {
            get
            {
                return "LinerTypeNotSet";
            }
        }

        #endregion

        #region GSTMoveSpeStationCarrier_RobotArmOnCartridge
        /// <summary>
        /// Returns "GSTMoveSpeStationCarrier_RobotArmOnCartridge"; the Lifter variant follows with
        /// the same ending.
        /// </summary>
        public static string GSTMoveSpeStationCarrier_RobotArmOnCartridge
        {
            get
            {
                return "GSTMoveSpeStationCarrier_RobotArmOnCartridge";
            }
        }
        #endregion

        #region GSTMoveSpeStationLifter_RobotArmOnCartridge
        /// <summary>
        /// Returns "GSTMoveSpeStationLifter_RobotArmOnCartridge".
        /// </summary>
        public static string GSTMoveSpeStationLifter_RobotArmOnCartridge
        {
            get
            {
                return "GSTMoveSpeStationLifter_RobotArmOnCartridge";
            }
        }
        #endregion

        #region MessageStopDeactivated...
        /// <summary>
        /// Returns "MessageStopDeactivated".
        /// </summary>
        public static string MessageStopDeactivated
        {
            get
            {
                return "MessageStopDeactivated";
            }
        }
        #endregion

        #region StartPurgeSyringe
        /// <summary>
        /// Returns "StartPurgeSyringe_IncorrectVoltage".
        /// </summary>
        public static string StartPurgeSyringe_IncorrectVoltage
        {
            get
            {
                return "StartPurgeSyringe_IncorrectVoltage";
            }
        }
        #endregion

        #region PickParkTool_SlotNotTaught...
        /// <summary>
        /// Returns "PickParkTool_SlotNotTaught", whose prefix matches neither PickTool_ nor
        /// ParkTool_.
        /// </summary>
        public static string PickParkTool_SlotNotTaught
        {
            get
            {
                return "PickParkTool_SlotNotTaught";
            }
        }

        #endregion

        #region GSTGripperCheck...
        /// <summary>
        /// Returns "GSTGripperCheck_InvalidNeedleGuideType_GripperDetected"; the next key inserts
        /// "Not", so this one is not a prefix of it.
        /// </summary>
        public static string GSTGripperCheck_InvalidNeedleGuideType_GripperDetected
        {
            get
            {
                return "GSTGripperCheck_InvalidNeedleGuideType_GripperDetected";
            }
        }

        /// <summary>
        /// Returns "GSTGripperCheck_InvalidNeedleGuideType_GripperNotDetected".
        /// </summary>
        public static string GSTGripperCheck_InvalidNeedleGuideType_GripperNotDetected
        {
            get
            {
                return "GSTGripperCheck_InvalidNeedleGuideType_GripperNotDetected";
            }
        }

        #endregion

        #region ActivityMessage_ParameterOutOfRange2
        /// <summary>
        /// Returns "ActivityMessage_ParameterOutOfRange2".
        /// </summary>
        public static string ActivityMessage_ParameterOutOfRange2
        {
            get
            {
                return "ActivityMessage_ParameterOutOfRange2";
            }
        }
        #endregion

        #region CalibrateTemperature_MaximalTempDifferenceExceeded
        /// <summary>
        /// Returns "CalibrateTemperature_MaximalTempDifferenceExceeded".
        /// </summary>
        public static string CalibrateTemperature_MaximalTempDifferenceExceeded
        {
            get
            {
                return "CalibrateTemperature_MaximalTempDifferenceExceeded";
            }
        }

        #endregion
        #region CalibrateTemperature_TemperaturesCannotBeEqual
        /// <summary>
        /// Returns "CalibrateTemperature_TemperaturesCannotBeEqual".
        /// </summary>
        public static string CalibrateTemperature_TemperaturesCannotBeEqual
        {
            get
            {
                return "CalibrateTemperature_TemperaturesCannotBeEqual";
            }
        }

        #endregion

        #region ActivityMessage_MoveCurrentTooLow
        /// <summary>
        /// Returns "ActivityMessage_MoveCurrentTooLow".
        /// </summary>
        public static string ActivityMessage_MoveCurrentTooLow
        {
            get
            {
                return "ActivityMessage_MoveCurrentTooLow";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_TemperatureInName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_TemperatureInName", first of eight
        /// IOExtensionModuleDescription_ keys, each ending in "Name" and each in its own region.
        /// </summary>
        public static string IOExtensionModuleDescription_TemperatureInName
        {
            get
            {
                return "IOExtensionModuleDescription_TemperatureInName";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_ADCVoltageInName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_ADCVoltageInName".
        /// </summary>
        public static string IOExtensionModuleDescription_ADCVoltageInName
        {
            get
            {
                return "IOExtensionModuleDescription_ADCVoltageInName";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_VoltageOutName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_VoltageOutName".
        /// </summary>
        public static string IOExtensionModuleDescription_VoltageOutName
        {
            get
            {
                return "IOExtensionModuleDescription_VoltageOutName";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_SWOutName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_SWOutName".
        /// </summary>
        public static string IOExtensionModuleDescription_SWOutName
        {
            get
            {
                return "IOExtensionModuleDescription_SWOutName";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_TTLInName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_TTLInName".
        /// </summary>
        public static string IOExtensionModuleDescription_TTLInName
        {
            get
            {
                return "IOExtensionModuleDescription_TTLInName";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_TTLOutName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_TTLOutName".
        /// </summary>
        public static string IOExtensionModuleDescription_TTLOutName
        {
            get
            {
                return "IOExtensionModuleDescription_TTLOutName";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_TemperatureCtrlName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_TemperatureCtrlName".
        /// </summary>
        public static string IOExtensionModuleDescription_TemperatureCtrlName
        {
            get
            {
                return "IOExtensionModuleDescription_TemperatureCtrlName";
            }
        }
        #endregion

        #region IOExtensionModuleDescription_StepperName
        /// <summary>
        /// Returns "IOExtensionModuleDescription_StepperName".
        /// </summary>
        public static string IOExtensionModuleDescription_StepperName
        {
            get
            {
                return "IOExtensionModuleDescription_StepperName";
            }
        }
        #endregion

        #region GetAnalogSignalADCValue_ADCValueNotSupported
        /// <summary>
        /// Returns "GetAnalogSignalADCValue_ADCValueNotSupported".
        /// </summary>
        public static string GetAnalogSignalADCValue_ADCValueNotSupported
        {
            get
            {
                return "GetAnalogSignalADCValue_ADCValueNotSupported";
            }
        }
        #endregion

        #region CoolDownTrap
        /// <summary>
        /// Returns "CoolDownTrap"; HeatTrap follows two regions later.
        /// </summary>
        public static string CoolDownTrap
        {
            get
            {
                return "CoolDownTrap";
            }
        }
        #endregion

        #region ExtractSample
        /// <summary>
        /// Returns "ExtractSample".
        /// </summary>
        public static string ExtractSample
        {
            get
            {
                return "ExtractSample";
            }
        }
        #endregion

        #region HeatTrap
        /// <summary>
        /// Returns "HeatTrap".
        /// </summary>
        public static string HeatTrap
        {
            get
            {
                return "HeatTrap";
            }
        }
        #endregion

        #region MoveToInjector
        /// <summary>
        /// Returns "MoveToInjector".
        /// </summary>
        public static string MoveToInjector
        {
            get
            {
                return "MoveToInjector";
            }
        }
        #endregion
        #region ReadBarcode_BarcodeMismatch
        /// <summary>
        /// Returns "ReadBarcode_BarcodeMismatch".
        /// </summary>
        public static string ReadBarcode_BarcodeMismatch
        {
            get
            {
                return "ReadBarcode_BarcodeMismatch";
            }
        }

        #endregion

        #region Activity_StepperIsMovingOrStopping
        /// <summary>
        /// Returns "Activity_StepperIsMovingOrStopping".
        /// </summary>
        public static string Activity_StepperIsMovingOrStopping
        {
            get
            {
                return "Activity_StepperIsMovingOrStopping";
            }
        }
        #endregion

        #region ActivityMessage_SetPump_FlowrateExceeded
        /// <summary>
        /// Returns "ActivityMessage_SetPump_FlowrateExceeded"; the BelowMin variant follows, and
        /// both share "ActivityMessage_SetPump_Flowrate".
        /// </summary>
        public static string ActivityMessage_SetPump_FlowrateExceeded
        {
            get
            {
                return "ActivityMessage_SetPump_FlowrateExceeded";
            }
        }

        #endregion

        #region ActivityMessage_SetPump_FlowrateBelowMin
        /// <summary>
        /// Returns "ActivityMessage_SetPump_FlowrateBelowMin".
        /// </summary>
        public static string ActivityMessage_SetPump_FlowrateBelowMin
        {
            get
            {
                return "ActivityMessage_SetPump_FlowrateBelowMin";
            }
        }

        #endregion

        #region Configuration_...
        /// <summary>
        /// Returns "IOExtensionModule_FunctionNotSet". The region label says Configuration_, but
        /// the key has no such prefix; IOExtensionModule_FunctionNotValid appears later.
        /// </summary>
        public static string IOExtensionModule_FunctionNotSet
        {
            get
            {
                return "IOExtensionModule_FunctionNotSet";
            }
        }
        #endregion

        #region MessageExportDeviceConfigFailed...
        /// <summary>
        /// Returns "MessageExportDeviceConfigFailed".
        /// </summary>
        public static string MessageExportDeviceConfigFailed
        {
            get
            {
                return "MessageExportDeviceConfigFailed";
            }
        }
        #endregion

        #region ImportImportExportDeviceConfig...

        /// <summary>
        /// Returns "MessageImportExportDeviceConfigNoUsbDevice".
        /// </summary>
        public static string MessageImportExportDeviceConfigNoUsbDevice
        {
            get
            {
                return "MessageImportExportDeviceConfigNoUsbDevice";
            }
        }

        #endregion

        #region MessageImportDeviceConfigFailed...
        /// <summary>
        /// Returns "MessageImportDeviceConfigFailed".
        /// </summary>
        public static string MessageImportDeviceConfigFailed
        {
            get
            {
                return "MessageImportDeviceConfigFailed";
            }
        }
        #endregion

        #region MessageImportDeviceConfigFileNotFound...
        /// <summary>
        /// Returns "MessageImportDeviceConfigFileNotFound".
        /// </summary>
        public static string MessageImportDeviceConfigFileNotFound
        {
            get
            {
                return "MessageImportDeviceConfigFileNotFound";
            }
        }
        #endregion

        #region MessageImportExportDeviceConfigConfirmation...
        /// <summary>
        /// Returns "MessageImportExportDeviceConfigConfirmation";
        /// MessagePersistDeviceConfigConfirmation is the matching key for Persist.
        /// </summary>
        public static string MessageImportExportDeviceConfigConfirmation
        {
            get
            {
                return "MessageImportExportDeviceConfigConfirmation";
            }
        }
        #endregion

        #region HardwareCheck_PalDrawerCtrl...

        /// <summary>
        /// Returns "HardwareCheck_PalDrawerCtrl_Sensor1Defect", first of six numbered sensor keys
        /// that differ only in the digit.
        /// </summary>
        public static string HardwareCheck_PalDrawerCtrl_Sensor1Defect
        {
            get
            {
                return "HardwareCheck_PalDrawerCtrl_Sensor1Defect";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_PalDrawerCtrl_Sensor2Defect".
        /// </summary>
        public static string HardwareCheck_PalDrawerCtrl_Sensor2Defect
        {
            get
            {
                return "HardwareCheck_PalDrawerCtrl_Sensor2Defect";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_PalDrawerCtrl_Sensor3Defect".
        /// </summary>
        public static string HardwareCheck_PalDrawerCtrl_Sensor3Defect
        {
            get
            {
                return "HardwareCheck_PalDrawerCtrl_Sensor3Defect";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_PalDrawerCtrl_Sensor4Defect".
        /// </summary>
        public static string HardwareCheck_PalDrawerCtrl_Sensor4Defect
        {
            get
            {
                return "HardwareCheck_PalDrawerCtrl_Sensor4Defect";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_PalDrawerCtrl_Sensor5Defect".
        /// </summary>
        public static string HardwareCheck_PalDrawerCtrl_Sensor5Defect
        {
            get
            {
                return "HardwareCheck_PalDrawerCtrl_Sensor5Defect";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_PalDrawerCtrl_Sensor6Defect".
        /// </summary>
        public static string HardwareCheck_PalDrawerCtrl_Sensor6Defect
        {
            get
            {
                return "HardwareCheck_PalDrawerCtrl_Sensor6Defect";
            }
        }

        #endregion

        #region IOExtensionModule_FunctionNotValid
        /// <summary>
        /// Returns "IOExtensionModule_FunctionNotValid".
        /// </summary>
        public static string IOExtensionModule_FunctionNotValid
        {
            get
            {
                return "IOExtensionModule_FunctionNotValid";
            }
        }
        #endregion

        #region MessagePersistCompleted...

        /// <summary>
        /// Returns "MessagePersistCompleted".
        /// </summary>
        public static string MessagePersistCompleted
        {
            get
            {
                return "MessagePersistCompleted";
            }
        }

        #endregion

        #region MessagePersistDeviceConfigConfirmation...

        /// <summary>
        /// Returns "MessagePersistDeviceConfigConfirmation".
        /// </summary>
        public static string MessagePersistDeviceConfigConfirmation
        {
            get
            {
                return "MessagePersistDeviceConfigConfirmation";
            }
        }

        #endregion

        #region MessagePersistDeviceConfigFailed...

        /// <summary>
        /// Returns "MessagePersistDeviceConfigFailed".
        /// </summary>
        public static string MessagePersistDeviceConfigFailed
        {
            get
            {
                return "MessagePersistDeviceConfigFailed";
            }
        }

        #endregion

        #region SetTemperature_ToolNotMounted
        /// <summary>
        /// Returns "SetTemperature_ToolNotMounted".
        /// </summary>
        public static string SetTemperature_ToolNotMounted
        {
            get
            {
                return "SetTemperature_ToolNotMounted";
            }
        }
        #endregion

        #region HardwareCheck_PalInterfaceModule...

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_Halfbridge1Defect", first of three numbered
        /// halfbridge keys for this module, against four for PalToolControl.
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_Halfbridge1Defect
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_Halfbridge1Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_Halfbridge2Defect".
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_Halfbridge2Defect
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_Halfbridge2Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_Halfbridge3Defect".
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_Halfbridge3Defect
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_Halfbridge3Defect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_ImpedanceHB1OutOfRange".
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_ImpedanceHB1OutOfRange
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_ImpedanceHB1OutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_ImpedanceHB2OutOfRange".
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_ImpedanceHB2OutOfRange
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_ImpedanceHB2OutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_ImpedanceHB3OutOfRange".
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_ImpedanceHB3OutOfRange
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_ImpedanceHB3OutOfRange";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_StepperIcTempLimit".
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_StepperIcTempLimit
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_StepperIcTempLimit";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalInterfaceModule_TempSensDefect".
        /// </summary>
        public static string HardwareCheck_PalInterfaceModule_TempSensDefect
        {
            get
            {
                return "HardwareCheck_PalInterfaceModule_TempSensDefect";
            }
        }

        #endregion

        #region InjectSampleLc_WrongInjector...
        /// <summary>
        /// Returns "InjectSampleLc_WrongInjector".
        /// </summary>
        public static string InjectSampleLc_WrongInjector
        {
            get
            {
                return "InjectSampleLc_WrongInjector";
            }
        }

        #endregion

        #region ActivityMessage_HomeSteppers
        /// <summary>
        /// Returns "ActivityMessage_HomeSteppers"; HomeStepper_HomeSpeedNotConfigured uses the
        /// singular and a different prefix.
        /// </summary>
        public static string ActivityMessage_HomeSteppers
        {
            get
            {
                return "ActivityMessage_HomeSteppers";
            }
        }
        #endregion

        #region MessageExportTemplateOverwrite...

        /// <summary>
        /// Returns "MessageExportTemplateOverwrite"; the next key appends "All" to this exact text.
        /// </summary>
        public static string MessageExportTemplateOverwrite
        {
            get
            {
                return "MessageExportTemplateOverwrite";
            }
        }

        #endregion

        #region MessageExportTemplateOverwriteAll...

        /// <summary>
        /// Returns "MessageExportTemplateOverwriteAll".
        /// </summary>
        public static string MessageExportTemplateOverwriteAll
        {
            get
            {
                return "MessageExportTemplateOverwriteAll";
            }
        }

        #endregion

        #region MessageChangeToolFailed

        /// <summary>
        /// Returns "MessageChangeToolFailed".
        /// </summary>
        public static string MessageChangeToolFailed
        {
            get
            {
                return "MessageChangeToolFailed";
            }
        }
        #endregion

        #region MessageDualHeadChangeToolFailed

        /// <summary>
        /// Returns "MessageDualHeadChangeToolFailed".
        /// </summary>
        public static string MessageDualHeadChangeToolFailed
        {
            get
            {
                return "MessageDualHeadChangeToolFailed";
            }
        }
        #endregion

        #region MessageParkToolFailed

        /// <summary>
        /// Returns "MessageParkToolFailed".
        /// </summary>
        public static string MessageParkToolFailed
        {
            get
            {
                return "MessageParkToolFailed";
            }
        }
        #endregion

        #region ParkTool_WrongHead
        /// <summary>
        /// Returns "ParkTool_WrongHead".
        /// </summary>
        public static string ParkTool_WrongHead
        {
            get
            {
                return "ParkTool_WrongHead";
            }
        }
        #endregion

        #region SetMaxTemperature_LowerThanActualOrSetpoint...

        /// <summary>
        /// Returns "SetMaxTemperature_LowerThanActualOrSetpoint".
        /// </summary>
        public static string SetMaxTemperature_LowerThanActualOrSetpoint
        {
            get
            {
                return "SetMaxTemperature_LowerThanActualOrSetpoint";
            }
        }

        #endregion

        #region General_Teaching_DrawerNotOpen...

        /// <summary>
        /// Returns "General_Teaching_DrawerNotOpen", the only key with the "General_" prefix.
        /// </summary>
        public static string General_Teaching_DrawerNotOpen
        {
            get
            {
                return "General_Teaching_DrawerNotOpen";
            }
        }

        #endregion

        #region ToolLcP_PumpUnavailable...
        /// <summary>
        /// Returns "ToolLcP_PumpUnavailable".
        /// </summary>
        public static string ToolLcP_PumpUnavailable
        {
            get
            {
                return "ToolLcP_PumpUnavailable";
            }
        }
        #endregion

        #region RackTypeNotSet...
        /// <summary>
        /// Returns "RackTypeNotSet"; it is contained in RackTypeCheck_RackTypeNotAllowed only as
        /// far as "RackTypeNot", so neither key is a prefix of the other.
        /// </summary>
        public static string RackTypeNotSet
        {
            get
            {
                return "RackTypeNotSet";
            }
        }
        #endregion

        #region ConditionITEX...
        /// <summary>
        /// Returns "ConditionITEX", keeping the capitals exactly as in the property name.
        /// </summary>
        public static string ConditionITEX
        {
            get
            {
                return "ConditionITEX";
            }
        }

        #endregion

        #region ActivityExecution_...

        /// <summary>
        /// Returns "SetAgitator". Its region is labelled ActivityExecution_, but the key has no
        /// such prefix; SetAgitator_UndefinedTarget begins with this text.
        /// </summary>
        public static string SetAgitator
        {
            get
            {
                return "SetAgitator";
            }
        }

        #endregion

        #region MessageResetFailed...
        /// <summary>
        /// Returns "MessageResetFailed".
        /// </summary>
        public static string MessageResetFailed
        {
            get
            {
                return "MessageResetFailed";
            }
        }

        #endregion

        #region HomeStepper_HomeSpeedNotConfigured...
        /// <summary>
        /// Returns "HomeStepper_HomeSpeedNotConfigured".
        /// </summary>
        public static string HomeStepper_HomeSpeedNotConfigured
        {
            get
            {
                return "HomeStepper_HomeSpeedNotConfigured";
            }
        }

        #endregion

        #region ActivityMessage_...
        /// <summary>
        /// Returns "ActivityMessage_TargetStop".
        /// </summary>
        public static string ActivityMessage_TargetStop
        {
            get
            {
                return "ActivityMessage_TargetStop";
            }
        }
        #endregion

        #region ActivityMessage_TempCalibResetToFactory...
        /// <summary>
        /// Returns "ActivityMessage_TempCalibResetToFactory".
        /// </summary>
        public static string ActivityMessage_TempCalibResetToFactory
        {
            get
            {
                return "ActivityMessage_TempCalibResetToFactory";
            }
        }
        #endregion

        #region StepperAxis_HardwarePositionLimitExceeded...
        /// <summary>
        /// Returns "StepperAxis_HardwarePositionLimitExceeded".
        /// </summary>
        public static string StepperAxis_HardwarePositionLimitExceeded
        {
            get
            {
                return "StepperAxis_HardwarePositionLimitExceeded";
            }
        }
        #endregion

        #region MountTool_BentPlunger...

        /// <summary>
        /// Returns "MountTool_BentPlunger".
        /// </summary>
        public static string MountTool_BentPlunger
        {
            get
            {
                return "MountTool_BentPlunger";
            }
        }

        #endregion

        #region ActivityMessage_...

        /// <summary>
        /// Returns "ActivityMessage_FillingStrokes", distinct from the plain FillingStrokes key.
        /// </summary>
        public static string ActivityMessage_FillingStrokes
        {
            get
            {
                return "ActivityMessage_FillingStrokes";
            }
        }

        #endregion

        #region GripperGripUtility...
        /// <summary>
        /// Returns "GripperGripUtility_ToolNotMounted".
        /// </summary>
        public static string GripperGripUtility_ToolNotMounted
        {
            get
            {
                return "GripperGripUtility_ToolNotMounted";
            }
        }
        #endregion

        #region GripperReleaseUtility...
        /// <summary>
        /// Returns "GripperReleaseUtility_ToolNotMounted".
        /// </summary>
        public static string GripperReleaseUtility_ToolNotMounted
        {
            get
            {
                return "GripperReleaseUtility_ToolNotMounted";
            }
        }
        #endregion

        #region GSTStirredAgitator_CannotStirAndAgitateSim...

        /// <summary>
        /// Returns "GSTStirredAgitator_CannotStirAndAgitateSim", keeping the shortened last word
        /// exactly as in the property name.
        /// </summary>
        public static string GSTStirredAgitator_CannotStirAndAgitateSim
        {
            get
            {
                return "GSTStirredAgitator_CannotStirAndAgitateSim";
            }
        }

        #endregion

        #region HardwareCheck_PalHeat...

        /// <summary>
        /// Returns "HardwareCheck_PalHeat_HalfbridgeDefect"; it parallels
        /// HardwareCheck_StepHeat_HalfbridgeDefect with a different middle segment.
        /// </summary>
        public static string HardwareCheck_PalHeat_HalfbridgeDefect
        {
            get
            {
                return "HardwareCheck_PalHeat_HalfbridgeDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalHeat_HeaterCartdridgeDefect".
        /// </summary>
        public static string HardwareCheck_PalHeat_HeaterCartdridgeDefect
        {
            get
            {
                return "HardwareCheck_PalHeat_HeaterCartdridgeDefect";
            }
        }

        /// <summary>
        /// Returns "HardwareCheck_PalHeat_TempSensDefect".
        /// </summary>
        public static string HardwareCheck_PalHeat_TempSensDefect
        {
            get
            {
                return "HardwareCheck_PalHeat_TempSensDefect";
            }
        }

        #endregion

        #region Configuration_Stirrer_VialTypeNotSet

        /// <summary>
        /// Returns "Configuration_Stirrer_VialTypeNotSet".
        /// </summary>
        public static string Configuration_Stirrer_VialTypeNotSet
        {
            get
            {
                return "Configuration_Stirrer_VialTypeNotSet";
            }
        }

        #endregion

        #region Activity_InvalidTool...

        /// <summary>
        /// Returns "Activity_InvalidTool"; Activity_WrongTool, the final member, is a separate key.
        /// </summary>
        public static string Activity_InvalidTool
        {
            get
            {
                return "Activity_InvalidTool";
            }
        }
        #endregion

        #region StandbyTemperatureIsSwitchedOff

        /// <summary>
        /// Returns "StandbyTemperatureIsSwitchedOff".
        /// </summary>
        public static string StandbyTemperatureIsSwitchedOff
        {
            get
            {
                return "StandbyTemperatureIsSwitchedOff";
            }
        }

        #endregion

        #region PenetrateObject_InvalidTarget...

        /// <summary>
        /// Returns "PenetrateObject_InvalidTarget".
        /// </summary>
        public static string PenetrateObject_InvalidTarget
        {
            get
            {
                return "PenetrateObject_InvalidTarget";
            }
        }
        #endregion

        #region Configuration_GLSLinexCDCS_LinerTypeNotSet...

        /// <summary>
        /// Returns "Configuration_GLSLinexCDCS_LinerTypeNotSet"; the SignalNotSet variant follows
        /// with the same two leading segments.
        /// </summary>
        public static string Configuration_GLSLinexCDCS_LinerTypeNotSet
        {
            get
            {
                return "Configuration_GLSLinexCDCS_LinerTypeNotSet";
            }
        }

        #endregion

        #region Configuration_GLSLinexCDCS_SignalNotSet

        /// <summary>
        /// Returns "Configuration_GLSLinexCDCS_SignalNotSet".
        /// </summary>
        public static string Configuration_GLSLinexCDCS_SignalNotSet
        {
            get
            {
                return "Configuration_GLSLinexCDCS_SignalNotSet";
            }
        }
        #endregion

        #region GLSLinexCDCS_WaitOnReadyTimeout

        /// <summary>
        /// Returns "GLSLinexCDCS_WaitOnReadyTimeout", without the Configuration_ prefix of its
        /// neighbours.
        /// </summary>
        public static string GLSLinexCDCS_WaitOnReadyTimeout
        {
            get
            {
                return "GLSLinexCDCS_WaitOnReadyTimeout";
            }
        }

        #endregion

        #region ...HardwareCheck_PalHeat...
        /// <summary>
        /// Returns "HardwareCheck_StepHeat_DriveBeltWarning"; the region label names PalHeat, but
        /// the key uses the StepHeat segment.
        /// </summary>
        public static string HardwareCheck_StepHeat_DriveBeltWarning
        {
            get
            {
                return "HardwareCheck_StepHeat_DriveBeltWarning";
            }
        }
        #endregion

        #region ...HardwareCheck_Pal...
        /// <summary>
        /// Returns "HardwareCheck_DefectSyringeHeater"; the next key begins with this whole text
        /// and adds "TempSensor".
        /// </summary>
        public static string HardwareCheck_DefectSyringeHeater
        {
            get
            {
                return "HardwareCheck_DefectSyringeHeater";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_DefectSyringeHeaterTempSensor".
        /// </summary>
        public static string HardwareCheck_DefectSyringeHeaterTempSensor
        {
            get
            {
                return "HardwareCheck_DefectSyringeHeaterTempSensor";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_DefectTrapHeater", which prefixes the TempSensor key that follows
        /// in the same way.
        /// </summary>
        public static string HardwareCheck_DefectTrapHeater
        {
            get
            {
                return "HardwareCheck_DefectTrapHeater";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_DefectTrapHeaterTempSensor".
        /// </summary>
        public static string HardwareCheck_DefectTrapHeaterTempSensor
        {
            get
            {
                return "HardwareCheck_DefectTrapHeaterTempSensor";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_InvalidConfiguration".
        /// </summary>
        public static string HardwareCheck_InvalidConfiguration
        {
            get
            {
                return "HardwareCheck_InvalidConfiguration";
            }
        }
        #endregion

        #region Activity_DeviceMalfunction...
        /// <summary>
        /// Returns "Activity_DeviceMalfunction".
        /// </summary>
        public static string Activity_DeviceMalfunction
        {
            get
            {
                return "Activity_DeviceMalfunction";
            }
        }
        #endregion

        #region HardwareCheck_PalToolLcP...
        /// <summary>
        /// Returns "HardwareCheck_DefectLoopValve". The region label names PalToolLcP, but these
        /// four keys carry no module segment.
        /// </summary>
        public static string HardwareCheck_DefectLoopValve
        {
            get
            {
                return "HardwareCheck_DefectLoopValve";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_DefectValve"; it is a suffix of the other Defect...Valve keys
        /// here but a prefix of none of them.
        /// </summary>
        public static string HardwareCheck_DefectValve
        {
            get
            {
                return "HardwareCheck_DefectValve";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_DefectWashSelectorValve".
        /// </summary>
        public static string HardwareCheck_DefectWashSelectorValve
        {
            get
            {
                return "HardwareCheck_DefectWashSelectorValve";
            }
        }
        /// <summary>
        /// Returns "HardwareCheck_DefectWashValve".
        /// </summary>
        public static string HardwareCheck_DefectWashValve
        {
            get
            {
                return "HardwareCheck_DefectWashValve";
            }
        }
        #endregion

        #region TravelConstraints_Violated
        /// <summary>
        /// Returns "TravelConstraints_Violated".
        /// </summary>
        public static string TravelConstraints_Violated
        {
            get
            {
                return "TravelConstraints_Violated";
            }
        }
        #endregion

        #region PenetrateObject_NoCocInjector...
        /// <summary>
        /// Returns "PenetrateObject_NoCocInjector"; the next region's PenetrateObject_NoCocTool
        /// differs only in its last word.
        /// </summary>
        public static string PenetrateObject_NoCocInjector
        {
            get
            {
                return "PenetrateObject_NoCocInjector";
            }
        }
        #endregion

        #region PenetrateObject_NoCocTool...
        /// <summary>
        /// Returns "PenetrateObject_NoCocTool".
        /// </summary>
        public static string PenetrateObject_NoCocTool
        {
            get
            {
                return "PenetrateObject_NoCocTool";
            }
        }
        #endregion

        #region HeatStirrer...
        /// <summary>
        /// Returns "HeatStirrer".
        /// </summary>
        public static string HeatStirrer
        {
            get
            {
                return "HeatStirrer";
            }
        }
        #endregion

        #region PenetrateObject_NoArrowInjector
        /// <summary>
        /// Returns "PenetrateObject_NoArrowInjector".
        /// </summary>
        public static string PenetrateObject_NoArrowInjector
        {
            get
            {
                return "PenetrateObject_NoArrowInjector";
            }
        }
        #endregion

        #region SetRotator_RotatorNotHomed...

        /// <summary>
        /// Returns "SetRotator_RotatorNotHomed".
        /// </summary>
        public static string SetRotator_RotatorNotHomed
        {
            get
            {
                return "SetRotator_RotatorNotHomed";
            }
        }

        #endregion

        #region SetRotator_IntermittenceNotSupported...
        /// <summary>
        /// Returns "SetRotator_IntermittenceNotSupported".
        /// </summary>
        public static string SetRotator_IntermittenceNotSupported
        {
            get
            {
                return "SetRotator_IntermittenceNotSupported";
            }
        }

        #endregion

        #region GLSIsLinerCapped_TargetMustBeALiner
        /// <summary>
        /// Returns "GLSIsLinerCapped_TargetMustBeALiner"; GLSSetLinerState_TargetMustBeALiner
        /// shares the ending under a different prefix.
        /// </summary>
        public static string GLSIsLinerCapped_TargetMustBeALiner
        {
            get
            {
                return "GLSIsLinerCapped_TargetMustBeALiner";
            }
        }

        #endregion

        #region GLSSetLinerState_TargetMustBeALiner
        /// <summary>
        /// Returns "GLSSetLinerState_TargetMustBeALiner".
        /// </summary>
        public static string GLSSetLinerState_TargetMustBeALiner
        {
            get
            {
                return "GLSSetLinerState_TargetMustBeALiner";
            }
        }

        #endregion

        #region Activity_WrongTool
        /// <summary>
        /// Returns "Activity_WrongTool", the bare form of the "_WrongTool" suffix that many other
        /// keys carry after their own prefixes.
        /// </summary>
        public static string Activity_WrongTool
        {
            get
            {
                return "Activity_WrongTool";
            }
        }
        #endregion
    }
}
