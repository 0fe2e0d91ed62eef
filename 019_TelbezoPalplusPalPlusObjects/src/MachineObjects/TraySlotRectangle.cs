/*
 * Registers the rectangular tray slot as a machine object under its TypeName. It adds no
 * parameters of its own and only offers update objects typed as this class.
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
    public class TraySlotRectangle : MachineObjectData, ITeachable, ITraySlot
    {
		public const string TypeName = "TraySlotRectangleDescription";
		#region construction

        internal TraySlotRectangle(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TraySlotRectangle CreateUpdateObject()
        {
			// The base result is converted back to this type through ToModelObject.
			return PalPlusObjectsExtensions.ToModelObject<TraySlotRectangle>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TraySlotRectangle)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
	}
}
