namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using System;
    using System.Linq;
    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Mathematics;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Represents a <see cref="TrayAdapterTypeCustom"/> machine object. Describes an Adapter for the <see cref="TrayCustom" />.
    /// Please use the <see cref="CreateUpdateObject"/> method only as reference only.
    /// Instances of this class shouldn't be cached, because this instance only represents data at the time of retrieving it from the script engine.
    /// </summary>
    [ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayAdapterTypeCustom : MachineObjectData, ICreatable, ITemplateBasedMachineObjectType
    {
        /// <summary>
        /// Name of the type.
        /// </summary>
        public const string TypeName = "TrayAdapterTypeCustomDescription";

        /// <summary>
        /// Initializes a new instance of the <see cref="TrayAdapterTypeCustom"/> class.
        /// </summary>
        /// <param name="dataObject">The corresponding machine object data.</param>
        internal TrayAdapterTypeCustom(MachineObjectData dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Duplicates an instance of <see cref="TrayAdapterTypeCustom"/>.
        /// </summary>
        /// <returns>The updated instance.</returns>
        public new TrayAdapterTypeCustom CreateUpdateObject()
        {
            // The base copy is wrapped again so the updatable copy keeps the typed parameter
            // accessors of an adapter type instead of the untyped base.
            return base.CreateUpdateObject().ToModelObject<TrayAdapterTypeCustom>();
        }

        /// <summary>
        /// Gets the metadata browsed with reflection.
        /// </summary>
        private static ModelObjectAttribute Metadata
        {
            get
            {
                // Indexing [0] assumes the ModelObject attribute stays on this class; without it
                // this getter throws instead of returning null.
                return typeof(TrayAdapterTypeCustom).GetCustomAttributes(
                    typeof(ModelObjectAttribute), false)[0] as ModelObjectAttribute;
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{System.Boolean}"/> for the IsImmutable parameter.
        /// </summary>
        public ParameterAccessor<bool> IsImmutable
        {
            get
            {
                    // Accessors are created per read and carry no cached value, so repeated reads
                    // reflect this object's current data; the name string must match the stored
                    // parameter exactly.
                    return new ParameterAccessor<bool>(this, "IsImmutable");
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{System.Boolean}"/> for the IsEmbeddedResource parameter.
        /// </summary>
        public ParameterAccessor<bool> IsEmbeddedResource
        {
            get
            {
                    // The parameter name is matched by string, so renaming the property alone does
                    // not change which stored value is read.
                    return new ParameterAccessor<bool>(this, "IsEmbeddedResource");
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{System.Double}"/> for the LengthX parameter.
        /// </summary>
        public ParameterAccessor<double> LengthX
        {
            get
            {
                    // LengthX, LengthY and LengthZ are separate parameters read by name; a typo in
                    // any of these strings would address a different or absent parameter.
                    return new ParameterAccessor<double>(this, "LengthX");
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{System.Double}"/> for the LengthY parameter.
        /// </summary>
        public ParameterAccessor<double> LengthY
        {
            get
            {
                    return new ParameterAccessor<double>(this, "LengthY");
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{System.Double}"/> for the LengthZ parameter.
        /// </summary>
        public ParameterAccessor<double> LengthZ
        {
            get
            {
                    return new ParameterAccessor<double>(this, "LengthZ");
            }
        }

        /// <summary>
        /// Gets the <see cref="ParameterAccessor{Telbezo.Palplus.Base.Mathematics.Vector}"/> for the SlotOffset parameter.
        /// </summary>
        public ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector> SlotOffset
        {
            get
            {
                    // The offset is read as a Vector, so the stored parameter must hold that type
                    // for the typed accessor to match it.
                    return new ParameterAccessor<Telbezo.Palplus.Base.Mathematics.Vector>(this, "SlotOffset");
            }
        }

    }
}
