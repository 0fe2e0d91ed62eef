using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="de">
    /// Eine Patte mit bis zu 3 Slots, welche als (Magnet)Plate verwendet werden kann.
    /// </para>
	/// <P 
	/// AxedelD Magnet benutzt die Patte
	/// <P>
	/// </P>
    /// <para xml:lang="en"><P>
	/// A pattern with up to 3 slots, which can be used as (magnet) plate.</P>
    ///    <P>
    ///     The AxedelD magnet uses this pattern
    ///    </P>
    ///    <P>
    ///     Parameter:
    ///    </P>
    /// 
    ///    <UL style="margin-left:2em">
    ///        <LI>SlotCount: Number of slots. This defines the number of the ?SlotXConfig Parameter, e.g. Slot1Config to Slot3Config
    ///        <LI>Slot1Config: First Slot, default is dummyslot
    ///        <LI>Slot2Config: Second Slot, default is dummyslot
    ///        <LI>Slot3Config: Third Slot, default is dummyslot
    ///    </UL>
    /// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class TrayPlateRectangle : MachineObjectData, ICreatable, I3SlotTrayHolder
    {
		/// <summary>
		/// Registered type name; same three-slot layout as the holder, used as a (magnet) plate.
		/// </summary>
		public const string TypeName = "TrayPlateRectangleDescription";
		#region construction

        internal TrayPlateRectangle(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TrayPlateRectangle CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TrayPlateRectangle>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TrayPlateRectangle)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Anzahl der Slots.
        /// </summary>
		public ParameterAccessor<int> SlotCount
		{
			// Selects how many of the three slot config parameters apply; range 1 to 3 matches the
			// accessors shown.
			get { return new ParameterAccessor<int>(this, "SlotCount"); }
		}

        /// <summary>
        /// Erster Slot.
        /// </summary>
		public ParameterAccessor<string> Slot1Config
		{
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
