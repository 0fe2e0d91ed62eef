/*
 * Exposes the stored settings of one dilutor valve as read-only typed properties on top of the
 * keyed value store that DynamicModule supplies. The class attribute registers it as a Table model
 * object under the name "DilutorValveDescription", and TypeName repeats that string. Every
 * instance getter calls TryGetValue with a key spelled like the property itself and returns null
 * when that call reports failure, so callers must treat each value as optional. There are no
 * setters, so all state lives in the base class.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Security.Permissions;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    /// <summary>
    /// Definition of DilutorValve resource type.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Table, "DilutorValveDescription")]
    internal class DilutorValve : DynamicModule, IDilutorValve
    {
        #pragma warning disable 1591 // Disables missing XML comment warnings for members in DilutorValve

        /// <summary>
        /// Internal, so only code in this assembly can create instances; the body is empty, so
        /// every value seen through the getters comes from what DynamicModule holds.
        /// </summary>
        internal DilutorValve()
        {
        }

        #region Static

        /// <summary>
        /// Returns the same literal passed to the class attribute; changing one without the other
        /// leaves the two names out of step.
        /// </summary>
        public static string TypeName
        {
            get
            {
                return "DilutorValveDescription";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (DriverModelObjectAttribute)typeof(DilutorValve).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        #endregion

        #region Instance properties


        public Int32? NumberOfPorts
        {
            get
            {
                Int32 value;
                // The cast gives both branches of the conditional the type Int32?, so a failed
                // lookup becomes null and the out value is discarded in that case.
                return TryGetValue("NumberOfPorts", out value) ? (Int32?)value : null;
            }
        }

        public Quantity SwitchTime
        {
            get
            {
                Quantity value;
                // Quantity takes null without a cast; on a failed lookup null is returned whatever
                // the out parameter holds.
                return TryGetValue("SwitchTime", out value) ? value : null;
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

        public Int32? CurrentPositionPort
        {
            get
            {
                Int32 value;
                // Read from its own key like the other port numbers; nothing here checks it
                // against NumberOfPorts, so a stored 9 on an 8-port valve is returned unchanged.
                return TryGetValue("CurrentPositionPort", out value) ? (Int32?)value : null;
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
                // Each of the eight offset keys is read on its own, and their count is fixed at
                // eight rather than tied to NumberOfPorts, so a 6-port valve still exposes
                // OffsetPort7 and OffsetPort8, which are null whenever TryGetValue finds nothing
                // for them.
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

        public Quantity ValveDrivePosition
        {
            get
            {
                Quantity value;
                // Like CurrentPositionPort, this has no counterpart among the DilutorValveType
                // properties.
                return TryGetValue("ValveDrivePosition", out value) ? value : null;
            }
        }





        #endregion

        #pragma warning restore 1591 // Restores missing XML comment warnings for members in DilutorValve
    }
}
