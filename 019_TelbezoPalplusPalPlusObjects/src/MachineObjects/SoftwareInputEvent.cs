using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Encapsulation of a customer defined input event. The state of the event can only be changed through a software output EventLink.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SoftwareInputEventDescription")]
    public class SoftwareInputEvent : MachineObjectData
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "SoftwareInputEventDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing event object whose only parameter is SignalOn.
        /// </summary>
        internal SoftwareInputEvent(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this SoftwareInputEvent.
        /// </summary>
        public SoftwareInputEvent CreateUpdateObject()
        {
            // Returns a typed editable copy of the event.
            return PalPlusObjectsExtensions.ToModelObject<SoftwareInputEvent>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // The attribute is read by reflection on each access.
            get
            {
                // Indexing [0] requires the ModelObject attribute. Its name must match TypeName.
                return typeof(SoftwareInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter SignalOn.
        /// </summary>
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
