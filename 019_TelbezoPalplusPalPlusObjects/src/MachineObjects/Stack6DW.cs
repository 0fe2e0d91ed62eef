using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Stack6DW is a ModelObject that represents a stack drawer apparatus that can hold 6 deep well plates. 
    /// Typically the robot will be told to insert or remove a plate at a 
    /// given slot index. Most of the time, stacks will have a corresponding firmware device that can be used to 
    /// do this, however there are times when a stack should not have an associated device. If a stack has an associated
    /// stack device, opening and closing the drawer of the stack is handled by the CompoundDeviceImplementation on the
    /// driver side. Otherwise, much of the CompoundDeviceImplementation functionality resides in the CompoundDevice on the device side.
    /// Once a stack has been told to either insert or remove a device at an index, it determines whether or not opening the 
    /// stack is necessary based upon the index. If the index is equal to 0, the stack is told to open its drawer. Otherwise, the stack assumes
    /// that the indexes are within range, and because of this, it just tells the robot to perform the insert or remove. If the stack does not have
    /// an associated firmware device though, the stack will tell the robot to open its drawer before inserting or removing a plate.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, Stack6DW.TypeName)]
    public class Stack6DW : MachineObjectData, IStack, ITeachTarget, ITeachable, IObstacle, IPalBusObject, IComposite
    {
        /// <summary>
        /// Registered type name for this drawer stack; it must stay in step with the stored
        /// description name.
        /// </summary>
        public const string TypeName = "Stack6DWDescription";

        /// <summary>
        /// Internal so instances come from the model object conversion rather than direct
        /// construction.
        /// </summary>
        internal Stack6DW(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Gives a typed update copy built from the base update object.
        /// </summary>
        public Stack6DW CreateUpdateObject()
        {
            return PalPlusObjectsExtensions.ToModelObject<Stack6DW>(base.CreateUpdateObject());
        }

        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Assumes exactly one ModelObject attribute is on the class; without it the [0]
                // index throws.
                return typeof(Stack6DW).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter that represents the filter mask that is used when reading the underlying firmware device's data.
        /// It describes which firmware variables should be pulled, written to, or ignored.
        /// </summary>
        public ParameterAccessor<int> DeviceWriteMapId
        {
            // Each accessor is created fresh on read and looks up the parameter by this exact
            // string name.
            get { return new ParameterAccessor<int>(this, "DeviceWriteMapId"); }
        }
        /// <summary>
        /// Parameter that represents an error encountered by the firmware device for this stack.
        /// The available errors for this can be seen in our firmware where we have hard error codes defined for
        /// errors possible by the stack.
        /// </summary>
        public ParameterAccessor<int> DeviceError
        {
            get { return new ParameterAccessor<int>(this, "DeviceError"); }
        }
        /// <summary>
        /// Parameter that represents the current state of the firmware device for the stack.
        /// The typical state for this value is Ready.
        /// </summary>
        public ParameterAccessor<int> DeviceState
        {
            get { return new ParameterAccessor<int>(this, "DeviceState"); }
        }
        /// <summary>
        /// Parameter that represents the speed at which the drawer should be opened.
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
        /// Parameter that represents the speed at which the drawer should be closed.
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
    }
}
