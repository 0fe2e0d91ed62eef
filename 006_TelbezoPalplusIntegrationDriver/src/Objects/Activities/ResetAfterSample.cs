/*
 * Declares the "ResetAfterSample" activity, which carries no parameters: it has only the three
 * constructors and a type name taken from its attribute.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

    [DriverModelObject(DriverModelObjectType.Activity, "ResetAfterSample")]
    public class ResetAfterSample : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public ResetAfterSample(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal ResetAfterSample(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public ResetAfterSample()
        {
        }

        /// <summary>
        /// Fetches the first DriverModelObject attribute declared directly on this class; without
        /// it, the [0] index throws.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(ResetAfterSample).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        /// <summary>
        /// Recomputed by reflection each time it is read.
        /// </summary>
        public static string TypeName
		{
            get
            {
                return Metadata.Name;
            }
        }
    }
}
