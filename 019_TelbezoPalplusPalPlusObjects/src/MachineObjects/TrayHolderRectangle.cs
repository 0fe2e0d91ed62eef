using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="de">
    /// Holder, wie sie typischerweise auf einem Deck eingesetzt werden.
    /// </para>
	/// <para xml:lang="en"><P>
	/// Holder like used typically on a deck.</P>
    /// <P>
    /// Eine Patten mit bis zu 3 Slots, welche als Holder verwendet werden kann.
    /// </P>
    /// 
    ///    <P>
    ///     Parameter:
    ///    </P>
    /// 
    ///    <UL style="margin-left:2em">
    ///        <LI>SlotCount: Anzahl der Slots. Das definiert die Anzahl der Slot Configs also Slot1Config bis einschließlich Slot3Config
    ///        <LI>Slot1Config: Erster Slot, default is ?dummyslot
    ///        <LI>Slot2Config: Zweiter Slot, default is ?dummyslot
    ///        <LI>Slot3Config: Dritter Slot, default is ?dummyslot
    ///    </UL>
	///	</para>
	///	</summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayHolderRectangle : MachineObjectData, ICreatable, I3SlotTrayHolder
    {
		/// <summary>
		/// Registered type name; holder with up to three slots through the 3-slot tray holder
		/// interface.
		/// </summary>
		public const string TypeName = "TrayHolderRectangleDescription";
		#region construction

        internal TrayHolderRectangle(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TrayHolderRectangle CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TrayHolderRectangle>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TrayHolderRectangle)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Anzahl der Slots.
        /// </summary>
		public ParameterAccessor<int> SlotCount
		{
			// Determines how many of Slot1Config to Slot3Config are in use; values above 3 have no
			// matching config parameter.
			get { return new ParameterAccessor<int>(this, "SlotCount"); }
		}

        /// <summary>
        /// Erster Slot.
        /// </summary>
		public ParameterAccessor<string> Slot1Config
		{
			// Slot configs default to a dummy slot per the class doc, so unused slots still hold a
			// value.
			get { return new ParameterAccessor<string>(this, "Slot1Config"); }
		}

        /// <summary>
        /// Zweiter Slot.
        /// </summary>
		public ParameterAccessor<string> Slot2Config
		{
			get { return new ParameterAccessor<string>(this, "Slot2Config"); }
		}

        /// <summary>
        /// Dritter Slot.
        /// </summary>
		public ParameterAccessor<string> Slot3Config
		{
			get { return new ParameterAccessor<string>(this, "Slot3Config"); }
		}
	}
}
