using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Encapsulation of a pal system defined output event.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "SoftwareOutputEventDescription")]
    public class SoftwareOutputEvent : MachineObjectData
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "SoftwareOutputEventDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing output event object whose only parameter is SignalOn.
        /// </summary>
        internal SoftwareOutputEvent(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this SoftwareOutputEvent.
        /// </summary>
        public SoftwareOutputEvent CreateUpdateObject()
        {
            // Returns a typed editable copy. Setting SignalOn on the copy does not change this
            // instance.
            return PalPlusObjectsExtensions.ToModelObject<SoftwareOutputEvent>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // The attribute is looked up on every access.
            get
            {
                // Indexing [0] throws without the ModelObject attribute. The attribute's name must
                // equal TypeName.
                return typeof(SoftwareOutputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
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
