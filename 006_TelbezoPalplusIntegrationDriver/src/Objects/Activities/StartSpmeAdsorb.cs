/*
 * Exposes the parameters of the "StartSpmeAdsorb" activity, including its index and agitation
 * flag, as nullable properties backed by the base Activity's named values. Each getter tries its
 * key with TryGetValue and gives null on failure, so unset parameters read as null. Setters write
 * under a key equal to the property name.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using System;

    /// <summary>
    /// The DriverModelObject attribute that Metadata reads by reflection; it must stay on the
    /// class.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "StartSpmeAdsorb")]
    public class StartSpmeAdsorb : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public StartSpmeAdsorb(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal StartSpmeAdsorb(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public StartSpmeAdsorb()
        {
        }

        /// <summary>
        /// Null when "Target" cannot be read as an IModuleReference.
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
		/// Lifted from int: a stored 0 reads as 0, and null appears only when the lookup fails.
		/// </summary>
		public int? Index
		{
            get
            {
                int value;
                return (base.TryGetValue<int>("Index", out value) ? ((int?) value) : null);
            }
            set
            {
                base["Index"] = value;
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
		/// Kept under "FiberPenetrationDepth", a different key from the "PenetrationDepth" used by
		/// other activities.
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
		/// Read as bool and lifted to bool?, so three states are possible: true, false and null
		/// when not set.
		/// </summary>
		public bool? DoAgitation
		{
            get
            {
                bool value;
                return (base.TryGetValue<bool>("DoAgitation", out value) ? ((bool?) value) : null);
            }
            set
            {
                base["DoAgitation"] = value;
            }
        }

        /// <summary>
        /// Reflects on each access; the false argument excludes inherited attributes.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(StartSpmeAdsorb).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        /// <summary>
        /// Returns the attribute's Name through Metadata.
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
