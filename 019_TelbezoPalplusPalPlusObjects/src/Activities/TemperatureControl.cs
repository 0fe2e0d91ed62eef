/*
 * Declares the temperature activities SetTemperature, SetStandbyTemperature, SwitchOffHeater and
 * ValidateTemperatureControl. Each is an Activity model object whose device is a
 * MachineObjectReference under the "Target" key. SetTemperature adds a set value, a tolerance and
 * two bool switches. SetStandbyTemperature adds a standby value and a commit flag, and the other
 * two carry only the target. Every class uses the shared pattern: an internal wrapping
 * constructor, a public empty constructor, a TypeName taken from the attribute by reflection, and
 * accessors created anew on each property get.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.PalPlusObjects.Activities
{
    [ModelObject(ModelObjectType.Activity, "SetTemperature")]
    public class SetTemperature : ActivityData
	{
		/// <summary>
		/// Passes an existing ActivityData to the base constructor so it can be viewed as a
		/// SetTemperature. Only code in this assembly can call it.
		/// </summary>
		internal SetTemperature(ActivityData dataObject) : base(dataObject)
		{
		}

		public SetTemperature()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(SetTemperature).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Temperature and Tolerance are independent double keys. Nothing here keeps Tolerance
        /// non-negative or links it to Temperature.
        /// </summary>
        public ParameterAccessor<double> Temperature
        {
            get { return new ParameterAccessor<double>(this, "Temperature"); }
        }

        public ParameterAccessor<double> Tolerance
        {
            get { return new ParameterAccessor<double>(this, "Tolerance"); }
        }

        public ParameterAccessor<bool> MonitorTemperature
        {
            get { return new ParameterAccessor<bool>(this, "MonitorTemperature"); }
        }

        /// <summary>
        /// MonitorTemperature and Wait are separate bool keys exposed side by side, and the class
        /// allows any combination of them.
        /// </summary>
        public ParameterAccessor<bool> Wait
        {
            get { return new ParameterAccessor<bool>(this, "Wait"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "SetStandbyTemperature")]
    public class SetStandbyTemperature : ActivityData
	{
		internal SetStandbyTemperature(ActivityData dataObject) : base(dataObject)
		{
		}

		public SetStandbyTemperature()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(SetStandbyTemperature).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }

        /// <summary>
        /// Uses the key "StandbyTemperature", not "Temperature", so this is a different parameter
        /// name from the one on SetTemperature.
        /// </summary>
        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }

        public ParameterAccessor<bool> CommitImmediately
        {
            get { return new ParameterAccessor<bool>(this, "CommitImmediately"); }
        }
	}

    [ModelObject(ModelObjectType.Activity, "SwitchOffHeater")]
    public class SwitchOffHeater : ActivityData
	{
		internal SwitchOffHeater(ActivityData dataObject) : base(dataObject)
		{
		}

		public SwitchOffHeater()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(SwitchOffHeater).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
	}

    /// <summary>
    /// ValidateTemperatureControl, like SwitchOffHeater, has only a Target parameter, so the two
    /// differ only by their registered type name.
    /// </summary>
    [ModelObject(ModelObjectType.Activity, "ValidateTemperatureControl")]
    public class ValidateTemperatureControl : ActivityData
	{
		internal ValidateTemperatureControl(ActivityData dataObject) : base(dataObject)
		{
		}

		public ValidateTemperatureControl()
		{
		}
		
        public static string TypeName
        {
            get { return Metadata.Name; }
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                return (typeof(ValidateTemperatureControl).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0]) as ModelObjectAttribute;
            }
        }
		
		public ParameterAccessor<MachineObjectReference> Target
        {
            get { return new ParameterAccessor<MachineObjectReference>(this, "Target"); }
        }
	}
}
