/*
 * Declares a driver activity holding rotator settings: a Target module reference, speed, on-time
 * and off-time quantities, and an on/off State. Each property reads and writes the base activity's
 * parameter store under its own nameof-derived key. Each _Definition property fetches the
 * parameter definition under that same key, so renaming a property changes both the stored key and
 * the definition it reaches. Unlike SetAgitator, it has no Timer parameter.
 */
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
    /// The attribute's name and TypeName's literal are separate copies that must be kept equal.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetRotator")]
    public class SetRotator : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
    {
        public SetRotator(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        { }

        internal SetRotator(ActivityData dataObject)
            : base(dataObject)
        { }

        /// <summary>
        /// Constructor used for deserialization
        /// DO NOT REMOVE!!!
        /// </summary>
        public SetRotator() : base() { }

        /// <summary>
        /// Displayed name of internal driver objects for UI rendering.
        /// </summary>
        /// <returns>Display string representing this command.</returns>
        public static string TypeName
        {
            get
            {
                return "SetRotator";
            }
        }

        #region DriverModelObjectBase Members

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit false restricts the search to attributes on SetRotator itself; an empty
                // result gives null.
                object[] attr = typeof(SetRotator).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
                return ((attr != null) && (attr.Length > 0)) ? (attr[0] as DriverModelObjectAttribute) : null;
            }
        }

        #endregion

        #region Properties

        public IModuleReference Target
        {
            get
            {
                IModuleReference parameter_Target;
                // An absent Target reads as null instead of throwing.
                if (base.TryGetValue<IModuleReference>(nameof(Target), out parameter_Target))
                    return parameter_Target;
                return null;
            }
            set
            {
                base[nameof(Target)] = value;
            }
        }
        public IParameterDefinition Target_Definition => Definition.GetParameterDefinition(nameof(Target));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Speed
        {
            get
            {
				Telbezo.Palplus.Integration.Driver.Entities.Quantity parameter_Speed;
				// Quantity values come back as the stored objects or null; the getter does no
				// conversion or range check.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(nameof(Speed), out parameter_Speed))
					return parameter_Speed;
				return null;
            }
            set
            {
                // The setter passes the Quantity straight to the base indexer under the Speed key,
                // so reading Speed afterwards looks up that same entry.
                base[nameof(Speed)] = value;
            }
        }
        public IParameterDefinition Speed_Definition => Definition.GetParameterDefinition(nameof(Speed));

        public bool? State
        {
            get
            {
                bool parameter_State;
                // Reading through a plain bool and returning bool? gives three outcomes: true,
                // false, or null when State was never set.
                if (TryGetValue<bool>(nameof(State), out parameter_State))
                    return parameter_State;
                return null;
            }
            set
            {
                base[nameof(State)] = value;
            }
        }
        public IParameterDefinition State_Definition => Definition.GetParameterDefinition(nameof(State));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity OnTime
        {
            get
            {
				Telbezo.Palplus.Integration.Driver.Entities.Quantity parameter_OnTime;
				// Same pattern as Speed, keyed by OnTime; OffTime below mirrors it.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(nameof(OnTime), out parameter_OnTime))
					return parameter_OnTime;
				return null;
            }
            set
            {
                base[nameof(OnTime)] = value;
            }
        }
        public IParameterDefinition OnTime_Definition => Definition.GetParameterDefinition(nameof(OnTime));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity OffTime
        {
            get
            {
				Telbezo.Palplus.Integration.Driver.Entities.Quantity parameter_OffTime;
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(nameof(OffTime), out parameter_OffTime))
					return parameter_OffTime;
				return null;
            }
            set
            {
                base[nameof(OffTime)] = value;
            }
        }
        /// <summary>
        /// Like the other definition lookups, this runs on every access and is keyed by the
        /// property name.
        /// </summary>
        public IParameterDefinition OffTime_Definition => Definition.GetParameterDefinition(nameof(OffTime));
        #endregion
    }
}
