using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Encapsulation of pal system defined reset events.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "TriggeredResetEventDescription")]
    public class TriggeredResetEvent : MachineObjectData
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "TriggeredResetEventDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing reset event object. Unlike TriggeredInputEvent, it has no LowActive
        /// parameter.
        /// </summary>
        internal TriggeredResetEvent(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this TriggeredResetEvent.
        /// </summary>
        public TriggeredResetEvent CreateUpdateObject()
        {
            // Returns a typed editable copy of the reset event.
            return PalPlusObjectsExtensions.ToModelObject<TriggeredResetEvent>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // This reflects each time it is read.
            get
            {
                // Indexing [0] throws without the ModelObject attribute. The attribute's name must
                // equal TypeName.
                return typeof(TriggeredResetEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
                  ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Parameter SignalOn.
        /// </summary>
        public ParameterAccessor<bool> SignalOn { get { return new ParameterAccessor<bool>(this, "SignalOn"); } }

        /// <summary>
        /// Parameter DebounceTime.
        /// </summary>
        public ParameterAccessor<double> DebounceTime { get { return new ParameterAccessor<double>(this, "DebounceTime"); } }

        // ReSharper restore UnusedMember.Local
        #endregion
    }
}
