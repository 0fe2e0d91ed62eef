using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// StackDrawer is a ModelObject that represents the drawer to insert a stack at a fixed location into the apparatus.
    /// The drawer can be used to insert a stack, such as a StandardStack, at a certain teachtarget.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, StackDrawer.TypeName)]
    public class StackDrawer : MachineObjectData, IDrawer, TrayContainer, IIndexableComposite, IComposite,
                               ITeachTarget, ITeachable, IDataPublisher
    {
        /// <summary>
        /// Registered type name for the drawer; it must match the stored description name.
        /// </summary>
        public const string TypeName = "StackDrawerDescription";

        /// <summary>
        /// Internal so instances come from the model object conversion.
        /// </summary>
        internal StackDrawer(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Gives a typed update copy of the drawer built from the base update object.
        /// </summary>
        public StackDrawer CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<StackDrawer>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Assumes the ModelObject attribute is on the class; [0] throws without it.
                return typeof(StackDrawer).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that describes the status for the StackDrawer.
        /// </summary>
        public ParameterAccessor<int> DrawerStatus
        {
            get { return new ParameterAccessor<int>(this, "DrawerStatus"); }
        }
        /// <summary>
        /// Parameter that describes how many locations in the stack can have plates be placed in them.
        /// </summary>
        public ParameterAccessor<int> SlotCount
        {
            // Nothing here ties SlotCount to the number of child objects the drawer holds.
            get { return new ParameterAccessor<int>(this, "SlotCount"); }
        }
        /// <summary>
        /// Parameter that describes whether or not the magnet plate is at the open or closed location.
        /// </summary>
        public ParameterAccessor<int> MagnetPlateLocation
        {
            get { return new ParameterAccessor<int>(this, "MagnetPlateLocation"); }
        }
    }
}
