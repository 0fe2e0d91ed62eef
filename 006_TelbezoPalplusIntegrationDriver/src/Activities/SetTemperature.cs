/*
 * Declares a driver activity that carries a Target module reference, Temperature and Tolerance
 * quantities, and two flags, MonitorTemperature and Wait, in the base activity's parameter store.
 * Every property uses nameof of its own name as the store key. Its _Definition partner uses the
 * same key to fetch the parameter definition, so a rename moves both. The flags are nullable, so
 * an unset parameter reads as null, separate from an explicit false.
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
    /// Kept equal to TypeName's literal only by hand.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Activity, "SetTemperature")]
    public class SetTemperature : Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities.Activity
    {
        public SetTemperature(IDirectExecutionSession directExecutionSession)
            : base(directExecutionSession)
        { }

        internal SetTemperature(ActivityData dataObject)
            : base(dataObject)
        { }

        /// <summary>
        /// Constructor used for deserialization
        /// DO NOT REMOVE!!!
        /// </summary>
        public SetTemperature() : base() { }

        /// <summary>
        /// Displayed name of internal driver objects for UI rendering.
        /// </summary>
        /// <returns>Display string representing this command.</returns>
        public static string TypeName
        {
            get
            {
                return "SetTemperature";
            }
        }

        #region DriverModelObjectBase Members

        private static DriverModelObjectAttribute Metadata
        {
            get
            {
                // Inherit is false, limiting the search to SetTemperature itself; the result is
                // null when the attribute is absent.
                object[] attr = typeof(SetTemperature).GetCustomAttributes(typeof(DriverModelObjectAttribute), false);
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
                // An unset Target reads as null.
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

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Temperature
        {
            get
            {
				Telbezo.Palplus.Integration.Driver.Entities.Quantity parameter_Temperature;
				// Returns the stored Quantity or null; nothing here relates it to Tolerance or
				// converts its unit.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(nameof(Temperature), out parameter_Temperature))
					return parameter_Temperature;
				return null;
            }
            set
            {
                // Stores the Quantity under the Temperature key, which Temperature_Definition also
                // looks up.
                base[nameof(Temperature)] = value;
            }
        }
        public IParameterDefinition Temperature_Definition => Definition.GetParameterDefinition(nameof(Temperature));

        public Telbezo.Palplus.Integration.Driver.Entities.Quantity Tolerance
        {
            get
            {
				Telbezo.Palplus.Integration.Driver.Entities.Quantity parameter_Tolerance;
				// Tolerance is kept as its own Quantity entry, independent of Temperature in this
				// class.
				if (TryGetValue<Telbezo.Palplus.Integration.Driver.Entities.Quantity>(nameof(Tolerance), out parameter_Tolerance))
					return parameter_Tolerance;
				return null;
            }
            set
            {
                base[nameof(Tolerance)] = value;
            }
        }
        public IParameterDefinition Tolerance_Definition => Definition.GetParameterDefinition(nameof(Tolerance));

        public bool? MonitorTemperature
        {
            get
            {
                bool parameter_MonitorTemperature;
                // A plain bool is read and widened, giving true, false, or null when
                // MonitorTemperature was never set.
                if (TryGetValue<bool>(nameof(MonitorTemperature), out parameter_MonitorTemperature))
                    return parameter_MonitorTemperature;
                return null;
            }
            set
            {
                base[nameof(MonitorTemperature)] = value;
            }
        }
        public IParameterDefinition MonitorTemperature_Definition => Definition.GetParameterDefinition(nameof(MonitorTemperature));

        public bool? Wait
        {
            get
            {
                bool parameter_Wait;
                // Wait follows the same three-way pattern, so null here is different from false.
                if (TryGetValue<bool>(nameof(Wait), out parameter_Wait))
                    return parameter_Wait;
                return null;
            }
            set
            {
                // Passes the nullable value to the base indexer under the Wait key that the getter
                // above reads.
                base[nameof(Wait)] = value;
            }
        }
        /// <summary>
        /// Resolved through the base class's Definition on each access, keyed the same way as the
        /// value.
        /// </summary>
        public IParameterDefinition Wait_Definition => Definition.GetParameterDefinition(nameof(Wait));
        #endregion
    }
}
