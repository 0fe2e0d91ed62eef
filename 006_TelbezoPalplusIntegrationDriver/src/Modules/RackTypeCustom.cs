/*
 * Presents a custom rack type module, registered as RackTypeCustomDescription, as nullable typed
 * properties over values held by the DynamicModule base. Each getter hands a fixed key to
 * TryGetValue and returns null when that call reports false, so a missing dimension or flag reads
 * as null rather than a default. The class adds no state of its own, so reads can happen in any
 * order and any number of times.
 */
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;


namespace Telbezo.Palplus.Integration.Driver.Modules
{
    [DriverModelObject(DriverModelObjectType.Module, "RackTypeCustomDescription")]
    public class RackTypeCustom : DynamicModule, IRackType
    {
        #region "Fields"

        /// <summary>
        /// Repeats the literal given to the attribute on the class; edit both together or the two
        /// names drift apart.
        /// </summary>
        public static string TypeName { get { return "RackTypeCustomDescription"; } }
        /// <summary>
        /// Reads the attribute from this exact type with inherit set to false and takes element
        /// [0]; this relies on the attribute staying on the class, otherwise the index throws.
        /// </summary>
        private static DriverModelObjectAttribute Metadata { get { return typeof(RackTypeCustom).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; } }
        #endregion
        #region "Methods"

        #region "Constructors"

        /// <summary>
        /// Internal, so code outside this assembly cannot construct the type directly.
        /// </summary>
        internal RackTypeCustom()
        {
        }

        #endregion

        #endregion

        /// <summary>
        /// The (bool?) cast gives both branches of the conditional a common type, letting null
        /// stand for a value the lookup did not find.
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
        /// Quantity values need no cast, because null converts to the reference type directly.
        /// </summary>
        public Quantity CavityDepth
        {
            get
            {
                Quantity value;
                return TryGetValue("CavityDepth", out value) ? value : null;
            }
        }

        public Quantity CavityDiameter
        {
            get
            {
                Quantity value;
                return TryGetValue("CavityDiameter", out value) ? value : null;
            }
        }

        public EuclideanVector SlotOffset
        {
            get
            {
                EuclideanVector value;
                return TryGetValue("SlotOffset", out value) ? value : null;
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

        public Quantity LengthX
        {
            get
            {
                Quantity value;
                return TryGetValue("LengthX", out value) ? value : null;
            }
        }

        public Quantity LengthY
        {
            get
            {
                Quantity value;
                return TryGetValue("LengthY", out value) ? value : null;
            }
        }

        public Quantity LengthZ
        {
            get
            {
                Quantity value;
                return TryGetValue("LengthZ", out value) ? value : null;
            }
        }

        /// <summary>
        /// An absent index yields null, not 0, so an index of zero stays distinguishable from no
        /// index at all.
        /// </summary>
        public int? PenetrationItemIndex
        {
            get
            {
                int value;
                return TryGetValue("PenetrationItemIndex", out value) ? (int?)value : null;
            }
        }

        public bool? UsesAdapter
        {
            get
            {
                bool value;
                return TryGetValue("UsesAdapter", out value) ? (bool?)value : null;
            }
        }
    }
}
