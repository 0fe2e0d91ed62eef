/*
 * Describes a needle guide type by an integer Id and an Offset vector. Both are read from the
 * DynamicModule base's named store and returned as null when TryGetValue reports failure.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// This name string must stay equal to the literal TypeName returns.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Type, "NeedleGuideTypeCOCDescription")]
    public class NeedleGuideTypeCOC : DynamicModule
    {
        #region constructors

        internal NeedleGuideTypeCOC()
        {
        }

        #endregion
        #region static properties

        /// <summary>
        /// Type name of the driver module.
        /// </summary>
        public static string TypeName
        {
            get { return "NeedleGuideTypeCOCDescription"; }
        }

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Takes the first DriverModelObject attribute declared directly on this class. It
                // exists because the attribute is applied once above.
                return typeof(NeedleGuideTypeCOC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute;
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
                // Id is int?, so a failed lookup is null and 0 stays a usable id.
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
                // Offset is an EuclideanVector reference. It is null when the key is absent, so
                // check it before use.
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
