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
    public class SPMEArrowCond : MachineObjectData, IConditioningStation, IPenetratable, IMoveTarget, IObstacle, ITeachTarget, ITeachable, IDataPublisher, ICalibratableTemperatureControl, ITemperatureControl, IPalBusObject
    {
        /// <summary>
        /// Type name of the parameter model desciption object
        /// </summary>
        public const string TypeName = "SPMEArrowCondDescription";

        /// <summary>
        /// Used by PalPlusApi, shouldn’t be used by application
        /// </summary>
        /// <param name="dataObject"></param>
        internal SPMEArrowCond(MachineObjectData dataObject) : base(dataObject) { }


        /// <summary>
        /// Create a deep copy to update
        /// </summary>
        /// <returns>A connected object of a deep copy of the description object</returns>
        public new SPMEArrowCond CreateUpdateObject()
        {
            // Returns a typed SPMEArrowCond over a deep copy so calibration and temperature edits
            // stay on the copy.
            return base.CreateUpdateObject().ToModelObject<SPMEArrowCond>();
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Reads the ModelObject attribute declared here; the zero index assumes exactly
                // one is present.
                return (ModelObjectAttribute)typeof(SPMEArrowCond).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0];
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
            get { return new ParameterAccessor<double>(this, "ActualTemperature"); }
        }

        public ParameterAccessor<double> TemperatureSetpoint
        {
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

        /// <summary>
        /// The two calibration temperatures are separate doubles; this class, unlike
        /// FiberConditioningStation, implements ICalibratableTemperatureControl.
        /// </summary>
        public ParameterAccessor<double> CalibrationTemperature1
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); }
        }

        public ParameterAccessor<double> CalibrationTemperature2
        {
            get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); }
        }

        public ParameterAccessor<double> TemperatureSensorOffset
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); }
        }

        public ParameterAccessor<double> TemperatureSensorGain
        {
            get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); }
        }

        public ParameterAccessor<bool> StandbyTempControl
        {
            get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); }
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

        public ParameterAccessor<bool> GasValveOpened
        {
            // GasValveOpened is a bool parameter read by name like the rest; it exists only on
            // this conditioning station.
            get { return new ParameterAccessor<bool>(this, "GasValveOpened"); }
        }

    }
}
