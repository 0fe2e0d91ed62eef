namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using System;

    /// <summary>
    /// A remote barcode reader that is not attached to any specific module.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "BarcodeScannerDescription")]
    internal class BarcodeScanner : DynamicModule {

        internal BarcodeScanner() {
        }

        /// <summary>
        /// Must match the description name in the DriverModelObject attribute.
        /// </summary>
        public static string TypeName {
            get { return "BarcodeScannerDescription"; }
        }

        private static DriverModelObjectAttribute Metadata {
            get { return typeof(BarcodeScanner).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        /// <summary>
        /// Bitmask to signal the mount process from device's view.
        /// </summary>
        public System.Int32? DeviceWriteMapId {
            // Null when no Int32 is stored under "DeviceWriteMapId".
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("DeviceWriteMapId", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Not all device-specific error codes will be explained here, but rather in the respective device's RIP.
        /// </summary>
        public DeviceErrorOptions DeviceError_Enum {
            // Enum.Parse throws when DeviceError is null. Undeclared codes come back as unnamed
            // values, so check HasValue first and use Enum.IsDefined if you need a named member.
            get { return ((DeviceErrorOptions)(Enum.Parse(typeof(DeviceErrorOptions), DeviceError.ToString()))); }
        }
        public System.Int32? DeviceError {
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("DeviceError", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Generic state compliant with CiA 402
        /// </summary>
        public DeviceStateOptions DeviceState_Enum {
            // Throws when DeviceState is null; undeclared numbers pass through as unnamed values.
            get { return ((DeviceStateOptions)(Enum.Parse(typeof(DeviceStateOptions), DeviceState.ToString()))); }
        }
        public System.Int32? DeviceState {
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("DeviceState", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Use this to disable the audio feedback of the scanner
        /// </summary>
        public System.Boolean? BeepAfterDecode {
            // Despite the summary's wording, this property only reads the flag: true means a beep
            // after decoding, false means silent, and null means unknown.
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("BeepAfterDecode", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// If set, the bidirectionalholder of the scanner is activated, which means that barcode can be decoded also if their rotated by 180°.
        /// </summary>
        public System.Boolean? BidirectionalRedundancy {
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("BidirectionalRedundancy", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Globally enables or disables wide angle scan mode
        /// </summary>
        public System.Boolean? IsWideAngle {
            get {
                System.Boolean value;
                if (TryGetValue<System.Boolean>("IsWideAngle", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Codes 0 to 24 match the DriveV list, but 128 here means ScannerCommError, not the
        /// encoder magnetic level error. Do not convert codes between the two enums by number.
        /// </summary>
        public enum DeviceErrorOptions {
            None = 0,
            PllNotLocked = 1,
            ComputingTime = 2,
            I2tLimitMotorOrDrive = 3,
            CurrentLimitMotorOrDrive = 4,
            BridgeVoltageOutOfRange = 5,
            BridgeOverCurrentLimit = 6,
            TemperatureLimit = 7,
            VoltageOutOfRange = 8,
            ExternalError = 9,
            NoValidTamaCodeAvailable = 10,
            InvalidPersistentParameters = 11,
            TamaOutOfMemory = 12,
            TamaDivisionByZero = 13,
            TamaNullReference = 14,
            TamaIndexOutOfRange = 15,
            TamaCorruptedState = 16,
            MonitorIsNotRunning = 17,
            InvalidEepromData = 18,
            EepromWriteOperationFailed = 19,
            SafeTorqueOffActiveWarning = 20,
            SafeTorqueOffInconsistent = 21,
            SafeTorqueOffStartupTestFailure = 22,
            SafeTorqueOffPulseTestFailure = 23,
            SafeTorqueOffTemperatureLimit = 24,
            ScannerCommError = 128,
        }
        
        /// <summary>
        /// Same numbering as DriveV.DeviceStateOptions, but it is a separate type, so conversion
        /// needs an explicit cast.
        /// </summary>
        public enum DeviceStateOptions {
            StartUp = -1,
            NotReadyToSwitchOn = 0,
            ReadyToSwitchOn = 1,
            Operational = 2,
            FaultReactionActive = 3,
            FaultPending = 4,
        }
    }
}
