namespace Telbezo.Palplus.Integration.Driver.Modules {
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using System;

    /// <summary>
    /// A Barcode reader is a attached to a module (like a visitor or an aligner) to read the line on a wafer near its edge.
    /// 
    /// This allows a table module to know which wafer is on it.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Module, "BarcodeReaderDescription")]
    public class BarcodeReader : DynamicModule, ITeachTarget {

        /// <summary>
        /// Implements ITeachTarget; only code inside this assembly can create instances.
        /// </summary>
        internal BarcodeReader() {
        }

        /// <summary>
        /// Must stay equal to the name in the DriverModelObject attribute on this class.
        /// </summary>
        public static string TypeName {
            get { return "BarcodeReaderDescription"; }
        }

        private static DriverModelObjectAttribute Metadata {
            get { return typeof(BarcodeReader).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }
        
        public ModeOptions Mode_Enum {
            // Throws ArgumentException when Mode is null. Numbers other than 0 and 1 come back as
            // unnamed ModeOptions values instead of throwing.
            get { return ((ModeOptions)(Enum.Parse(typeof(ModeOptions), Mode.ToString()))); }
        }
        public System.Int32? Mode {
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("Mode", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// The number of motor movements to use to perform a barcode reading before failing
        /// </summary>
        public System.Int32? Retries {
            // Counts motor movements, not time. Null means no value is configured.
            get {
                System.Int32 value;
                if (TryGetValue<System.Int32>("Retries", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// The speed of the barcode motor during a reading
        /// </summary>
        public Quantity Speed {
            get {
                Quantity value;
                if (TryGetValue<Quantity>("Speed", out value))
                    return value;
                return null;
            }
        }
        
        /// <summary>
        /// Values mirror the Int32 codes read from Mode.
        /// </summary>
        public enum ModeOptions {
            Single = 0,
            Double = 1,
        }
    }
}
