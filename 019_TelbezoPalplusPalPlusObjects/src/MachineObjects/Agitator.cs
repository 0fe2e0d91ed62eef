/*
 * Wraps a MachineObjectData as the model object registered under "AgitatorDescription" and exposes
 * its device, drive, temperature, calibration and per-position settings as typed parameter
 * accessors. Each property builds a new ParameterAccessor from this object and a string key equal
 * to the property name. Its ParameterDescription attribute gives the declared type and limits both
 * reading and writing to the PalPlus role. The class declares no fields, so every value is reached
 * through the base data object by key. CreateUpdateObject returns a typed Agitator, and Metadata
 * reads the class's own ModelObject attribute.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Many capability interfaces are declared here, but most regions below hold no code; only the
    /// regions with properties add members in this class.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "AgitatorDescription")]
    public class Agitator : MachineObjectData, IAgitator, IRotator, IVolatileVialFactory, IVolatileObjectFactory, IObstacle, ITeachTarget, IIncubator, IVialContainer, IMoveTarget, IDataPublisher, ICalibratableTemperatureControl
    {
        /// <summary>
        /// Matches the type name in the ModelObject attribute above; the two strings must stay
        /// equal.
        /// </summary>
        public const string TypeName = "AgitatorDescription";

        /// <summary>
        /// Internal constructor: only this assembly can wrap an existing data object, which is
        /// passed unchanged to the base.
        /// </summary>
        internal Agitator(MachineObjectData dataObject) : base(dataObject) { }

        /// <summary>
        /// The new modifier hides the base method rather than overriding it, so only calls made
        /// through an Agitator reference get this typed result.
        /// </summary>
        public new Agitator CreateUpdateObject()
        {
            // Converts the base update object with ToModelObject so the caller receives an
            // Agitator and can use the accessors below on it.
            return base.CreateUpdateObject().ToModelObject<Agitator>();
        }

        #region ModelObject attribute

        private static ModelObjectAttribute Metadata
        {
            // Looks up the attribute on this exact type with inherit set to false; index 0 is
            // present only while the class keeps its ModelObject attribute.
            get { return typeof(Agitator).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
        }

        #endregion ModelObject attribute


        #region Parameters in Foundation

        #region String parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IDevice
        #endregion IDevice

        #region IRotator
        #endregion IRotator

        #region IVolatileVialFactory
        #endregion IVolatileVialFactory

        #region IVolatileObjectFactory
        #endregion IVolatileObjectFactory

        #region IObstacle
        #endregion IObstacle

        #region ITeachTarget
        #endregion ITeachTarget

        #region ITeachable
        #endregion ITeachable

        #region IIncubator
        #endregion IIncubator

        #region IVialContainer
        #endregion IVialContainer

        #region IMoveTarget
        #endregion IMoveTarget

        #region IDataPublisher
        #endregion IDataPublisher

        #region ITemperatureControl
        #endregion ITemperatureControl

        #region ICalibratableTemperatureControl
        #endregion ICalibratableTemperatureControl

        #region IPalBusObject
        #endregion IPalBusObject

        #region AgitatorDescription
        #endregion AgitatorDescription

        #endregion String parameters


        #region Mapped parameters

        #region IMachineObject
        #endregion IMachineObject

        #region IDevice

        /// <summary>
        /// Every getter below builds a fresh accessor on each read; the key string, not the
        /// property name, decides which parameter is reached, so renaming a property leaves the key
        /// unchanged unless the literal is edited too.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }

        /// <summary>
        /// Declared as int with read and write both limited to RoleType.PalPlus, the same access as
        /// every other parameter in this class.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }

        /// <summary>
        /// Int parameter read and written through the key "DeviceState"; the class itself stores
        /// nothing for it.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }

        #endregion IDevice

        #region IRotator

        /// <summary>
        /// The only accessor in the IRotator region; a double keyed "DynRedFactor".
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> DynRedFactor { get { return new ParameterAccessor<double>(this, "DynRedFactor"); } }

        #endregion IRotator

        #region IVolatileVialFactory
        #endregion IVolatileVialFactory

        #region IVolatileObjectFactory
        #endregion IVolatileObjectFactory

        #region IObstacle
        #endregion IObstacle

        #region ITeachTarget
        #endregion ITeachTarget

        #region ITeachable
        #endregion ITeachable

        #region IIncubator
        #endregion IIncubator

        #region IVialContainer
        #endregion IVialContainer

        #region IMoveTarget
        #endregion IMoveTarget

        #region IDataPublisher
        #endregion IDataPublisher

        #region ITemperatureControl

        /// <summary>
        /// IsHomed, ActualPosition, PositionCount and MaxIndex sit in the ITemperatureControl
        /// region along with the temperature values that follow.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> IsHomed { get { return new ParameterAccessor<bool>(this, "IsHomed"); } }

        /// <summary>
        /// Double keyed "ActualPosition"; the declared type in the attribute matches the accessor's
        /// type parameter.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> ActualPosition { get { return new ParameterAccessor<double>(this, "ActualPosition"); } }

        /// <summary>
        /// MaxTemperature and MinTemperature are separate keys; nothing in this class checks that
        /// one is above the other.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> MaxTemperature { get { return new ParameterAccessor<double>(this, "MaxTemperature"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> MinTemperature { get { return new ParameterAccessor<double>(this, "MinTemperature"); } }

        /// <summary>
        /// StandbyTemperature is a double keyed by its own name; the bool StandbyTempControl lives
        /// in the calibration region further down.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> StandbyTemperature { get { return new ParameterAccessor<double>(this, "StandbyTemperature"); } }

        /// <summary>
        /// The setpoint and the actual temperature are independent keys, so writing one does not
        /// change the other here.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> TemperatureSetpoint { get { return new ParameterAccessor<double>(this, "TemperatureSetpoint"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> ActualTemperature { get { return new ParameterAccessor<double>(this, "ActualTemperature"); } }

        /// <summary>
        /// Int count keyed "PositionCount"; the class separately declares six fixed position
        /// triples below, and no code here ties the two together.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> PositionCount { get { return new ParameterAccessor<int>(this, "PositionCount"); } }

        /// <summary>
        /// Int keyed "MaxIndex", declared with the same PalPlus read and write roles.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

        #endregion ITemperatureControl

        #region ICalibratableTemperatureControl

        /// <summary>
        /// Two calibration temperatures, each a double under its own numbered key.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> CalibrationTemperature1 { get { return new ParameterAccessor<double>(this, "CalibrationTemperature1"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> CalibrationTemperature2 { get { return new ParameterAccessor<double>(this, "CalibrationTemperature2"); } }

        /// <summary>
        /// TemperatureSensorOffset and TemperatureSensorGain are stored as separate doubles; no
        /// arithmetic combining them appears in this class.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> TemperatureSensorOffset { get { return new ParameterAccessor<double>(this, "TemperatureSensorOffset"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> TemperatureSensorGain { get { return new ParameterAccessor<double>(this, "TemperatureSensorGain"); } }

        /// <summary>
        /// Bool keyed "StandbyTempControl", placed in the ICalibratableTemperatureControl region.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> StandbyTempControl { get { return new ParameterAccessor<bool>(this, "StandbyTempControl"); } }

        /// <summary>
        /// The gear ratio, HomeSpd and the three conversion factors that follow are doubles held in
        /// the ICalibratableTemperatureControl region.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> GearTransmissionRatio { get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> HomeSpd { get { return new ParameterAccessor<double>(this, "HomeSpd"); } }

        /// <summary>
        /// Length, velocity and acceleration conversion factors are three independent keys; this
        /// class applies none of them.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> LengthConversionFactor { get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> VelocityConversionFactor { get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); } }

        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> AccelerationConversionFactor { get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); } }

        /// <summary>
        /// Int keyed "BeltState"; the meaning of its values is not defined here.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> BeltState { get { return new ParameterAccessor<int>(this, "BeltState"); } }

        /// <summary>
        /// Double keyed "ActualBeltSlip", the last accessor in the calibration region.
        /// </summary>
        [ParameterDescription(typeof(double), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<double> ActualBeltSlip { get { return new ParameterAccessor<double>(this, "ActualBeltSlip"); } }

        #endregion ICalibratableTemperatureControl

        #region IPalBusObject

        #endregion IPalBusObject

        #region AgitatorDescription

        /// <summary>
        /// CoverPlateType and CoverPlateOpenStrategy are ints keyed by their own names.
        /// </summary>
        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> CoverPlateType { get { return new ParameterAccessor<int>(this, "CoverPlateType"); } }

        [ParameterDescription(typeof(int), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<int> CoverPlateOpenStrategy { get { return new ParameterAccessor<int>(this, "CoverPlateOpenStrategy"); } }

        /// <summary>
        /// Positions 1 to 6 each get a triple of Config, VialType and Reserved, whose keys differ
        /// only in the digit. Here the attribute declares ConfigVar while the accessor exposes the
        /// value as a string.
        /// </summary>
        [ParameterDescription(typeof(PalPlus.Utility.ConfigVar), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<string> Pos1Config { get { return new ParameterAccessor<string>(this, "Pos1Config"); } }

        /// <summary>
        /// Reference to another machine object, stored under "Pos1VialType".
        /// </summary>
        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> Pos1VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "Pos1VialType"); } }

        /// <summary>
        /// Bool keyed "Pos1Reserved"; reading it twice yields two accessors with the same key.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> Pos1Reserved { get { return new ParameterAccessor<bool>(this, "Pos1Reserved"); } }

        /// <summary>
        /// Second position triple; the Config parameter is again declared as ConfigVar and accessed
        /// as a string.
        /// </summary>
        [ParameterDescription(typeof(PalPlus.Utility.ConfigVar), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<string> Pos2Config { get { return new ParameterAccessor<string>(this, "Pos2Config"); } }

        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> Pos2VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "Pos2VialType"); } }

        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> Pos2Reserved { get { return new ParameterAccessor<bool>(this, "Pos2Reserved"); } }

        /// <summary>
        /// Third position triple, with the same Config, VialType and Reserved pattern.
        /// </summary>
        [ParameterDescription(typeof(PalPlus.Utility.ConfigVar), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<string> Pos3Config { get { return new ParameterAccessor<string>(this, "Pos3Config"); } }

        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> Pos3VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "Pos3VialType"); } }

        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> Pos3Reserved { get { return new ParameterAccessor<bool>(this, "Pos3Reserved"); } }

        /// <summary>
        /// Fourth position triple.
        /// </summary>
        [ParameterDescription(typeof(PalPlus.Utility.ConfigVar), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<string> Pos4Config { get { return new ParameterAccessor<string>(this, "Pos4Config"); } }

        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> Pos4VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "Pos4VialType"); } }

        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> Pos4Reserved { get { return new ParameterAccessor<bool>(this, "Pos4Reserved"); } }

        /// <summary>
        /// Fifth position triple.
        /// </summary>
        [ParameterDescription(typeof(PalPlus.Utility.ConfigVar), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<string> Pos5Config { get { return new ParameterAccessor<string>(this, "Pos5Config"); } }

        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> Pos5VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "Pos5VialType"); } }

        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> Pos5Reserved { get { return new ParameterAccessor<bool>(this, "Pos5Reserved"); } }

        /// <summary>
        /// Sixth and last position triple; adding a seventh position means adding all three
        /// accessors with matching keys.
        /// </summary>
        [ParameterDescription(typeof(PalPlus.Utility.ConfigVar), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<string> Pos6Config { get { return new ParameterAccessor<string>(this, "Pos6Config"); } }

        [ParameterDescription(typeof(MachineObjectReference), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<MachineObjectReference> Pos6VialType { get { return new ParameterAccessor<MachineObjectReference>(this, "Pos6VialType"); } }

        /// <summary>
        /// Bool keyed "Pos6Reserved", the final parameter of the AgitatorDescription region.
        /// </summary>
        [ParameterDescription(typeof(bool), ReadAccess = RoleType.PalPlus, WriteAccess = RoleType.PalPlus)]
        public ParameterAccessor<bool> Pos6Reserved { get { return new ParameterAccessor<bool>(this, "Pos6Reserved"); } }

        #endregion AgitatorDescription

        #endregion Mapped parameters


        #endregion Parameters in Foundation
    }
}
