/*
 * Exposes the "PurgeVial" activity's target module, purge time and penetration depth as properties
 * backed by the base Activity's named values. Getters return null when TryGetValue cannot produce
 * the requested type, and setters store under the property's own name. The type name comes from
 * the class attribute.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

    /// <summary>
    /// Metadata reads this attribute back, so removing it breaks TypeName with an index error.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "PurgeVial")]
    public class PurgeVial : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public PurgeVial(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal PurgeVial(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public PurgeVial()
        {
        }

        /// <summary>
        /// Null when "Target" is missing or is not an IModuleReference.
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
		/// The Quantity is handed back as stored; this class does no conversion.
		/// </summary>
		public Quantity PurgeTime
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("PurgeTime", out quantity) ? quantity : null);
            }
            set
            {
                base["PurgeTime"] = value;
            }
        }

		/// <summary>
		/// Uses the same "PenetrationDepth" key name as ApplyPressure, but the value lives on this
		/// activity instance only.
		/// </summary>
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

        /// <summary>
        /// Reflects on every call and ignores inherited attributes, so only this class's own
        /// declaration counts.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(PurgeVial).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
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
