/*
 * Temperature unit. Parallel tables pair each symbol with a factor and an offset at the same
 * index. The constructors either pick one of those pairs or set a value. Temperatures count as
 * compatible with temperature differences.
 */
using System;

namespace Telbezo.Palplus.Base.Units
{
	internal class UnitTemperature : Unit
	{
		#region Class Members

		protected static string[] TemperatureSymbols = { "K", "°K", "C", "°C", "F", "°F" };
		protected static double[] TemperatureFactors = { 1d, 1d, 1d, 1d, 0.5555555555555556, 0.5555555555555556 };
		/// <summary>
		/// 0.5555555555555556 is 5/9 and 255.3722222222222 is 273.15 − 32·5/9, so 32 times the F
		/// factor plus the F offset gives 273.15, which is the C offset.
		/// </summary>
		protected static double[] TemperatureOffsets = { 0d, 0d, 273.15d, 273.15d, 255.3722222222222, 255.3722222222222 };

		#endregion

		#region Constructor
		public UnitTemperature()
		{
			this.symbols = TemperatureSymbols;
			this.factors = TemperatureFactors;
			this.offsets = TemperatureOffsets;
			this.factor = 1;
			this.offset = 0;
			this.unitSymbol = "K";
		}

		public UnitTemperature(double value)
			: this()
		{
			baseValue = value;
		}

		protected UnitTemperature(double value, int unit)
			: this()
		{
			this[unit] = value;
		}

		protected UnitTemperature(double value, String unit)
			: this()
		{
			this[unit] = value;
		}

		public UnitTemperature(String unit)
			: this()
		{
			factor = factors[GetIndex(unit)];
			offset = offsets[GetIndex(unit)];
			unitSymbol = unit;
		}
		#endregion

        /// <summary>
        /// checks if the given unit is compatible with this unit
        /// </summary>
        /// <param name="unit">compare unit</param>
        /// <returns>result of compatability check</returns>
		public override bool IsUnitCompatible(Unit unit)
		{
			// A difference unit is accepted in addition to whatever the base check allows.
			if((unit is UnitTemperatureDifference))
			{
				return true;
			}

			return base.IsUnitCompatible(unit);
		}
	}
}
