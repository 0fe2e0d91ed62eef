/*
 * Presents a waste vial type module, registered as WasteVialTypeDescription, as nullable typed
 * properties over the values the DynamicModule base holds. Every getter asks TryGetValue for one
 * fixed key and returns null when it reports false, so unset values stay distinguishable from
 * false or zero. The keys are the same twelve that WashVialType reads, kept as separate literals
 * in each class.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "WasteVialTypeDescription")]
    public class WasteVialType : DynamicModule
    {
        #region "Fields"

        /// <summary>
        /// Duplicates the attribute's name string; rename both or they disagree.
        /// </summary>
        public static string TypeName { get { return "WasteVialTypeDescription"; } }
        /// <summary>
        /// Reads the attribute declared on this class only; [0] throws if that attribute is ever
        /// taken off.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(WasteVialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        #endregion
        #region "Methods"

        #region "Constructors"

        /// <summary>
        /// Internal, so only this assembly can construct the type.
        /// </summary>
        internal WasteVialType()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// The bool? cast lets one branch of the conditional be null.
        /// </summary>
        public bool? IsImmutable
        {
            get
            {
                bool value;
                return TryGetValue("IsImmutable", out value) ? (bool?)value : null;
            }
        }

        public bool? IsEmbeddedResource
        {
            get
            {
                bool value;
                return TryGetValue("IsEmbeddedResource", out value) ? (bool?)value : null;
            }
        }

        /// <summary>
        /// Depths and other measures come back as Quantity objects, which need no cast because null
        /// converts to a reference type.
        /// </summary>
        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity value;
                return TryGetValue("DefNdlPenetrDepth", out value) ? value : null;
            }
        }

        public Quantity MaxNdlPenetrDepth
        {
            get
            {
                Quantity value;
                return TryGetValue("MaxNdlPenetrDepth", out value) ? value : null;
            }
        }

        public Quantity Diameter
        {
            get
            {
                Quantity value;
                return TryGetValue("Diameter", out value) ? value : null;
            }
        }

        public Quantity Height
        {
            get
            {
                Quantity value;
                return TryGetValue("Height", out value) ? value : null;
            }
        }

        public Quantity Volume
        {
            get
            {
                Quantity value;
                return TryGetValue("Volume", out value) ? value : null;
            }
        }

        public Quantity PenetrationSpeed
        {
            get
            {
                Quantity value;
                return TryGetValue("PenetrationSpeed", out value) ? value : null;
            }
        }

        public Quantity DepenetrationSpeed
        {
            get
            {
                Quantity value;
                return TryGetValue("DepenetrationSpeed", out value) ? value : null;
            }
        }

        public Quantity ZTolerance
        {
            get
            {
                Quantity value;
                return TryGetValue("ZTolerance", out value) ? value : null;
            }
        }

        /// <summary>
        /// A missing key gives null rather than false, so callers can see that the setting is
        /// absent.
        /// </summary>
        public bool? SupportsBottomSense
        {
            get
            {
                bool value;
                return TryGetValue("SupportsBottomSense", out value) ? (bool?)value : null;
            }
        }

        /// <summary>
        /// Returns null on a failed lookup, like every getter here.
        /// </summary>
        public bool? IsDetectable
        {
            get
            {
                bool value;
                return TryGetValue("IsDetectable", out value) ? (bool?)value : null;
            }
        }
    }
}
