using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;


namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="de">
    /// Eine Patte mit bis zu 3 Slots, welche als temperierbare Kühl(?)Platte verwendet werden kann.
    /// </para>
	/// <P 
	/// 4AxNano Tower hat 3 dieser Pates
	/// <P>
	/// </P>
    /// <para xml:lang="en"><P>
	/// A pattern with up to 3 slots, which can be used as temperate cooling plate.</P>
    ///    <P>
    ///     The 4AxNano Tower uses this pattern thrice
    ///    </P>
    /// 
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
    public class TrayCoolerRectangle : MachineObjectData, ICreatable, I3SlotTrayHolder
    {
		/// <summary>
		/// Registered type name; implements the 3-slot holder interface but exposes only
		/// Slot1Config here.
		/// </summary>
		public const string TypeName = "TrayCoolerRectangleDescription";
		#region construction

        internal TrayCoolerRectangle(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public TrayCoolerRectangle CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<TrayCoolerRectangle>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(TrayCoolerRectangle)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Anzahl der Slots.
        /// </summary>
		public ParameterAccessor<int> SlotCount
		{
			// Only Slot1Config has an accessor in this class, so higher slot counts cannot be
			// configured through it.
			get { return new ParameterAccessor<int>(this, "SlotCount"); }
		}

        /// <summary>
        /// Erster Slot.
        /// </summary>
		public ParameterAccessor<string> Slot1Config
		{
			get { return new ParameterAccessor<string>(this, "Slot1Config"); }
		}
	}
}
