/*
 * Luminous-intensity unit with a single SI symbol, cd, and factor 1. It follows the construction
 * pattern of the other Unit subclasses: static one-entry tables shared by every instance, SI
 * defaults in the parameterless constructor, and value or symbol overloads layered on top of it.
 */
namespace Telbezo.Palplus.Base.Units {
	/// <summary>
	/// UnitCandela presents the luminous intensity of an object.
	/// </summary>
	internal class UnitCandela : Unit {
		#region private fields
		/// <summary>
		/// Unit<br />
		/// <br />
		/// The SI unit has index 0<br />
		/// 
		/// SI: cd	Candela SI-Unit cd	cd	1
		/// </summary>
		protected static string[] CandelaSymbols = new string[] {"cd"};

		/// <summary>
		/// Unit<br />
		/// <br />
		/// The SI unit has index 0<br />
		/// 
		/// SI: cd	Candela SI-Unit cd	cd	1
		/// </summary>
		protected static double[] CandelaFactors = new double[1] {1.0};

		/// <summary>
		/// Unit<br />
		/// <br />
		/// The SI unit has index 0<br />
		/// 
		/// SI: cd	Candela SI-Unit cd	cd	1
		/// </summary>
		protected static double[] CandelaOffsets = new double[1] {0.0};
		#endregion
		
		#region constructors
		/// <summary>
		/// Creates a UnitCandela with SI unit.
		/// </summary>
		public UnitCandela():base() {
			// The static tables are shared, so all instances and clones refer to the same arrays.
			this.symbols = CandelaSymbols;
			this.factors = CandelaFactors;
			this.offsets = CandelaOffsets;
			this.factor = 1.0;
			this.offset = 0.0;
			this.unitSymbol = "cd";
		}

		/// <summary>
		/// Creates a unit instance for the given value in SI-scale!
		/// </summary>
		/// 
		/// <param name="value">
		/// SI value to display in unit
		/// </param>
		public UnitCandela(double value):this() {
			this.baseValue = value;
		}

		/// <summary>
		/// Creates a unit instance with a given value and unit index.
		/// <param name="value">
		/// value for unit
		/// </param>
		/// <param name="unit">
		/// unit index
		/// </param>
		/// </summary>
		protected UnitCandela(double value, int unit):this() {
			// Only index 0 exists; any other index throws IndexOutOfRangeException when the
			// indexer reads the tables.
			this[unit] = value;
		}

		/// <summary>
		/// Creates a unit instance with a given value and unit symbol.
		/// </summary>
		/// <param name="value">
		/// value for unit
		/// </param>
		/// <param name="unit">
		/// unit symbol
		/// </param>
		protected UnitCandela(double value, string unit):this() {
			this[unit] = value;
		}

		/// <summary>
		/// Creates a unit instance with the given unit symbol
		/// </summary>
		/// <param name="unit">
		/// unit symbol
		/// </param> 
		public UnitCandela(string unit):this() {
			// Every symbol resolves to index 0, so any string gets factor 1 and offset 0 and is
			// kept unchanged as the unit symbol; ConvertToSI(3) still returns 3.
			this.factor = factors[GetIndex(unit)];
			this.offset = offsets[GetIndex(unit)];
			this.unitSymbol = unit;
		}
		#endregion
	}
}
