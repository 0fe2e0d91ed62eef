/*
 * Volume unit keyed on mL, where symbols and factors share indices. The constructors either set a
 * value in mL or adopt a named symbol's factor and offset.
 */
using System;

namespace Telbezo.Palplus.Base.Units
{
	internal class UnitVolume : Unit
	{
		#region Class Members

		/// <summary>
		/// µL and uL are two spellings with the same factor 1E-03, so either one gives the same
		/// scale.
		/// </summary>
		protected static string[] VolumeSymbols = { "mL", "nL", "µL", "uL", "L" };
		protected static string[] engVolumeSymbols = { "mL", "nL", "µL", "uL", "L" };
		/// <summary>
		/// Relative to mL: 1 L = 1000 mL and 1 nL = 1E-06 mL.
		/// </summary>
		protected static double[] VolumeFactors = { 1d, 1E-06d, 1E-03d, 1E-03d, 1000d };
		protected static double[] VolumeOffsets = {0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d, 0d};

		#endregion

		#region Constructor

		public UnitVolume()
		{
			this.symbols = VolumeSymbols;
			this.engSymbols = engVolumeSymbols;
			this.factors = VolumeFactors;
			this.offsets = VolumeOffsets;
			this.factor = 1;
			this.offset = 0;
			this.unitSymbol = "mL";
		}

		public UnitVolume(double value)
			: this()
		{
			baseValue = value;
		}

		protected UnitVolume(double value, int unit)
			: this()
		{
			this[unit] = value;
		}

		protected UnitVolume(double value, String unit)
			: this()
		{
			this[unit] = value;
		}

		public UnitVolume(String unit)
			: this()
		{
			factor = factors[GetIndex(unit)];
			offset = offsets[GetIndex(unit)];
			unitSymbol = unit;
		}
		#endregion

	}
}
