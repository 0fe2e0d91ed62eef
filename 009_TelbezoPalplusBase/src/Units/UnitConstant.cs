namespace Telbezo.Palplus.Base.Units
{
	internal sealed class UnitConstant : Unit
	{
		#region Class Members

		/// <summary>
		/// The dimensionless symbols: none and percent (50 % is 0.5).
		/// </summary>
		private static readonly string[] ConstantSymbols = { "", "%" };
		private static readonly double[] ConstantFactors = { 1d, 0.01 };
		private static readonly double[] ConstantOffsets = { 0d, 0d };

		#endregion

		#region Constructor

		public UnitConstant()
		{
			symbols = ConstantSymbols;
			factors = ConstantFactors;
			offsets = ConstantOffsets;
			// A constant without a value defaults to 1 with an empty symbol.
			baseValue = 1;
			unitSymbol = "";
		}

		public UnitConstant(double value)
			: this()
		{
			baseValue = value;
		}

		/// <summary>
		/// The constant registered under <paramref name="unit"/> ("" or "%").
		/// </summary>
		public UnitConstant(string unit)
			: this()
		{
			factor = factors[GetIndex(unit)];
			unitSymbol = unit;
		}

		#endregion
	}
}
