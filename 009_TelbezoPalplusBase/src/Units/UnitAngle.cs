/*
 * Plane-angle unit built on Unit. Every instance shares the three static symbol, factor and offset
 * tables, whose index 0 is the SI radian. A constructor either keeps the SI defaults or copies the
 * factor and offset of the chosen symbol, so ConvertToSI and ConvertFromSI work in that symbol,
 * while the value constructors store a number in baseValue.
 */
namespace Telbezo.Palplus.Base.Units {
	/// <summary>
	/// UnitAngle contains value conversions for plane angle units.
	/// </summary>
	internal class UnitAngle : Unit {
		#region private fields
		/// <summary>
		/// Unit<br />
		/// <br />
		/// The SI unit has index 0<br />
		/// SI: rad	Radian	as SI-Unit	m/m	1<br />
		/// Derived: deg	Degree 	── 	rad * π / 180<br />
		/// Derived: °	Degree	── 	rad * π / 180
		/// </summary>
		protected static string[] AngleSymbols = new string[] {"rad", "deg", "°"};

		/// <summary>
		/// Unit<br />
		/// <br />
		/// The SI unit has index 0<br />
		/// SI: rad	Radian	as SI-Unit	m/m	1<br />
		/// Derived: deg	Degree 	── 	rad * π / 180<br />
		/// Derived: °	Degree	── 	rad * π / 180
		/// </summary>
		protected static double[] AngleFactors = new double[3] {1.0, 
			0.017453292519943295, 
			0.017453292519943295};

		/// <summary>
		/// Unit<br />
		/// <br />
		/// The SI unit has index 0<br />
		/// SI: rad	Radian	as SI-Unit	m/m	1<br />
		/// Derived: deg	Degree 	── 	rad * π / 180<br />
		/// Derived: °	Degree	── 	rad * π / 180
		/// </summary>
		protected static double[] AngleOffsets = new double[3] {0.0, 0.0, 0.0};
		#endregion
		
		#region constructors
		/// <summary>
		/// Creates a UnitAngle with SI unit.
		/// </summary>
		public UnitAngle():base() {
			// Assigns the static arrays by reference, so every instance and every Clone share
			// them.
			this.symbols = AngleSymbols;
			this.factors = AngleFactors;
			this.offsets = AngleOffsets;
			this.factor = 1.0;
			this.offset = 0.0;
			this.unitSymbol = "rad";
		}

		/// <summary>
		/// Creates a unit instance for the given value in SI-scale!
		/// </summary>
		/// 
		/// <param name="value">
		/// SI value to display in unit
		/// </param>
		public UnitAngle(double value):this() {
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
		protected UnitAngle(double value, int unit):this() {
			// Writes baseValue through the table at that index while factor and symbol stay at
			// radian, e.g. index 1 with value 180 stores π by the factor documented for deg.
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
		protected UnitAngle(double value, string unit):this() {
			this[unit] = value;
		}

		/// <summary>
		/// Creates a unit instance with the given unit symbol
		/// </summary>
		/// <param name="unit">
		/// unit symbol
		/// </param> 
		public UnitAngle(string unit):this() {
			// An unknown symbol falls back to index 0 in GetIndex, so it gets the radian factor
			// while unitSymbol keeps the given string; deg and ° share a factor, so
			// ConvertToSI(180) gives π for either one.
			this.factor = factors[GetIndex(unit)];
			this.offset = offsets[GetIndex(unit)];
			this.unitSymbol = unit;
		}
		#endregion
	}
}
