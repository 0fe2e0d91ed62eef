/*
 * Wraps a vial module, registered as VialDescription, in typed read-only properties for its index
 * limit, volume, needle depths and speeds, size and handling flags. Every property asks the
 * inherited TryGetValue for one fixed key and maps a failed lookup to null. VialType yields a
 * module reference rather than a nested object, so following it is left to whoever holds the
 * reference. The type keeps no fields of its own.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "VialDescription")]
    public class Vial : DynamicModule, IVolatileVial
    {
        #region "Fields"

        /// <summary>
        /// Same literal as the attribute's name; the two are separate strings and must be changed
        /// together.
        /// </summary>
        public static string TypeName { get { return "VialDescription"; } }
        /// <summary>
        /// Reflection lookup limited to this class; [0] assumes the attribute above is present.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(Vial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        #endregion
        #region "Methods"

        #region "Constructors"

        internal Vial()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// The cast to int? lets the conditional return null, keeping an absent MaxIndex apart from
        /// a stored 0.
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
        /// Returns the reference as stored; no resolution to a VialType object happens here, and a
        /// failed lookup gives null.
        /// </summary>
        public IModuleReference VialType
        {
            get
            {
                IModuleReference value;
                return TryGetValue("VialType", out value) ? value : null;
            }
        }

        public bool? AllowNeedleTransport
        {
            get
            {
                bool value;
                return TryGetValue("AllowNeedleTransport", out value) ? (bool?)value : null;
            }
        }

        /// <summary>
        /// Null means the key was not found, so callers must choose their own default instead of
        /// assuming false.
        /// </summary>
        public bool? DisposeInWasteContainer
        {
            get
            {
                bool value;
                return TryGetValue("DisposeInWasteContainer", out value) ? (bool?)value : null;
            }
        }
    }
}
