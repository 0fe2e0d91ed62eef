using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Syringe that can penetrate vessels.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "OcInjectorDescription")]
    public class OcInjector : MachineObjectData, ITeachTarget, ITeachable, IInjector, IPenetratable, IObstacle, IMoveTarget, IPalBusObject
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "OcInjectorDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing machine object. This class implements neither ICopyable nor
        /// ICreatable, unlike Injector, but it still offers an update copy below. Its parameters
        /// mix configuration values with device state such as DeviceState, DeviceError, IsHomed and
        /// ActualPosition.
        /// </summary>
        internal OcInjector(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this OcInjector.
        /// </summary>
        public OcInjector CreateUpdateObject()
        {
            // Returns a typed editable copy. Device-state values read from the copy reflect the
            // moment the copy was made, not later changes on the device.
            return PalPlusObjectsExtensions.ToModelObject<OcInjector>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This reflects on each access, and nothing is cached.
            get
            {
                // Indexing [0] requires the ModelObject attribute on OcInjector. Its type name
                // must equal TypeName, because both identify the stored object type.
                return typeof(OcInjector).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter DeviceWriteMapId.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId { get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); } }

        /// <summary>
        /// Parameter DeviceError.
        /// </summary>
        public ParameterAccessor<int> DeviceError { get { return new ParameterAccessor<int>(this, "DeviceError"); } }

        /// <summary>
        /// Parameter DeviceState.
        /// </summary>
        public ParameterAccessor<int> DeviceState { get { return new ParameterAccessor<int>(this, "DeviceState"); } }

        /// <summary>
        /// Parameter DynRedFactor.
        /// </summary>
        public ParameterAccessor<double> DynRedFactor { get { return new ParameterAccessor<double>(this, "DynRedFactor"); } }

        /// <summary>
        /// Parameter IsHomed.
        /// </summary>
        public ParameterAccessor<bool> IsHomed { get { return new ParameterAccessor<bool>(this, "IsHomed"); } }

        /// <summary>
        /// Parameter ActualPosition.
        /// </summary>
        public ParameterAccessor<double> ActualPosition { get { return new ParameterAccessor<double>(this, "ActualPosition"); } }

        /// <summary>
        /// Parameter HomingDirection.
        /// </summary>
        public ParameterAccessor<bool> HomingDirection { get { return new ParameterAccessor<bool>(this, "HomingDirection"); } }

        /// <summary>
        /// Parameter HomingPosition.
        /// </summary>
        public ParameterAccessor<bool> HomingPosition { get { return new ParameterAccessor<bool>(this, "HomingPosition"); } }

        /// <summary>
        /// Parameter Opened.
        /// </summary>
        public ParameterAccessor<bool> Opened { get { return new ParameterAccessor<bool>(this, "Opened"); } }

        /// <summary>
        /// Parameter GearTransmissionRatio.
        /// </summary>
        public ParameterAccessor<double> GearTransmissionRatio { get { return new ParameterAccessor<double>(this, "GearTransmissionRatio"); } }

        /// <summary>
        /// Parameter LengthConversionFactor.
        /// </summary>
        public ParameterAccessor<double> LengthConversionFactor { get { return new ParameterAccessor<double>(this, "LengthConversionFactor"); } }

        /// <summary>
        /// Parameter VelocityConversionFactor.
        /// </summary>
        public ParameterAccessor<double> VelocityConversionFactor { get { return new ParameterAccessor<double>(this, "VelocityConversionFactor"); } }

        /// <summary>
        /// Parameter AccelerationConversionFactor.
        /// </summary>
        public ParameterAccessor<double> AccelerationConversionFactor { get { return new ParameterAccessor<double>(this, "AccelerationConversionFactor"); } }

        /// <summary>
        /// Parameter HomeSpd.
        /// </summary>
        public ParameterAccessor<double> HomeSpd { get { return new ParameterAccessor<double>(this, "HomeSpd"); } }

        /// <summary>
        /// Parameter OpenSpeed.
        /// </summary>
        public ParameterAccessor<double> OpenSpeed { get { return new ParameterAccessor<double>(this, "OpenSpeed"); } }

        /// <summary>
        /// Parameter CloseSpeed.
        /// </summary>
        public ParameterAccessor<double> CloseSpeed { get { return new ParameterAccessor<double>(this, "CloseSpeed"); } }

        /// <summary>
        /// Parameter PenetrationSpeed.
        /// </summary>
        public ParameterAccessor<double> PenetrationSpeed { get { return new ParameterAccessor<double>(this, "PenetrationSpeed"); } }

        /// <summary>
        /// Parameter DepenetrationSpeed.
        /// </summary>
        public ParameterAccessor<double> DepenetrationSpeed { get { return new ParameterAccessor<double>(this, "DepenetrationSpeed"); } }

        /// <summary>
        /// Parameter DefNdlPenetrDepth.
        /// </summary>
        public ParameterAccessor<double> DefNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "DefNdlPenetrDepth"); } }

        /// <summary>
        /// Parameter MaxNdlPenetrDepth.
        /// </summary>
        public ParameterAccessor<double> MaxNdlPenetrDepth { get { return new ParameterAccessor<double>(this, "MaxNdlPenetrDepth"); } }

       /// <summary>
       /// Parameter MagnetOffset.
       /// </summary>
        public ParameterAccessor<double> MagnetOffset { get { return new ParameterAccessor<double>(this, "MagnetOffset"); } }

       /// <summary>
       /// Parameter ZTolerance.
       /// </summary>
        public ParameterAccessor<double> ZTolerance { get { return new ParameterAccessor<double>(this, "ZTolerance"); } }

       /// <summary>
       /// Parameter PositionTolerance.
       /// </summary>
        public ParameterAccessor<double> PositionTolerance { get { return new ParameterAccessor<double>(this, "PositionTolerance"); } }

       /// <summary>
       /// Parameter MaxIndex.
       /// </summary>
        public ParameterAccessor<int> MaxIndex { get { return new ParameterAccessor<int>(this, "MaxIndex"); } }

        // ReSharper restore UnusedMember.Local
        #endregion

    }
}
