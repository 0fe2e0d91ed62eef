/*
 * Declares a driver activity carrying a Target module reference, a StandbyTemperature quantity and
 * a CommitImmediately flag, all held in the base activity's parameter store. Each property keys
 * its stored value on nameof of its own name. Each _Definition property looks up the parameter
 * definition under that same key. CommitImmediately is exposed as bool?, so an unset flag reads as
 * null rather than false.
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
    /// This name and TypeName's literal are separate copies and have to be changed together.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetStandbyTemperature")]
    public class SetStandbyTemperature : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
    {
        public SetStandbyTemperature(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        { }

        internal SetStandbyTemperature(ActivityData dataObject)
            : base(dataObject)
        { }

        /// <summary>
        /// Constructor used for deserialization
        /// DO NOT REMOVE!!!
        /// </summary>
        public SetStandbyTemperature() : base() { }

        /// <summary>
        /// Displayed name of internal driver objects for UI rendering.
        /// </summary>
        /// <returns>Display string representing this command.</returns>
        public static string TypeName
        {
            get
            {
                return "SetStandbyTemperature";
            }
        }

        #region DriverModelObjectBase Members

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, so only an attribute declared on this class counts; null comes
                // back when none is present.
                object[] attr = typeof(SetStandbyTemperature).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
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
                // Returns null when no Target is stored.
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

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity StandbyTemperature
        {
            get
            {
				Telbezo.Palplus.Integration.Driver.Entities.Quantity parameter_StandbyTemperature;
				// A missing StandbyTemperature comes back as null; the getter applies no unit or
				// range check to the stored quantity.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(nameof(StandbyTemperature), out parameter_StandbyTemperature))
					return parameter_StandbyTemperature;
				return null;
            }
            set
            {
                base[nameof(StandbyTemperature)] = value;
            }
        }
        public IParameterDefinition StandbyTemperature_Definition => Definition.GetParameterDefinition(nameof(StandbyTemperature));

        public bool? CommitImmediately
        {
            get
            {
                bool parameter_CommitImmediately;
                // Reads a plain bool and widens it, so callers see true, false, or null for a flag
                // that was never set.
                if (TryGetValue<bool>(nameof(CommitImmediately), out parameter_CommitImmediately))
                    return parameter_CommitImmediately;
                return null;
            }
            set
            {
                // Setting null passes null to the base indexer under the CommitImmediately key.
                base[nameof(CommitImmediately)] = value;
            }
        }
        /// <summary>
        /// Like the other definitions, this is resolved through the base class's Definition on
        /// every access.
        /// </summary>
        public IParameterDefinition CommitImmediately_Definition => Definition.GetParameterDefinition(nameof(CommitImmediately));
        #endregion
    }
}
