/*
 * Gives typed access to a custom tray container stored as a machine object. The class wraps an
 * existing MachineObjectData, and each property returns a fresh ParameterAccessor bound to this
 * object and a parameter name, so nothing is cached here. CreateUpdateObject lets the base build
 * the update object and converts it back to this type.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="en">
	/// Beschreibung folgt
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayContainerCustom : MachineObjectData, ICreatable, TrayContainer
    {
		public const string TypeName = "TrayContainerCustomDescription";
		#region construction

        internal TrayContainerCustom(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TrayContainerCustom CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TrayContainerCustom>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			// Reads the ModelObject attribute declared on this class itself, with inherited ones
			// excluded. Index 0 holds because the class carries that attribute.
			get { return (ModelObjectAttribute)((typeof(TrayContainerCustom)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Link auf den gewünschten TrayContainerType.
        /// </summary>
		public ParameterAccessor<MachineObjectReference> TrayContainerType
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "TrayContainerType"); }
		}

        /// <summary>
        /// Anzahl der Slots.
        /// </summary>
		public ParameterAccessor<int> SlotCount
		{
			get { return new ParameterAccessor<int>(this, "SlotCount"); }
		}
	}
}
