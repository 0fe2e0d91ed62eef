using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Encapsulation of pal system defined input events.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "TriggeredInputEventDescription")]
    public class TriggeredInputEvent : MachineObjectData
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "TriggeredInputEventDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing event object. It has SignalOn, LowActive and a DebounceTime stored as
        /// a double.
        /// </summary>
        internal TriggeredInputEvent(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this TriggeredInputEvent.
        /// </summary>
        public TriggeredInputEvent CreateUpdateObject()
        {
            // Returns a typed editable copy. Changes to SignalOn or DebounceTime there do not
            // affect this instance.
            return PalPlusObjectsExtensions.ToModelObject<TriggeredInputEvent>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // The attribute is read again on every access.
            get
            {
                // Indexing [0] requires the ModelObject attribute on this class. Its name must
                // match TypeName.
                return typeof(TriggeredInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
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

        /// <summary>
        /// Parameter DebounceTime.
        /// </summary>
        public ParameterAccessor<double> DebounceTime { get { return new ParameterAccessor<double>(this, "DebounceTime"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
