/*
 * Describes a needle guide type by an integer Id and an Offset vector. Each is read from the
 * DynamicModule base's named store and comes back null when TryGetValue reports failure.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The attribute's name string and the literal TypeName returns must be kept equal by hand.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "NeedleGuideTypeGenericDescription")]
    public class NeedleGuideTypeGeneric : DynamicModule
    {
        #region constructors

        internal NeedleGuideTypeGeneric()
        {
        }

        #endregion
        #region static properties

        /// <summary>
        /// Type name of the driver module.
        /// </summary>
        public static string TypeName
        {
            get { return "NeedleGuideTypeGenericDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Reads only attributes declared on this class (inherit is false) and takes
                // element [0]. That element exists because the attribute is applied once above.
                return typeof(NeedleGuideTypeGeneric).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
            }
        }

        #endregion
        #region properties
        /// <summary>
        /// Gets 'Id'.
        /// </summary>
        public int? Id
        {
            get
            {
                int var;
                // Id is returned as int?, so a missing value is null rather than 0.
                if (this.TryGetValue("Id", out var))
                {
                    return var;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets 'Offset'.
        /// </summary>
        public Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector Offset
        {
            get
            {
                Telbezo.Palplus.Integration.Driver.Entities.EuclideanVector var;
                // A failed lookup yields a null EuclideanVector, so callers must null-check Offset
                // before using it.
                if (this.TryGetValue("Offset", out var))
                {
                    return var;
                }
                return null;
            }
        }

        #endregion
    }
}
