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
    [ModelObject(ModelObjectType.MachineObject, "SimulatedInputEventDescription")]
    public class SimulatedInputEvent : MachineObjectData
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "SimulatedInputEventDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing event object. TriggerEvent refers to another machine object by
        /// reference, and WaitingTime is stored as a double.
        /// </summary>
        internal SimulatedInputEvent(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this SimulatedInputEvent.
        /// </summary>
        public SimulatedInputEvent CreateUpdateObject()
        {
            // Returns a typed editable copy. The TriggerEvent reference stays a reference value on
            // the copy.
            return PalPlusObjectsExtensions.ToModelObject<SimulatedInputEvent>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This reflects on every read.
            get
            {
                // Indexing [0] throws if the ModelObject attribute is missing. The attribute name
                // must equal TypeName.
                return typeof(SimulatedInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter WaitingTime.
        /// </summary>
        public ParameterAccessor<double> WaitingTime { get { return new ParameterAccessor<double>(this, "WaitingTime"); } }

        /// <summary>
        /// Parameter TriggerEvent.
        /// </summary>
        public ParameterAccessor<MachineObjectReference> TriggerEvent { get { return new ParameterAccessor<MachineObjectReference>(this, "TriggerEvent"); } }

        /// <summary>
        /// Parameter SignalOn.
        /// </summary>
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
