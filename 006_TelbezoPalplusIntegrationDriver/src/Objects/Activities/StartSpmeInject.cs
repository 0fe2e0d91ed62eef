/*
 * Exposes the parameters of the "StartSpmeInject" activity over the base Activity's named values,
 * with null on a failed read. The injected signal mode is stored as a raw int under
 * "InjectedSignalMode", and InjectedSignalMode_Enum converts it to and from the nested
 * InjectedSignalModeOptions enum. The type name is read from the class attribute.
 */
namespace Telbezo.Palplus.Integration.Driver.Objects.Activities
{
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using System;

    [DriverModelObject(DriverModelObjectType.Activity, "StartSpmeInject")]
    public class StartSpmeInject : global::Telbezo.Palplus.Integration.Driver.Implementation.Direct.Activity
    {
        public StartSpmeInject(global::Telbezo.Palplus.Integration.Driver.Direct.IDirectExecutionSession directExecutionSession) : base(directExecutionSession)
        {
        }

        internal StartSpmeInject(global::Telbezo.Palplus.PalPlusApi.ActivityData dataObject) : base(dataObject)
        {
        }

        public StartSpmeInject()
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
		/// Separate from "Target": the same activity can refer to two different modules.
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
        /// The getter turns the stored int? into text and parses it back as the enum: a stored 1
        /// becomes "1", which parses to BeforeExpose. When no mode is stored, ToString on the empty
        /// int? gives "", which Enum.Parse rejects with an ArgumentException, so read this only
        /// after a mode is set. The setter casts the enum to int, so AfterExpose writes 2.
        /// </summary>
        public InjectedSignalModeOptions InjectedSignalMode_Enum
		{
            get
            {
                return (InjectedSignalModeOptions) Enum.Parse(typeof(InjectedSignalModeOptions), this.InjectedSignalMode.ToString());
            }
            set
            {
                this.InjectedSignalMode = new int?((int) value);
            }
        }

		/// <summary>
		/// The raw stored form of the mode; a stored 0 reads as 0, and only a failed lookup reads
		/// as null.
		/// </summary>
		public int? InjectedSignalMode
		{
            get
            {
                int value;
                return (base.TryGetValue<int>("InjectedSignalMode", out value) ? ((int?) value) : null);
            }
            set
            {
                base["InjectedSignalMode"] = value;
            }
        }

        /// <summary>
        /// Reflects on each access and ignores inherited attributes.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
		{
            get
            {
                return (DriverModelObjectAttribute) typeof(StartSpmeInject).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0];
            }
        }

        public static string TypeName
		{
            get
            {
                return Metadata.Name;
            }
        }

        /// <summary>
        /// These explicit numbers are what the int property stores, so changing one would change
        /// how existing stored values map to names.
        /// </summary>
        public enum InjectedSignalModeOptions
        {
            AfterExpose = 2,
            BeforeExpose = 1,
            PreInject = 0
        }
    }
}
