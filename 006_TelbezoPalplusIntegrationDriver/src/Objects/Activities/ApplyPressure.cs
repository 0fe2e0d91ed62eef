/*
 * Exposes the parameters of the "ApplyPressure" activity as typed properties over named values
 * held by the base Activity. Each getter asks TryGetValue for its key and returns null when the
 * lookup fails, and each setter writes through the base indexer under the same key. TypeName reads
 * its value back from the class attribute by reflection.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

    /// <summary>
    /// Metadata finds this attribute by reflection and takes the first match, so removing it would
    /// make TypeName throw an IndexOutOfRangeException.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "ApplyPressure")]
    public class ApplyPressure : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        /// <summary>
        /// Builds the activity against a direct execution session, which is handed straight to the
        /// base Activity.
        /// </summary>
        public ApplyPressure(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Wraps an existing ActivityData object; being internal, only code in this assembly can
        /// build an activity this way.
        /// </summary>
        internal ApplyPressure(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public ApplyPressure()
        {
        }

        /// <summary>
        /// Returns null instead of throwing when "Target" is missing or not an IModuleReference, so
        /// callers must null-check before use.
        /// </summary>
        public IModuleReference Target
		{
            get
            {
                IModuleReference reference;
                return (base.TryGetValue<IModuleReference>("Target", out reference) ? reference : null);
            }
            set
            {
                base["Target"] = value;
            }
        }

		public Quantity PressurizeTime
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("PressurizeTime", out quantity) ? quantity : null);
            }
            set
            {
                base["PressurizeTime"] = value;
            }
        }

		public Quantity PenetrationDepth
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("PenetrationDepth", out quantity) ? quantity : null);
            }
            set
            {
                base["PenetrationDepth"] = value;
            }
        }

		public Quantity PenetrationSpeed
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("PenetrationSpeed", out quantity) ? quantity : null);
            }
            set
            {
                base["PenetrationSpeed"] = value;
            }
        }

		/// <summary>
		/// The value is stored as a plain bool and lifted to bool? on read, so null means the key
		/// was never found, which is not the same as false.
		/// </summary>
		public bool? LeaveObject
		{
            get
            {
                bool value;
                return (base.TryGetValue<bool>("LeaveObject", out value) ? ((bool?) value) : null);
            }
            set
            {
                base["LeaveObject"] = value;
            }
        }

        /// <summary>
        /// Runs the reflection on every read, with no caching; inherit is false, so only an
        /// attribute declared on this class itself is found.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(ApplyPressure).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        /// <summary>
        /// Gives the Name of this class's DriverModelObject attribute, fetched through Metadata on
        /// each call.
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
