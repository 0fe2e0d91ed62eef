using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="en">
	/// Description to follow
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TraySlotCustomDef : MachineObjectData, ICopyable, ICreatable, ITemplateBasedMachineObjectType, ITeachingGeometryInfo
    {
		/// <summary>
		/// Registered type name; slot definition placed relative to its parent through the default
		/// offset and rotation.
		/// </summary>
		public const string TypeName = "TraySlotCustomDefDescription";
		#region construction

        internal TraySlotCustomDef(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TraySlotCustomDef CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TraySlotCustomDef>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TraySlotCustomDef)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
		/// <summary>
		/// True marks a standard object that cannot be changed at runtime.
		/// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
		}

        /// <summary>
        /// Falls dieses Flag auf true gesetzt ist, wird das Embedded Ressource File dieses Objekts nicht im Framework beim Laden überschrieben
        /// </summary>
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
		}

        /// <summary>
        /// Verweist auf den Typ des image.file für diesen Slot.
        /// </summary>
		public ParameterAccessor<MachineObjectReference> SlotType
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "SlotType"); }
		}

		/// <summary>
		/// Initial position relative to the parent; DefaultRotationFromParent is applied together
		/// with it.
		/// </summary>
		public ParameterAccessor<Vector> DefaultOffsetFromParent
		{
			get { return new ParameterAccessor<Vector>(this, "DefaultOffsetFromParent"); }
		}

		public ParameterAccessor<Vector> DefaultRotationFromParent
		{
			get { return new ParameterAccessor<Vector>(this, "DefaultRotationFromParent"); }
		}
	}
}
