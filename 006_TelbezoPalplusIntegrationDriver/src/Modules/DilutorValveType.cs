/*
 * Describes a dilutor valve type: its port count, the ports used for tool, home and plunger homing
 * positions, eight per-port offsets and a switch time, plus IsImmutable and IsEmbeddedResource
 * flags. The class attribute registers it as a Table model object under
 * "DilutorValveTypeDescription", and it implements IValveType like the other valve type classes
 * here. Each getter reads one key, named as the property, through the inherited TryGetValue and
 * yields null when the lookup fails. Unlike DilutorValve it has no current position or drive
 * position. The class is public while its constructor is internal, so outside code can read
 * instances but not create them.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Security.Permissions;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    /// <summary>
    /// Definition of DilutorValveType resource type.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Table, "DilutorValveTypeDescription")]
    public class DilutorValveType : DynamicModule, IValveType
    {
        #pragma warning disable 1591 // Disables missing XML comment warnings for members in DilutorValveType

        /// <summary>
        /// Empty internal constructor: all property values come through the inherited TryGetValue,
        /// and nothing is set here.
        /// </summary>
        internal DilutorValveType()
        {
        }

        #region Static

        /// <summary>
        /// Matches the name in the class attribute; keep both literals identical when renaming.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "DilutorValveTypeDescription";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (DriverModelObjectAttribute)typeof(DilutorValveType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        #endregion

        #region Instance properties


        public Boolean? IsImmutable
        {
            get
            {
                Boolean value;
                // Boolean? keeps a failed lookup, returned as null, distinct from a stored false;
                // the cast lets null be the conditional's other branch.
                return TryGetValue("IsImmutable", out value) ? (Boolean?)value : null;
            }
        }

        public Boolean? IsEmbeddedResource
        {
            get
            {
                Boolean value;
                return TryGetValue("IsEmbeddedResource", out value) ? (Boolean?)value : null;
            }
        }

        public Int32? NumberOfPorts
        {
            get
            {
                Int32 value;
                // Read independently of the port number properties below; nothing here keeps
                // ToolPositionPort, HomePositionPort or PlungerHomingPositionPort within
                // NumberOfPorts.
                return TryGetValue("NumberOfPorts", out value) ? (Int32?)value : null;
            }
        }

        public Int32? ToolPositionPort
        {
            get
            {
                Int32 value;
                return TryGetValue("ToolPositionPort", out value) ? (Int32?)value : null;
            }
        }

        public Int32? HomePositionPort
        {
            get
            {
                Int32 value;
                return TryGetValue("HomePositionPort", out value) ? (Int32?)value : null;
            }
        }

        public Int32? PlungerHomingPositionPort
        {
            get
            {
                Int32 value;
                return TryGetValue("PlungerHomingPositionPort", out value) ? (Int32?)value : null;
            }
        }

        public Quantity OffsetPort1
        {
            get
            {
                Quantity value;
                // Eight fixed offset keys regardless of NumberOfPorts; with 4 ports, OffsetPort5
                // to OffsetPort8 are still looked up and return whatever TryGetValue yields, or
                // null.
                return TryGetValue("OffsetPort1", out value) ? value : null;
            }
        }

        public Quantity OffsetPort2
        {
            get
            {
                Quantity value;
                return TryGetValue("OffsetPort2", out value) ? value : null;
            }
        }

        public Quantity OffsetPort3
        {
            get
            {
                Quantity value;
                return TryGetValue("OffsetPort3", out value) ? value : null;
            }
        }

        public Quantity OffsetPort4
        {
            get
            {
                Quantity value;
                return TryGetValue("OffsetPort4", out value) ? value : null;
            }
        }

        public Quantity OffsetPort5
        {
            get
            {
                Quantity value;
                return TryGetValue("OffsetPort5", out value) ? value : null;
            }
        }

        public Quantity OffsetPort6
        {
            get
            {
                Quantity value;
                return TryGetValue("OffsetPort6", out value) ? value : null;
            }
        }

        public Quantity OffsetPort7
        {
            get
            {
                Quantity value;
                return TryGetValue("OffsetPort7", out value) ? value : null;
            }
        }

        public Quantity OffsetPort8
        {
            get
            {
                Quantity value;
                return TryGetValue("OffsetPort8", out value) ? value : null;
            }
        }

        public Quantity SwitchTime
        {
            get
            {
                Quantity value;
                // Declared last here but read the same way as in DilutorValve; the order of
                // properties has no effect, since each lookup goes by its key only.
                return TryGetValue("SwitchTime", out value) ? value : null;
            }
        }





        #endregion

        #pragma warning restore 1591 // Restores missing XML comment warnings for members in DilutorValveType
    }
}
