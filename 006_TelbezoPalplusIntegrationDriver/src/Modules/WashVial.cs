/*
 * Maps a wash vial module, registered as WashVialDescription, onto typed read-only properties for
 * its index limit, volume, needle depths and speeds, tolerance, size and a vial type reference.
 * Each property passes one fixed key to the inherited TryGetValue and returns null when the lookup
 * reports false. The class holds no data itself, and every read calls the base lookup anew.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "WashVialDescription")]
    public class WashVial : DynamicModule, IWashSource
    {
        #region "Fields"

        /// <summary>
        /// Same text as the attribute's name argument; the two literals are not linked, so change
        /// both together.
        /// </summary>
        public static string TypeName { get { return "WashVialDescription"; } }
        /// <summary>
        /// Fetches the attribute declared directly on WashVial; element [0] exists only while the
        /// attribute above remains.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(WashVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        #endregion
        #region "Methods"

        #region "Constructors"

        internal WashVial()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// The int? cast lets a missing MaxIndex read as null instead of 0.
        /// </summary>
        public int? MaxIndex
        {
            get
            {
                int value;
                return TryGetValue("MaxIndex", out value) ? (int?)value : null;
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

        public Quantity MaxNdlPenetrDepth
        {
            get
            {
                Quantity value;
                return TryGetValue("MaxNdlPenetrDepth", out value) ? value : null;
            }
        }

        public Quantity DefNdlPenetrDepth
        {
            get
            {
                Quantity value;
                return TryGetValue("DefNdlPenetrDepth", out value) ? value : null;
            }
        }

        /// <summary>
        /// Speeds, like depths, come back as Quantity objects, and null marks a key TryGetValue did
        /// not find.
        /// </summary>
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

        /// <summary>
        /// Hands back the stored reference unchanged; it is not resolved here.
        /// </summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue("VialType", out value) ? value : null;
            }
        }
    }
}
