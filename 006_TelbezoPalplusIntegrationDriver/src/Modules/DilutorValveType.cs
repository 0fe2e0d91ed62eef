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
        /// Internal, so instances can only be created inside this assembly.
        /// </summary>
        internal DilutorValveType()
        {
        }

        #region Static

        /// <summary>
        /// Must match the table name in the attribute on this class.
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
                // Throws if the attribute on this class is removed, because index 0 is read
                // without a check.
                return (DriverModelObjectAttribute)typeof(DilutorValveType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        #endregion

        #region Instance properties


        public Boolean? IsImmutable
        {
            get
            {
                Boolean temp;
                return TryGetValue("IsImmutable", out temp) ? (Boolean?)temp : null;
            }
        }

        public Boolean? IsEmbeddedResource
        {
            get
            {
                Boolean temp;
                return TryGetValue("IsEmbeddedResource", out temp) ? (Boolean?)temp : null;
            }
        }

        /// <summary>
        /// Each getter looks up its key by a string literal, so renaming a property keeps the old
        /// key. Null means the description does not set the value.
        /// </summary>
        public Int32? NumberOfPorts
        {
            get
            {
                Int32 temp;
                // The cast to Int32? gives both branches of the conditional the same type as null.
                return TryGetValue("NumberOfPorts", out temp) ? (Int32?)temp : null;
            }
        }

        /// <summary>
        /// Port numbers are returned as read, with no check against NumberOfPorts.
        /// </summary>
        public Int32? ToolPositionPort
        {
            get
            {
                Int32 temp;
                return TryGetValue("ToolPositionPort", out temp) ? (Int32?)temp : null;
            }
        }

        public Int32? HomePositionPort
        {
            get
            {
                Int32 temp;
                return TryGetValue("HomePositionPort", out temp) ? (Int32?)temp : null;
            }
        }

        public Int32? PlungerHomingPositionPort
        {
            get
            {
                Int32 temp;
                return TryGetValue("PlungerHomingPositionPort", out temp) ? (Int32?)temp : null;
            }
        }

        /// <summary>
        /// OffsetPort1 to OffsetPort8 are fixed keys; ports beyond eight have no offset property.
        /// </summary>
        public Quantity OffsetPort1
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort1", out temp) ? temp : null;
            }
        }

        public Quantity OffsetPort2
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort2", out temp) ? temp : null;
            }
        }

        public Quantity OffsetPort3
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort3", out temp) ? temp : null;
            }
        }

        public Quantity OffsetPort4
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort4", out temp) ? temp : null;
            }
        }

        public Quantity OffsetPort5
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort5", out temp) ? temp : null;
            }
        }

        public Quantity OffsetPort6
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort6", out temp) ? temp : null;
            }
        }

        public Quantity OffsetPort7
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort7", out temp) ? temp : null;
            }
        }

        public Quantity OffsetPort8
        {
            get
            {
                Quantity temp;
                return TryGetValue("OffsetPort8", out temp) ? temp : null;
            }
        }

        /// <summary>
        /// This type has no current port or drive position, unlike DilutorValve; it carries the
        /// IsImmutable and IsEmbeddedResource flags instead.
        /// </summary>
        public Quantity SwitchTime
        {
            get
            {
                Quantity temp;
                return TryGetValue("SwitchTime", out temp) ? temp : null;
            }
        }





        #endregion

        #pragma warning restore 1591 // Restores missing XML comment warnings for members in DilutorValveType
    }
}
