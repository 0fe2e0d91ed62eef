using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;
using Vector = Telbezo.Palplus.Base.Mathematics.Vector;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="en">
	/// Description to follow
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class Rack : MachineObjectData, ICreatable, IRack
    {
		/// <summary>
		/// Registered type name; rack whose layout comes from RackType and whose contents come from
		/// RackItemType.
		/// </summary>
		public const string TypeName = "RackDescription";
		/// <summary>
		/// Description names of the rack and of its two type classes, and the type parameter that
		/// gives how many tray slots a rack covers; the tray system matches objects by these.
		/// </summary>
		public const string ClassDescriptionName = TypeName;
		public const string ClassCustomTypeDescriptionName = RackTypeCustom.TypeName;
		public const string ClassTypeRectangleDescriptionName = RackTypeRectangle.TypeName;
		public const string ClassSlotSpanParameter = "SlotSpan";
		#region construction

        internal Rack(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public Rack CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<Rack>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(Rack)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Typ des Racks als Referenz
        /// </summary>
		public ParameterAccessor<MachineObjectReference> RackType
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "RackType"); }
		}

        /// <summary>
        /// Referenz auf das Objekt (L4Tip RBS) das im Rack gesteckt wird
        /// </summary>
		public ParameterAccessor<MachineObjectReference> RackItemType
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "RackItemType"); }
		}

        /// <summary>
        /// Beinhaltet welcher RBS benutzt wird
        /// </summary>
		public ParameterAccessor<int> CapType
		{
			get { return new ParameterAccessor<int>(this, "CapType"); }
		}

        /// <summary>
        /// Maximaler Index des Racks. Für einen 1536L4Tip Rack ist der Wert 32.
        /// </summary>
		public ParameterAccessor<int> MaxIndex
		{
			// Highest index in the rack, for example 32 for a 1536L4Tip rack; can differ from
			// PositionCount.
			get { return new ParameterAccessor<int>(this, "MaxIndex"); }
		}

        /// <summary>
        /// Anzahl der verfügbaren Position im Rack
        /// </summary>
		public ParameterAccessor<int> PositionCount
		{
			// Number of usable positions, counted separately from MaxIndex.
			get { return new ParameterAccessor<int>(this, "PositionCount"); }
		}
	}
}
