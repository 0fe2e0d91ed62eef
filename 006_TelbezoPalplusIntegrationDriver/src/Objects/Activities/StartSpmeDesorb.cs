/*
 * Exposes the "StartSpmeDesorb" activity's target, penetration speed and fiber penetration depth
 * as properties over named values in the base Activity. Each getter falls back to null when
 * TryGetValue fails, and each setter stores under the property's own name.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

    /// <summary>
    /// Metadata depends on this attribute; TypeName throws if it is removed.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StartSpmeDesorb")]
    public class StartSpmeDesorb : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public StartSpmeDesorb(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal StartSpmeDesorb(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public StartSpmeDesorb()
        {
        }

        /// <summary>
        /// Yields null instead of throwing when "Target" is absent.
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

		/// <summary>
		/// Returned as stored; no unit conversion or range check happens here.
		/// </summary>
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
		/// Separate key from any "PenetrationDepth" entry, so both can hold different values on the
		/// same object.
		/// </summary>
		public Quantity FiberPenetrationDepth
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("FiberPenetrationDepth", out quantity) ? quantity : null);
            }
            set
            {
                base["FiberPenetrationDepth"] = value;
            }
        }

        /// <summary>
        /// Looks the attribute up by reflection on every read, with no caching.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(StartSpmeDesorb).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        public static string TypeName
		{
            get
            {
                return Metadata.Name;
            }
        }
    }
}
