using System;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Values, the integral (without operations) elements 
	/// in the expression tree
	/// </summary>
	internal class UnitParserUnitNode : UnitParserNode
	{
        #region Properties
		/// <summary>
		/// Value for this node
		/// </summary>
		private readonly Unit unit;

		/// <summary>
		/// Symbol for this node
		/// </summary>
		private readonly string symbol;

		public override Unit NodeUnit
		{
			get 
			{
				// A leaf returns its own unit, not the base Node property.
				return this.unit;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="k">Constant value</param>
		public UnitParserUnitNode(double k)
		{
			this.unit = new UnitConstant(k);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ch">String value</param>
		public UnitParserUnitNode(string ch)
		{
			this.symbol = ch;
			// Constructing this node throws or fails just as UnitFactory.GetUnit does for an
			// unknown symbol.
			this.unit = UnitFactory.GetUnit(this.symbol);
		}
		#endregion
	}
}
