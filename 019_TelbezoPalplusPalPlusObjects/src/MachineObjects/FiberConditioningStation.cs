using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// The description object contains configuration items, to describe the physical inner setup of the represented machine.
    /// A new description object represents a connected physical "special" machine, like... 
    ///     TELBEZO part names:     HTC, PurgeStation, DirectInjPistonPump...
    ///     PAL part names:     passive wash chamber, active wash chamber, syringe pump 5 CHF, micro jet ...
    /// A serial number of an obejct could be the unique identifier for the description object.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class FiberConditioningStation : MachineObjectData, ITemperatureControl, IObstacle, ITeachTarget, ITeachable, IConditioningStation, IPenetratable, IMoveTarget, IDataPublisher, IPalBusObject
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "FiberConditioningStationDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal FiberConditioningStation(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new FiberConditioningStation CreateUpdateObject()
        {
            // Rewraps the deep copy as a FiberConditioningStation; edits to setpoints on it do not
            // touch the live station.
            return base.CreateUpdateObject().ToModelObject<FiberConditioningStation>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Depends on the single ModelObject attribute declared on this class; inherited
                // attributes are not considered.
                return (ModelObjectAttribute)typeof(FiberConditioningStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
            }
        }

        // -- PARAMETERS -- 
        public ParameterAccessor<int> DeviceWriteMapId
        {
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }

        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }

        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }

        /// <summary>
        /// Getting the actual temperature value of the object
        /// </summary>    
        public ParameterAccessor<double> ActualTemperature
        {
            // Each read returns a new accessor, so a value read through it reflects the parameter
            // at access time, not when the accessor was created.
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }

        public ParameterAccessor<double> TemperatureSetpoint
        {
            // TemperatureSetpoint, MaxTemperature and MinTemperature are separate parameters;
            // nothing here clamps the setpoint to the range.
            get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); }
        }

        public ParameterAccessor<double> MaxTemperature
        {
            get { return new ParameterAccessor<double>(this, "MaxTemperature"); }
        }

        public ParameterAccessor<double> MinTemperature
        {
            get { return new ParameterAccessor<double>(this, "MinTemperature"); }
        }

        public ParameterAccessor<double> StandbyTemperature
        {
            get { return new ParameterAccessor<double>(this, "StandbyTemperature"); }
        }

        public ParameterAccessor<double> PenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); }
        }

        public ParameterAccessor<double> DepenetrationSpeed
        {
            get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); }
        }

        public ParameterAccessor<double> DefNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); }
        }

        public ParameterAccessor<double> MaxNdlPenetrDepth
        {
            get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); }
        }

        public ParameterAccessor<int> MaxIndex
        {
            get { return new ParameterAccessor<int>(this, "MaxIndex"); }
        }

        public ParameterAccessor<double> TemperatureSensorOffset
        {
            // TemperatureSensorOffset and TemperatureSensorGain share names with SPMEArrowCond, so
            // keep both classes in step when renaming.
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }

        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }

        public ParameterAccessor<bool> StandbyTempControl
        {
            // StandbyTempControl is a bool flag stored beside StandbyTemperature, which is a
            // separate double.
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
        }

    }
}
