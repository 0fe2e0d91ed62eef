using System.Collections.Generic;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Peltier stack for two DW plates with the same parameter set as PeltierStack2DW, registered
    /// under its own type name.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, PeltierStack2DW2T.TypeName)]
    public class PeltierStack2DW2T : MachineObjectData, ITemperatureControlStack, IStack, ITemperatureControl, IDataPublisher,
                                     ITeachTarget, ITeachable, IObstacle, IPalBusObject, IComposite
    {
        /// <summary>
        /// Registered type name; it must match the stored description name.
        /// </summary>
        public const string TypeName = "PeltierStack2DW2TDescription";

        /// <summary>
        /// Internal so instances come from the model object conversion.
        /// </summary>
        internal PeltierStack2DW2T(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Gives a typed update copy built from the base update object.
        /// </summary>
        public PeltierStack2DW2T CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<PeltierStack2DW2T>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Assumes the ModelObject attribute is on the class; [0] throws without it.
                return typeof(PeltierStack2DW2T).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that represents the filter mask that is used when reading the underlying firmware device's data.
        /// It describes which firmware variables should be pulled, written to, or ignored.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Accessors are built fresh on each read and bound by name, so each string must match
            // its stored parameter name.
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        /// <summary>
        /// Parameter that represents an error encountered by the firmware device for this stack.
        /// The available errors for this can be seen in our firmware where we have
        /// hard error codes defined for errors possible by the stack.
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        /// <summary>
        /// Parameter that represents the current state of the firmware device for the stack.
        /// The typical state for this value is Heating, Cooling, or Ready.
        /// Ready means that the stack is within an acceptable range.
        /// Which range this is is determined by the ActualTemperature and TemperatureSetpoint parameters, in conjunction with the firmware.
        /// </summary>
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        /// <summary>
        /// Parameter that well, does nothing for this application.
        /// It's just used for convenience of having the same structure as the Stack drawers above.
        /// </summary>
        public ParameterAccessor<double> DrawerOpenSpeed
        {
            get { return new ParameterAccessor<double>(this, "DrawerOpenSpeed"); }
        }
        /// <summary>
        /// Parameter that represents the current that the motor that opens the drawer of the stack uses when opening the drawer.
        /// </summary>
        public ParameterAccessor<double> DrawerOpenCurrent
        {
            get { return new ParameterAccessor<double>(this, "DrawerOpenCurrent"); }
        }
        /// <summary>
        /// Parameter that well, does nothing for this application. It's just used for convenience of having the same structure as the Stack drawers above.
        /// </summary>
        public ParameterAccessor<double> DrawerCloseSpeed
        {
            get { return new ParameterAccessor<double>(this, "DrawerCloseSpeed"); }
        }
        /// <summary>
        /// Parameter that represents the current that the motor that closes the drawer of the stack uses when closing the drawer.
        /// </summary>
        public ParameterAccessor<double> DrawerCloseCurrent
        {
            get { return new ParameterAccessor<double>(this, "DrawerCloseCurrent"); }
        }
        /// <summary>
        /// Parameter that represents the maximum temperature that is allowed for this stack.
        /// </summary>
        public ParameterAccessor<double> MaxTemperature
        {
            // This class enforces neither this limit nor MinTemperature.
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
        }
        /// <summary>
        /// Parameter that represents the minimum temperature that is allowed for this stack.
        /// </summary>
        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
        }
        /// <summary>
        /// Parameter that represents the temperature that this stack should hold in standby mode.
        /// </summary>
        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }
        /// <summary>
        /// Parameter that represents what the target temperature for the state is.
        /// </summary>
        public ParameterAccessor<double> TemperatureSetpoint
        {
            // Stored only; this class checks it against no limit.
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }
        /// <summary>
        /// Parameter that represents what the temperature of the objects being held in the stack in this stack.
        /// For a stack like this one with two stack "slots", equally sized for two plates to be held, this
        /// parameter represents the average of the temperatures of the two holders, which helps to get
        /// a node on the overall temperature of the two plates being held.
        /// </summary>
        public ParameterAccessor<double> ActualTemperature
        {
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }
        /// <summary>
        /// Parameter that represents the temperature as reported by the Peltier element.
        /// Sometimes this is better for getting a more instantaneous temperature measurement of the holders,
        /// but it's not as accurate as the ActualTemperature, since it just measures one of the two holders.
        /// </summary>
        public ParameterAccessor<double> PeltierTemperature
        {
            get { return new ParameterAccessor<double>(this, "PeltierTemperature"); }
        }
        /// <summary>
        /// Parameter that represents the current through the fan of the stack device.
        /// </summary>
        public ParameterAccessor<double> ActualCurrent
        {
            get { return new ParameterAccessor<double>(this, "ActualCurrent"); }
        }
        /// <summary>
        /// Parameter that represents the speed of the cooling fan.
        /// </summary>
        public ParameterAccessor<double> FanSpeed
        {
            get { return new ParameterAccessor<double>(this, "FanSpeed"); }
        }
        /// <summary>
        /// Parameter that represents the TemperatureSensorOffset used for calibration the temperature sensor.
        /// </summary>
        public ParameterAccessor<double> TemperatureSensorOffset
        {
            // Offset and gain are plain stored values; this class applies neither to any reading.
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }
        /// <summary>
        /// Parameter that represents the TemperatureSensorGain used for calibration the temperature sensor.
        /// </summary>
        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }
        /// <summary>
        /// Parameter that specifies whether the standby temperature control is enabled.
        /// </summary>
        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }
    }
}
