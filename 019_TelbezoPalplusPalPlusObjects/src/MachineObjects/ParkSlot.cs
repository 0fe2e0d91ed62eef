using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// ParkSlot is a ModelObject that represents a section of a ParkStation that holds tips and other things.
    /// Typically a ParkStation will have 12 ParkSlots, although there is no limit to how many can exist on a ParkStation.
    /// Each ParkSlot has its own coordinates for where is tips should go.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, ParkSlot.TypeName)]
    public class ParkSlot : MachineObjectData, IParkSlot, IComposite, IDataPublisher
    {
        /// <summary>
        /// Registered type name for the slot; it must match the stored description name.
        /// </summary>
        public const string TypeName = "ParkSlotDescription";

        /// <summary>
        /// Internal so instances come from the model object conversion.
        /// </summary>
        internal ParkSlot(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Gives a typed update copy of the slot built from the base update object.
        /// </summary>
        public ParkSlot CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<ParkSlot>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Assumes the ModelObject attribute is on the class; [0] throws without it.
                return typeof(ParkSlot).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that represents the index of the currently selected ModelObject, which is a slot on the central park station.
        /// </summary>
        public ParameterAccessor<int> ParkSlotIndex
        {
            // Stored per slot; this class does not check it for duplicates across a station.
            get { return new ParameterAccessor<int>(this, "ParkSlotIndex"); }
        }
        /// <summary>
        /// Parameter that represents where the left insert head is in the tool slot when a tool is docked in it.
        /// </summary>
        public ParameterAccessor<Vector> DockingPositionLeftHead
        {
            // The left and right head positions are separate vectors, so each head is taught on
            // its own.
            get { return new ParameterAccessor<Vector>(this, "DockingPositionLeftHead"); }
        }
        /// <summary>
        /// Parameter that represents where the right insert head is in the tool slot when a tool is docked in it.
        /// </summary>
        public ParameterAccessor<Vector> DockingPositionRightHead
        {
            get { return new ParameterAccessor<Vector>(this, "DockingPositionRightHead"); }
        }
        /// <summary>
        /// Parameter that specifies whether or not a tool is present in the ParkSlot.
        /// </summary>
        public ParameterAccessor<bool> ToolPresent
        {
            get { return new ParameterAccessor<bool>(this, "ToolPresent"); }
        }
        /// <summary>
        /// Parameter that specifies whether the tool's fiber is protected.
        /// </summary>
        public ParameterAccessor<bool> FiberProtection
        {
            get { return new ParameterAccessor<bool>(this, "FiberProtection"); }
        }
        /// <summary>
        /// Parameter that represents the device class of the tool that should be inserted.
        /// </summary>
        public ParameterAccessor<string> ToolDeviceClass
        {
            // Class and function are plain strings with no check in this class; a match to a tool
            // must be exact text.
            get { return new ParameterAccessor<string>(this, "ToolDeviceClass"); }
        }
        /// <summary>
        /// Parameter that represents the device function of the tool that should be inserted.
        /// </summary>
        public ParameterAccessor<string> ToolDeviceFunction
        {
            get { return new ParameterAccessor<string>(this, "ToolDeviceFunction"); }
        }
    }
}
