/*
 * Gives typed read-only access to a wash vial type module, registered as WashVialTypeDescription,
 * covering its flags, needle depths and speeds, dimensions, volume and sensing options. Each
 * getter hands a fixed key to the inherited TryGetValue and turns a false result into null. Its
 * property set matches WasteVialType key for key, yet the two classes share no code, so a change
 * to one key must be made in both if they are to stay aligned.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "WashVialTypeDescription")]
    public class WashVialType : DynamicModule
    {
        #region "Fields"

        /// <summary>
        /// Must equal the attribute's name literal; nothing ties the two strings together.
        /// </summary>
        public static string TypeName { get { return "WashVialTypeDescription"; } }
        /// <summary>
        /// Reflects on this class only and takes element [0], relying on the attribute above.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(WashVialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        #endregion
        #region "Methods"

        #region "Constructors"

        /// <summary>
        /// Internal constructor: code outside the assembly cannot create instances directly.
        /// </summary>
        internal WashVialType()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// The bool? cast gives the conditional a type that can hold null for a key that was not
        /// found.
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
        /// Null here means unknown, which differs from an explicit false, so callers should not
        /// fold the two together.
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
        /// Follows the same null-for-missing rule as the other flags.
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
