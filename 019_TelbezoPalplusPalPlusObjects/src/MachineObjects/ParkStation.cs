using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// ParkStation is a ModelObject that represents an area for tips and/or insert heads to be parked or picked up off of.
    /// It doesn't physically move like that stack devices, and just remains in one location. It may also be equipped with a firmware
    /// device, or it may be a passive object. If it has a firmware device, it can be modified to, for instance, operate a light, or 
    /// manipulate the fiber manipulator, etc. Coordinates to where tips are located in the ParkStation reside in the ParkSlot, where
    /// each ParkStation has 12 ParkSlots.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, ParkStation.TypeName)]
    public class ParkStation : MachineObjectData, IObstacle, IParkStation, IPalBusObject, IComposite
    {
        /// <summary>
        /// Registered type name for the park station; it must match the stored description name.
        /// </summary>
        public const string TypeName = "ParkStationDescription";

        /// <summary>
        /// Internal so instances come from the model object conversion.
        /// </summary>
        internal ParkStation(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Gives a typed update copy of the station built from the base update object.
        /// </summary>
        public ParkStation CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<ParkStation>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Assumes the ModelObject attribute is on the class; [0] throws without it.
                return typeof(ParkStation).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that represents the filter mask that is used when reading the underlying firmware device's data.
        /// It describes which firmware variables should be pulled, written to, or ignored.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Kept apart from ToolWriteMapId, which covers the tool variables rather than the
            // station device.
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        /// <summary>
        /// Parameter that represents an error encountered by the firmware device for this park station.
        /// The available errors for this can be seen in our firmware where we have hard error codes defined for
        /// errors possible by the park station.
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        /// <summary>
        /// Parameter that represents the current state of the firmware device for the station.
        /// The typical state for this value is Ready.
        /// </summary>
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        /// <summary>
        /// Parameter that represents whether or not the park station allows EEPROM and descriptive tools.
        /// </summary>
        public ParameterAccessor<bool> ToolEepromAccess
        {
            get { return new ParameterAccessor<bool>(this, "ToolEepromAccess"); }
        }
        /// <summary>
        /// Parameter that represents the mask for telling the fm2 driver what variables to pull from the fm2 device related to this park station.
        /// This is used when tools are inserted or removed.
        /// </summary>
        public ParameterAccessor<int> ToolWriteMapId
        {
            // Stored as its own parameter so tool reads can be masked apart from DeviceWriteMapId.
            get { return new ParameterAccessor<int>(this, "ToolWriteMapId"); }
        }
    }
}
