/*
 * Reads a custom tray container type's flags and geometry from the inherited DynamicModule store:
 * whether it is immutable or embedded, a teach-position offset vector and an obstacle Quantity.
 * Each getter passes a literal key and the property's type to TryGetValue and returns null when
 * that call reports false. The class has no setters, so IsImmutable is only reported here, not
 * enforced.
 */
namespace Telbezo.Palplus.Integration.Driver.Modules
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

    [DriverModelObject(DriverModelObjectType.Description, "TrayContainerTypeCustomDescription")]
    public class TrayContainerTypeCustom : DynamicModule
    {
        internal TrayContainerTypeCustom()
        {
        }

        public static string TypeName => "TrayContainerTypeCustomDescription";

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] throws if the DriverModelObject attribute is removed from this
                // class.
                return (typeof(TrayContainerTypeCustom).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute);
            }
        }

        /// <summary>
        /// True if parameters can not be modified
        /// </summary>
        public bool? IsImmutable
        {
            get
            {
                // A failed lookup returns null, so an unset flag can be told apart from false.
                if (TryGetValue("IsImmutable", out bool result))
                {
                    return new bool?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// A embedded type is a fixed type stay in compressor, it can not be deleted or modified by user
        /// </summary>
        public bool? IsEmbeddedResource
        {
            get
            {
                // Read independently of IsImmutable, so the two flags may hold any combination.
                if (TryGetValue("IsEmbeddedResource", out bool result))
                {
                    return new bool?(result);
                }
                return null;
            }
        }

        /// <summary>
        /// Not specified yet
        /// </summary>
        public EuclideanVector OffsetTeachPosition1
        {
            get
            {
                // Returns an EuclideanVector object or null, and no component is read or validated
                // here.
                if (TryGetValue("OffsetTeachPosition1", out EuclideanVector result))
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Not specified yet
        /// </summary>
        public Quantity Obstacle
        {
            get
            {
                // Typed as Quantity rather than as a vector, unlike OffsetTeachPosition1, and null
                // on a failed lookup.
                if (TryGetValue("Obstacle", out Quantity result))
                {
                    return result;
                }
                return null;
            }
        }
    }
}
