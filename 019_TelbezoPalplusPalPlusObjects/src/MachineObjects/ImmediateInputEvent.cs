using System;
using System.Xml.Serialization;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Encapsulation of pal system defined wait event results. The states are read during the wait event call.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, "ImmediateInputEventDescription")]
    public class ImmediateInputEvent : MachineObjectData
    {
        #region Object data ----------------------------------------------------
        /// <summary>
        /// The unique type name of this class.
        /// </summary>
        public const string TypeName = "ImmediateInputEventDescription";

        #endregion

        #region Constructor ----------------------------------------------------
        /// <summary>
        /// Wraps an existing event object. The class summary says its states are read during the
        /// wait event call.
        /// </summary>
        internal ImmediateInputEvent(MachineObjectData dataObject)
          : base(dataObject)
        {
        }

        /// <summary>
        /// Creates an update object for this ImmediateInputEvent.
        /// </summary>
        public ImmediateInputEvent CreateUpdateObject()
        {
            // Returns a typed editable copy. Its SignalOn value is the one held when the copy was
            // made.
            return PalPlusObjectsExtensions.ToModelObject<ImmediateInputEvent>(base.CreateUpdateObject());
        }

        #endregion

        #region Meta data and parameter accessors ------------------------------
        // ReSharper disable UnusedMember.Local

        private static ModelObjectAttribute Metadata
        {
            // The attribute is looked up on every access.
            get
            {
                // Indexing [0] requires the ModelObject attribute. Its name must match TypeName.
                return typeof(ImmediateInputEvent).GetCustomAttributes(typeof(ModelObjectAttribute), false)[0] as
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
