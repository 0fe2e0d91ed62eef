/*
 * Temperature-difference unit, built like the temperature unit from index-aligned symbol, factor
 * and offset tables. Every offset is zero, so only the scale differs between symbols.
 */
using System;

namespace Telbezo.Palplus.Base.Units
{
	internal class UnitTemperatureDifference : Unit
	{
		#region Class Members

		protected static string[] TemperatureSymbols = { "dK", "d°K", "dC", "d°C", "dF", "d°F" };
		protected static double[] TemperatureFactors = { 1d, 1d, 1d, 1d, 0.5555555555555556, 0.5555555555555556 };
		/// <summary>
		/// Because the offsets are zero, a difference of 9 dF maps by factor alone to 5 dK (9 ×
		/// 5/9).
		/// </summary>
		protected static double[] TemperatureOffsets = { 0d, 0d, 0d, 0d, 0d, 0d };

		#endregion

		#region Constructor
		public UnitTemperatureDifference()
		{
			this.symbols = TemperatureSymbols;
			this.factors = TemperatureFactors;
			this.offsets = TemperatureOffsets;
			this.factor = 1;
			this.offset = 0;
			this.unitSymbol = "dK";
		}

		public UnitTemperatureDifference(double value)
			: this()
		{
			baseValue = value;
		}

		protected UnitTemperatureDifference(double value, int unit)
			: this()
		{
			this[unit] = value;
		}

		protected UnitTemperatureDifference(double value, String unit)
			: this()
		{
			this[unit] = value;
		}

		public UnitTemperatureDifference(String unit)
			: this()
		{
			factor = factors[GetIndex(unit)];
			offset = offsets[GetIndex(unit)];
			unitSymbol = unit;
		}
		#endregion

		public override bool IsUnitCompatible(Unit unit)
		{
			// Mirrors the temperature unit's check, so the two types accept each other.
			if((unit is UnitTemperature))
			{
				return true;
			}

			return base.IsUnitCompatible(unit);
		}
	}
}
