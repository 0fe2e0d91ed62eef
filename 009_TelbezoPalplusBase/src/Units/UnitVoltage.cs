/*
 * Voltage unit with three index-aligned symbols and factors relative to V. The constructors either
 * set a value in V or pick the factor and offset of the named symbol.
 */
using System;

namespace Telbezo.Palplus.Base.Units
{
	internal class UnitVoltage : Unit
	{
		#region Class Members

		protected static string[] CurrentSymbols = { "V", "mV", "kV" };
		/// <summary>
		/// Unlike the time unit, this second symbol list repeats the full list.
		/// </summary>
		protected static string[] engCurrentSymbols = { "V", "mV", "kV" };
		protected static double[] CurrentFactors = { 1d, 0.001, 1000d };
		protected static double[] CurrentOffsets = { 0d, 0d, 0d };

		#endregion

		#region Constructor

		public UnitVoltage()
		{
			this.symbols = CurrentSymbols;
			this.engSymbols = engCurrentSymbols;
			this.factors = CurrentFactors;
			this.offsets = CurrentOffsets;
			this.factor = 1;
			this.offset = 0;
			// The default symbol V matches index 0, whose factor 1 and offset 0 are also set
			// above.
			this.unitSymbol = "V";
		}

		public UnitVoltage(double value)
			: this()
		{
			baseValue = value;
		}

		protected UnitVoltage(double value, int unit)
			: this()
		{
			this[unit] = value;
		}

		protected UnitVoltage(double value, String unit)
			: this()
		{
			this[unit] = value;
		}

		public UnitVoltage(String unit)
			: this()
		{
			factor = factors[GetIndex(unit)];
			offset = offsets[GetIndex(unit)];
			unitSymbol = unit;
		}
		#endregion

	}
}
