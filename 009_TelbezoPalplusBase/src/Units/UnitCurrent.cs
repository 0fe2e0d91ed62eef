/*
 * Defines electric current as a simple unit based on amperes. The string constructor chains to the
 * parameterless one, so the tables are wired before it looks up the factor and offset for the
 * given symbol, and the instance keeps that symbol.
 */
using System;

namespace Telbezo.Palplus.Base.Units
{
	internal class UnitCurrent : Unit
	{
		#region Class Members

		protected static string[] CurrentSymbols = { "A", "mA", "µA", "uA" };
		protected static string[] engCurrentSymbols = { "A", "mA", "µA", "uA" };
		/// <summary>
		/// Amperes are the base: 1 mA = 0.001 A; "µA" and "uA" both use 1E-6.
		/// </summary>
		protected static double[] CurrentFactors = { 1d, 0.001, 1E-6, 1E-6 };
		/// <summary>
		/// All zero, so current conversions only scale.
		/// </summary>
		protected static double[] CurrentOffsets = { 0d, 0d, 0d, 0d };

		#endregion

		#region Constructor

		public UnitCurrent()
		{
			this.symbols = CurrentSymbols;
			this.engSymbols = engCurrentSymbols;
			this.factors = CurrentFactors;
			this.offsets = CurrentOffsets;
			this.factor = 1;
			this.offset = 0;
			this.unitSymbol = "A";
		}

		public UnitCurrent(String unit)
			: this()
		{
			// For "uA", index 3 gives 1E-6, the same factor as "µA".
			factor = factors[GetIndex(unit)];
			offset = offsets[GetIndex(unit)];
			unitSymbol = unit;
		}
		#endregion

	}
}
