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
    [ModelObject(ModelObjectType.MachineObject, "DigitalOutputEventDescription")]
    public class DigitalOutputEvent : MachineObjectData
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "DigitalOutputEventDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing output event object. LowActive sits beside SignalOn, so the two values
        /// are kept separately.
        /// </summary>
        internal DigitalOutputEvent(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this DigitalOutputEvent.
        /// </summary>
        public DigitalOutputEvent CreateUpdateObject()
        {
            // Returns a typed editable copy of the output event.
            return PalPlusObjectsExtensions.ToModelObject<DigitalOutputEvent>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This reflects on every read and does not cache the result.
            get
            {
                // Indexing [0] requires the ModelObject attribute on DigitalOutputEvent. Its name
                // must match TypeName.
                return typeof(DigitalOutputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter SignalOn.
        /// </summary>
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }

        /// <summary>
        /// Parameter LowActive.
        /// </summary>
        public ParameterAccessor<bool> LowActive { get { return new ParameterAccessor<bool>(this, "LowActive"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
