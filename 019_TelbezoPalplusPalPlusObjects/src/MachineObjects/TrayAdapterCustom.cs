namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using System;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Represents a <see cref="TrayAdapterCustom"/> machine object. Describes an Adapter for the <see cref="TrayCustom" />.
    /// Please use the <see cref="CreateUpdateObject"/> method only as reference only.
    /// Instances of this class shouldn't be cached, because this instance only represents data at the time of retrieving it from the script engine.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayAdapterCustom : MachineObjectData, ICreatable, TrayContainer, ITeachable, IObstacle, IComposite
    {
        /// <summary>
        /// Name of the type.
        /// </summary>
        public const string TypeName = "TrayAdapterCustomDescription";

        /// <summary>
        /// Initializes a new instance of the <see cref="TrayAdapterCustom"/> class.
        /// </summary>
        /// <param name="dataObject">The corresponding machine object data.</param>
        internal TrayAdapterCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Duplicates an instance of <see cref="TrayAdapterCustom"/>.
        /// </summary>
        /// <returns>The updated instance.</returns>
        public new TrayAdapterCustom CreateUpdateObject()
        {
            // The base copy is untyped, so it is wrapped again to give callers the adapter's named
            // parameters; the returned object is a separate instance from this one.
            return base.CreateUpdateObject().ToModelObject<TrayAdapterCustom>();
        }

        /// <summary>
        /// Gets the metadata browsed with reflection.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] assumes the ModelObject attribute is present on this class;
                // removing it would throw here rather than return null.
                return typeof(TrayAdapterCustom).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{Telbezo.Palplus.Base.MachineObjectReference}"/> for the TrayAdapterType parameter.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference> TrayAdapterType
        {
            get
            {
                    // A new accessor is built on every read and holds no value itself, so each
                    // access goes back to this object's data under the name "TrayAdapterType"; the
                    // string must match the parameter name exactly.
                    return new ParameterAccessor<Telbezo.Palplus.Base.MachineObjectReference>(this, "TrayAdapterType");
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{System.Int32}"/> for the SlotCount parameter.
        /// </summary>
        public ParameterAccessor<int> SlotCount
        {
            get
            {
                    // The name "SlotCount" must match the stored parameter exactly, since the
                    // accessor looks it up by this string.
                    return new ParameterAccessor<int>(this, "SlotCount");
            }
        }

    }
}
