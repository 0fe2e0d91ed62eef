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
    public class TraySlotTypeCustom : MachineObjectData, ICreatable, ITemplateBasedMachineObjectType, ITraySlotType
    {
		/// <summary>
		/// Registered type name; slot type template referenced by slot definitions through
		/// SlotType.
		/// </summary>
		public const string TypeName = "TraySlotTypeCustomDescription";
		#region construction

        internal TraySlotTypeCustom(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TraySlotTypeCustom CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TraySlotTypeCustom>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TraySlotTypeCustom)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Wenn diese Flag auf true gesetzt ist, kann das Objekt zur Laufzeit nicht mehr geändert werden (Standard-Objekt).
        /// </summary>
		public ParameterAccessor<bool> IsImmutable
		{
			// True marks a standard object that may not be changed at runtime.
			get { return new ParameterAccessor<bool>(this, "IsImmutable"); }
		}

        /// <summary>
        /// Falls dieses Flag auf true gesetzt ist, wird das Embedded Ressource File dieses Objekts nicht im Framework beim Laden überschrieben
        /// </summary>
		public ParameterAccessor<bool> IsEmbeddedResource
		{
			get { return new ParameterAccessor<bool>(this, "IsEmbeddedResource"); }
		}
	}
}
