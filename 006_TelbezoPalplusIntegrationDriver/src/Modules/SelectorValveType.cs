/*
 * Describes a selector valve type: port count, home port, the offset of port 1, the direction in
 * which ports are counted, switch time and the IsImmutable and IsEmbeddedResource flags. Each
 * getter reads one key named as the property through the inherited TryGetValue and returns null on
 * a failed lookup. PortCountDirection keeps the raw number, and PortCountDirection_Enum parses it
 * into PortCountDirectionOptions. It implements IValveType and registers under
 * "SelectorValveTypeDescription" in its Table attribute.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Security.Permissions;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    /// <summary>
    /// Definition of SelectorValveType resource type.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Table, "SelectorValveTypeDescription")]
    public class SelectorValveType : DynamicModule, IValveType
    {
        #pragma warning disable 1591 // Disables missing XML comment warnings for members in SelectorValveType

        internal SelectorValveType()
        {
        }

        #region Static

        public static string TypeName
        {
            get
            {
                // Same literal as the attribute name.
                return "SelectorValveTypeDescription";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (DriverModelObjectAttribute)typeof(SelectorValveType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        #endregion

        #region Instance properties


        public Boolean? IsImmutable
        {
            get
            {
                Boolean value;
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
                return TryGetValue("NumberOfPorts", out value) ? (Int32?)value : null;
            }
        }

        public Int32? HomePositionPort
        {
            get
            {
                Int32 value;
                // Not checked against NumberOfPorts here; a stored value passes through unchanged.
                return TryGetValue("HomePositionPort", out value) ? (Int32?)value : null;
            }
        }

        public Quantity OffsetPort1
        {
            get
            {
                Quantity value;
                // Only port 1 has an offset key in this class, unlike the eight in the dilutor
                // valve types.
                return TryGetValue("OffsetPort1", out value) ? value : null;
            }
        }

        /// <summary>
        /// <para>public enum PortCountDirectionOptions : int</para>
        /// <para>{</para>
        /// <para>    ClockWise = 1, // ClockWise</para>
        /// <para>    AntiClockWise = 2, // AntiClockWise</para>
        /// <para>}</para>
        /// </summary>
        public PortCountDirectionOptions PortCountDirection_Enum
        {
            get
            {
                // Converts the number to text and lets Enum.Parse map it back: a stored 1 gives
                // "1" and then ClockWise, and 2 gives AntiClockWise.
                return (PortCountDirectionOptions)Enum.Parse(typeof(PortCountDirectionOptions), PortCountDirection.ToString());
            }
        }

        public Int32? PortCountDirection
        {
            get
            {
                Int32 value;
                // The Int32? keeps the raw number available to callers, whatever it is.
                return TryGetValue("PortCountDirection", out value) ? (Int32?)value : null;
            }
        }

        public Quantity SwitchTime
        {
            get
            {
                Quantity value;
                return TryGetValue("SwitchTime", out value) ? value : null;
            }
        }

        /// <summary>
        /// Members start at 1; numbers stored under PortCountDirection map to members by value.
        /// </summary>
        public enum PortCountDirectionOptions : int
        {
            ClockWise = 1,
            AntiClockWise = 2,
        }



        #endregion

        #pragma warning restore 1591 // Restores missing XML comment warnings for members in SelectorValveType
    }
}
