namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Common class for operation node of tree or value node
	/// </summary>
	internal class UnitParserTree
	{
		#region Properties

		/// <summary>
		/// Value for this node
		/// </summary>
		private readonly UnitParserNode node;

		/// <summary>
		/// Returns the unit already computed by the wrapped node; nothing is evaluated lazily here.
		/// </summary>
		public Unit NodeUnit
		{
			get
			{
				return this.node.NodeUnit;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Key initialization
		/// </summary>
		/// <param name="k">Unit Value for this node</param>
		public UnitParserTree(double k)
		{
			// Leaf holding a dimensionless constant.
			this.node = new UnitParserUnitNode(k);
		}

		/// <summary>
		/// Unit Symbol initialization
		/// </summary>
		/// <param name="ch">Unit Symbol for this node</param>
		public UnitParserTree(string ch)
		{
			// Leaf resolved through UnitFactory from its symbol.
			this.node = new UnitParserUnitNode(ch);
		}

		/// <summary>
		/// Operation initialization
		/// </summary>
		/// <param name="left">Left operand</param>
		/// <param name="op">Operation</param>
		/// <param name="right">Right operand</param>
		public UnitParserTree(UnitParserTree left, string op, UnitParserTree right)
		{
			// The binary node combines both operands immediately inside its constructor.
			this.node = new UnitParserBinaryNode(op, left, right);
		}
		#endregion
	}
}
