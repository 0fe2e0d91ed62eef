/*
 * Exposes the parameters of the "FastInjectSampleGC" activity as typed properties backed by named
 * values in the base Activity. Getters use TryGetValue and give null for a key that cannot be read
 * as the requested type, so an unset parameter and a missing one look the same to callers. Setters
 * store through the base indexer under a key equal to the property name. Module references,
 * quantities and integer timers share this one pattern, and the static TypeName comes from the
 * class attribute rather than from any stored value.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

    /// <summary>
    /// This attribute is what Metadata reads back; without it the [0] index there has nothing to
    /// return and TypeName throws.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "FastInjectSampleGC")]
    public class FastInjectSampleGC : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        /// <summary>
        /// Binds the new activity to a direct execution session by passing it to the base
        /// constructor.
        /// </summary>
        public FastInjectSampleGC(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        /// <summary>
        /// Internal route for wrapping an ActivityData object that already exists, for example one
        /// read back from the API layer.
        /// </summary>
        internal FastInjectSampleGC(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public FastInjectSampleGC()
        {
        }

        /// <summary>
        /// Yields null when no "Injector" entry can be read as an IModuleReference.
        /// </summary>
        public IModuleReference Injector
        {
            get
            {
                IModuleReference reference;
                return (base.TryGetValue<IModuleReference>("Injector", out reference) ? reference : null);
            }
            set
            {
                base["Injector"] = value;
            }
        }

		/// <summary>
		/// Stored under its own "InjectedSignal" key, separate from "Injector", so setting one
		/// leaves the other untouched.
		/// </summary>
		public IModuleReference InjectedSignal
		{
            get
            {
                IModuleReference reference;
                return (base.TryGetValue<IModuleReference>("InjectedSignal", out reference) ? reference : null);
            }
            set
            {
                base["InjectedSignal"] = value;
            }
        }

		/// <summary>
		/// "WaitTime" holds a Quantity while "WaitTimer" below holds an int; they are separate
		/// keys, so a mix-up between them reads or writes a different entry.
		/// </summary>
		public Quantity WaitTime
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("WaitTime", out quantity) ? quantity : null);
            }
            set
            {
                base["WaitTime"] = value;
            }
        }

		/// <summary>
		/// Null when "TimerTolerance" is absent; nothing here checks it against WaitTime or Timer.
		/// </summary>
		public Quantity TimerTolerance
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("TimerTolerance", out quantity) ? quantity : null);
            }
            set
            {
                base["TimerTolerance"] = value;
            }
        }

		/// <summary>
		/// The int is lifted to int? on read, so a stored 0 comes back as 0 and only a failed
		/// lookup gives null.
		/// </summary>
		public int? WaitTimer
		{
            get
            {
                int value;
                return (base.TryGetValue<int>("WaitTimer", out value) ? ((int?) value) : null);
            }
            set
            {
                base["WaitTimer"] = value;
            }
        }

		/// <summary>
		/// Same lookup rule as WaitTimer: a stored 3 reads back as 3, and a missing "Timer" key
		/// reads back as null.
		/// </summary>
		public int? Timer
		{
            get
            {
                int value;
                return (base.TryGetValue<int>("Timer", out value) ? ((int?) value) : null);
            }
            set
            {
                base["Timer"] = value;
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

		/// <summary>
		/// Returns the stored Quantity as it is; no unit or range check is made here.
		/// </summary>
		public Quantity Volume
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("Volume", out quantity) ? quantity : null);
            }
            set
            {
                base["Volume"] = value;
            }
        }

		public Quantity AccelerationDistance
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("AccelerationDistance", out quantity) ? quantity : null);
            }
            set
            {
                base["AccelerationDistance"] = value;
            }
        }

		/// <summary>
		/// The penetrate and depenetrate overlap distances are independent keys, so setting one
		/// leaves the other null until it is set too.
		/// </summary>
		public Quantity PenetrateOverlapDistance
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("PenetrateOverlapDistance", out quantity) ? quantity : null);
            }
            set
            {
                base["PenetrateOverlapDistance"] = value;
            }
        }

		public Quantity DepenetrateOverlapDistance
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("DepenetrateOverlapDistance", out quantity) ? quantity : null);
            }
            set
            {
                base["DepenetrateOverlapDistance"] = value;
            }
        }

		/// <summary>
		/// Read and written only under "PlungerRetractDelay"; null when that key cannot be read as
		/// a Quantity.
		/// </summary>
		public Quantity PlungerRetractDelay
		{
            get
            {
                Quantity quantity;
                return (base.TryGetValue<Quantity>("PlungerRetractDelay", out quantity) ? quantity : null);
            }
            set
            {
                base["PlungerRetractDelay"] = value;
            }
        }

        /// <summary>
        /// Reflects on each access, with no cache, and ignores inherited attributes because the
        /// second argument is false.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(FastInjectSampleGC).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        /// <summary>
        /// Reports the attribute's Name through Metadata, so it needs no instance.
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
