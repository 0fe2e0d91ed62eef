namespace Telbezo.Palplus.Base.Units
{
	internal sealed class UnitConstant : Unit
	{
		#region Constructor

		public UnitConstant()
		{
			// A constant without a value defaults to 1 with an empty symbol.
			baseValue = 1;
			unitSymbol = "";
		}

		public UnitConstant(double value)
			: this()
		{
			baseValue = value;
		}

		#endregion
	}
}
