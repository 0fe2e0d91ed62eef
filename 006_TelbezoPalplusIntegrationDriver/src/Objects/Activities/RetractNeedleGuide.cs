/*
 * Exposes the single "Distance" parameter of the "RetractNeedleGuide" activity over the base
 * Activity's named values, with null on a failed lookup. TypeName comes from the class attribute.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

    /// <summary>
    /// Needed by Metadata, which indexes the first match.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "RetractNeedleGuide")]
    public class RetractNeedleGuide : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public RetractNeedleGuide(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal RetractNeedleGuide(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public RetractNeedleGuide()
        {
        }

        /// <summary>
        /// Returns null until "Distance" is set; the getter never throws for a missing key.
        /// </summary>
        public Quantity Distance
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("Distance", out quantity) ? quantity : null);
            }
            set
            {
                base["Distance"] = value;
            }
        }

        /// <summary>
        /// Runs the reflection lookup on every read; only attributes declared on this class are
        /// searched, since inherit is false.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(RetractNeedleGuide).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        /// <summary>
        /// Gives the attribute's Name and needs no instance.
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
