/*
 * Describes a two-position valve type with the same settings as LcInjectorValveType: load and
 * inject position quantities, a home position stored as an integer and parsed into
 * HomePositionOptions, switch time, move delay, a sync pin flag and the IsImmutable and
 * IsEmbeddedResource flags. Each getter reads one key named as the property through the inherited
 * TryGetValue and returns null on a failed lookup. It implements IValveType and registers under
 * "TwoPositionNPortValveTypeDescription".
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using System;
    using System.Security.Permissions;

    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    
    /// <summary>
    /// Definition of TwoPositionNPortValveType resource type.
    /// </summary>
    [DriverModelObjectAttribute(DriverModelObjectType.Table, "TwoPositionNPortValveTypeDescription")]
    public class TwoPositionNPortValveType : DynamicModule, IValveType
    {
        #pragma warning disable 1591 // Disables missing XML comment warnings for members in TwoPositionNPortValveType

        /// <summary>
        /// Internal constructor on a public class, so outside code can use instances it receives
        /// but cannot create them.
        /// </summary>
        internal TwoPositionNPortValveType()
        {
        }

        #region Static

        public static string TypeName
        {
            get
            {
                // Equal to the attribute's name; keep both in step.
                return "TwoPositionNPortValveTypeDescription";
            }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                return (DriverModelObjectAttribute)typeof(TwoPositionNPortValveType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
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

        public Quantity ActiveLoadPosition
        {
            get
            {
                Quantity value;
                // Quantities are returned as obtained, or null when TryGetValue reports failure.
                return TryGetValue("ActiveLoadPosition", out value) ? value : null;
            }
        }

        public Quantity StandbyInjectPosition
        {
            get
            {
                Quantity value;
                return TryGetValue("StandbyInjectPosition", out value) ? value : null;
            }
        }

        /// <summary>
        /// <para>public enum HomePositionOptions : int</para>
        /// <para>{</para>
        /// <para>    Load = 1, // Load</para>
        /// <para>    Inject = 2, // Inject</para>
        /// <para>}</para>
        /// </summary>
        public HomePositionOptions HomePosition_Enum
        {
            get
            {
                // HomePosition is turned into text and parsed by Enum.Parse, which accepts numeric
                // strings: 1 gives Load and 2 gives Inject.
                return (HomePositionOptions)Enum.Parse(typeof(HomePositionOptions), HomePosition.ToString());
            }
        }

        public Int32? HomePosition
        {
            get
            {
                Int32 value;
                // Holds the number that HomePosition_Enum parses.
                return TryGetValue("HomePosition", out value) ? (Int32?)value : null;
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

        public Quantity MoveDelay
        {
            get
            {
                Quantity value;
                // Read from its own key, independent of SwitchTime.
                return TryGetValue("MoveDelay", out value) ? value : null;
            }
        }

        public Boolean? SyncPinLogic
        {
            get
            {
                Boolean value;
                // Boolean? keeps a failed lookup apart from a stored false.
                return TryGetValue("SyncPinLogic", out value) ? (Boolean?)value : null;
            }
        }

        /// <summary>
        /// Renumbering the members changes which option a stored HomePosition maps to.
        /// </summary>
        public enum HomePositionOptions : int
        {
            Load = 1,
            Inject = 2,
        }



        #endregion

        #pragma warning restore 1591 // Restores missing XML comment warnings for members in TwoPositionNPortValveType
    }
}
