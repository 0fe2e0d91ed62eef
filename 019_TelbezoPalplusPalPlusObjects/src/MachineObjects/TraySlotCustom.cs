/*
 * Gives typed access to a tray slot machine object whose only own parameter is SlotType, a
 * reference to another machine object. The constructor is internal, so instances are only created
 * inside this assembly.
 */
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
    public class TraySlotCustom : MachineObjectData, ITeachable, ITraySlot
    {
		public const string TypeName = "TraySlotCustomDescription";
		#region construction

        internal TraySlotCustom(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TraySlotCustom CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TraySlotCustom>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TraySlotCustom)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Verweist auf den Typ des image.file für diesen Slot.
        /// </summary>
		public ParameterAccessor<MachineObjectReference> SlotType
		{
			// The accessor is built anew on every read and keyed by this literal name, so the
			// string must stay equal to the stored parameter name.
			get { return new ParameterAccessor<MachineObjectReference>(this, "SlotType"); }
		}
	}
}
