/*
 * Time unit whose symbol table and factor table line up by index. The constructors either choose a
 * symbol's factor or set a value in the default unit, s.
 */
using System;

namespace Telbezo.Palplus.Base.Units
{
	internal class UnitTime : Unit
	{
		#region Class Members

		protected static string[] TimeSymbols = { "s", "ms", "min", "h", "d", "a" };
		/// <summary>
		/// Only s and ms appear in this second symbol list, a subset of the full six.
		/// </summary>
		protected static string[] engTimeSymbols = { "s", "ms" };
		/// <summary>
		/// Relative to s with factor 1: 60·60 = 3600, 24·3600 = 86400, and 365·86400 = 31536000.
		/// </summary>
		protected static double[] TimeFactors = { 1d, 0.001d, 60d, 3600d, 86400d, 31536000d };
		protected static double[] TimeOffsets = { 0d, 0d, 0d, 0d, 0d, 0d };

		#endregion

		#region Constructor

		public UnitTime()
		{
			this.symbols = TimeSymbols;
			this.engSymbols = engTimeSymbols;
			this.factors = TimeFactors;
			this.offsets = TimeOffsets;
			this.factor = 1;
			this.offset = 0;
			this.unitSymbol = "s";
		}

		public UnitTime(double value)
			: this()
		{
			baseValue = value;
		}

		protected UnitTime(double value, int unit)
			: this()
		{
			this[unit] = value;
		}

		protected UnitTime(double value, String unit)
			: this()
		{
			this[unit] = value;
		}

		public UnitTime(String unit)
			: this()
		{
			factor = factors[GetIndex(unit)];
			offset = offsets[GetIndex(unit)];
			unitSymbol = unit;
		}
		#endregion
	}
}
