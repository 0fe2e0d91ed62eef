using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
	/// <summary>
	/// <para xml:lang="en">
	/// Microtiter (mikrotiter) plate.
	/// </para>
	/// </summary>
	[ModelObject(ModelObjectType.MachineObject, TypeName)]
    public class WellPlate : MachineObjectData, ICopyable, ICreatable, IWellPlate
    {
		/// <summary>
		/// Registered type name for a microtiter plate; copyable, so copies share the WellPlateType
		/// reference.
		/// </summary>
		public const string TypeName = "WellPlateDescription";
		/// <summary>
		/// Description names of the well plate and of its two type classes; the tray system
		/// matches objects by these.
		/// </summary>
		public const string ClassDescriptionName = TypeName;
		public const string ClassCustomTypeDescriptionName = WellPlateTypeCustom.TypeName;
		public const string ClassTypeRectangleDescriptionName = WellPlateTypeRectangle.TypeName;
		#region construction

        internal WellPlate(MachineObjectData dataObject) : base(dataObject)
        {
        }

        public WellPlate CreateUpdateObject()
        {
			return PalPlusObjectsExtensions.ToModelObject<WellPlate>(base.CreateUpdateObject());
        }

		private static  ModelObjectAttribute Metadata
		{
			get { return (ModelObjectAttribute)((typeof(WellPlate)).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0]); }
		}
		#endregion construction
        
        /// <summary>
        /// Maximal moegliches Volumen 
        /// </summary>
		public ParameterAccessor<double> MaxVolume
		{
			get { return new ParameterAccessor<double>(this, "MaxVolume"); }
		}

        /// <summary>
        /// Typ der Wellplatte
        /// </summary>
		public ParameterAccessor<MachineObjectReference> WellPlateType
		{
			get { return new ParameterAccessor<MachineObjectReference>(this, "WellPlateType"); }
		}

        /// <summary>
        /// Flag das anzeigt, ob von den Geräten versucht werden kann den Inhalt von Wells abzustreifen. Achtung: die Geräte melden auch zurück ob der Versuch durchgeführt werden konnte (z.B BHD)
        /// </summary>
		public ParameterAccessor<bool> CanWipeOff
		{
			// Only allows a wipe-off attempt; devices report back separately whether it was
			// actually performed.
			get { return new ParameterAccessor<bool>(this, "CanWipeOff"); }
		}

        /// <summary>
        /// Versatz des Punktes, wie er von der Geräteroutine genutzt wird um den Inhalt von Wells abzustreifen.
        /// </summary>
		public ParameterAccessor<Vector> WipeOffOffset
		{
			// Offset of the point the device routine uses to wipe off well contents.
			get { return new ParameterAccessor<Vector>(this, "WipeOffOffset"); }
		}

        /// <summary>
        /// Flag das anzeigt, ob die Platte mit einer Folie ueberzogen ist (true) oder nicht (false).
        /// </summary>
		public ParameterAccessor<bool> HasFoil
		{
			get { return new ParameterAccessor<bool>(this, "HasFoil"); }
		}

        /// <summary>
        /// Index der Wellposition (maximal moegliche).
        /// </summary>
		public ParameterAccessor<int> MaxIndex
		{
			// Highest possible well index; PositionCount is the separate count of grid positions.
			get { return new ParameterAccessor<int>(this, "MaxIndex"); }
		}

        /// <summary>
        /// Anzahl der verfuegbaren Positionen im Gitter
        /// </summary>
		public ParameterAccessor<int> PositionCount
		{
			get { return new ParameterAccessor<int>(this, "PositionCount"); }
		}
	}
}
