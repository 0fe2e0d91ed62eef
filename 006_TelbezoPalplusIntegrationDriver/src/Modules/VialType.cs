/*
 * Exposes a vial type module, registered as VialTypeDescription, through nullable properties read
 * from the inherited key lookup, plus a cap-type enumeration. Each getter sends a fixed key to
 * TryGetValue and returns null when the call reports false. CapType holds the raw integer, and
 * CapType_Enum converts it to CapTypeOptions by a round trip through text, so the enum view
 * depends on the integer being present. No state is stored in the class itself.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "VialTypeDescription")]
    public class VialType : DynamicModule
    {
        #region "Fields"

        /// <summary>
        /// Duplicates the attribute's name literal; keep both equal when renaming.
        /// </summary>
        public static string TypeName { get { return "VialTypeDescription"; } }
        /// <summary>
        /// Reads only attributes declared on VialType itself and takes the first, which relies on
        /// the attribute above staying in place.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(VialType).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        #endregion
        #region "Methods"

        #region "Constructors"

        internal VialType()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// Member numbers are explicit because CapType_Enum maps the stored integer onto them;
        /// renumbering would change which cap a stored value means.
        /// </summary>
        public enum CapTypeOptions
        {
            NoCap = 0,
            MagnetCap = 1,
            NonMagneticCap = 2
        }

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

        public Quantity StripDistance
        {
            get
            {
                Quantity value;
                return TryGetValue("StripDistance", out value) ? value : null;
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

        public Quantity SearchDistance
        {
            get
            {
                Quantity value;
                return TryGetValue("SearchDistance", out value) ? value : null;
            }
        }

        /// <summary>
        /// Turns CapType into text and parses it back, and Enum.Parse accepts that text as a
        /// number: a stored 2 gives NonMagneticCap. A number with no member, such as 5, comes back
        /// as that undefined value rather than failing. When CapType is missing there is no number
        /// to parse and Enum.Parse throws ArgumentException, so callers that may lack the key
        /// should check CapType first.
        /// </summary>
        public CapTypeOptions CapType_Enum
        {
            get { return (CapTypeOptions)Enum.Parse(typeof(CapTypeOptions), CapType.ToString()); }
        }

        /// <summary>
        /// Raw integer behind CapType_Enum; null when the key is not found.
        /// </summary>
        public int? CapType
        {
            get
            {
                int value;
                return TryGetValue("CapType", out value) ? (int?)value : null;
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
