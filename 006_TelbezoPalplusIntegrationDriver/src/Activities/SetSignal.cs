/*
 * Declares a driver activity with a Signal module reference and an integer Mode, both kept in the
 * base activity's parameter store under nameof keys. Mode is nullable, so an unset mode reads as
 * null. Mode_Enum is a typed view over Mode: its setter writes the enum's integer, and its getter
 * parses Mode back into the nested ModeOptions enum.
 */
using System;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.PalPlusApi;
using System.Runtime.CompilerServices;
using Telbezo.Palplus.Integration.Driver.Direct;



namespace Telbezo.Palplus.Integration.Driver.Activities
{
    /// <summary>
    /// Must match the literal returned by TypeName; the two are written separately.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetSignal")]
    public class SetSignal : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
    {
        public SetSignal(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        { }

        internal SetSignal(ActivityData dataObject)
            : base(dataObject)
        { }

        /// <summary>
        /// Constructor used for deserialization
        /// DO NOT REMOVE!!!
        /// </summary>
        public SetSignal() : base() { }

        /// <summary>
        /// Displayed name of internal driver objects for UI rendering.
        /// </summary>
        /// <returns>Display string representing this command.</returns>
        public static string TypeName
        {
            get
            {
                return "SetSignal";
            }
        }

        #region DriverModelObjectBase Members

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Only attributes on SetSignal itself are found because inherit is false.
                object[] attr = typeof(SetSignal).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return ((attr != null) && (attr.Length > 0)) ? (attr[0] as DriverModelObjectAttribute) : null;
            }
        }

        #endregion

        #region Properties

        public IModuleReference Signal
        {
            get
            {
                IModuleReference parameter_Signal;
                // No stored Signal gives null.
                if (base.TryGetValue<IModuleReference>(nameof(Signal), out parameter_Signal))
                    return parameter_Signal;
                return null;
            }
            set
            {
                base[nameof(Signal)] = value;
            }
        }
        public IParameterDefinition Signal_Definition => Definition.GetParameterDefinition(nameof(Signal));

        public ModeOptions Mode_Enum
        {
            // Converts via text: a stored Mode of 2 becomes "2", which Enum.Parse accepts as a
            // numeric string and maps to Pulse; a stored 1 maps to On the same way.
            get { return (ModeOptions)Enum.Parse(typeof(ModeOptions), Mode.ToString()); }
            // Casts the enum to its underlying int, so setting Pulse stores 2 under the Mode key
            // through the Mode setter.
            set { Mode = (int)value; }
        }

        public int? Mode
        {
            get
            {
                int parameter_Mode;
                // An unset Mode reads as null rather than 0, so it is not confused with Off.
                if (TryGetValue<int>(nameof(Mode), out parameter_Mode))
                    return parameter_Mode;
                return null;
            }
            set
            {
                base[nameof(Mode)] = value;
            }
        }
        public IParameterDefinition Mode_Definition => Definition.GetParameterDefinition(nameof(Mode));
        #endregion

        #region ExtendedProperties

		/// <summary>
		/// These numbers are the values stored in Mode; changing them changes how existing stored
		/// modes are read back.
		/// </summary>
		public enum ModeOptions
        {
            Off = 0,
            On = 1,
            Pulse = 2
        }
        #endregion
    }
}
