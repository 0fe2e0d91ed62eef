namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// keeps track through operations and computes a result for unit 
	/// e.g. left ul and right m => over multiplication and division 
	/// means ul * m => 
	/// This is the key process for the tree like units
	/// </summary>
	internal class UnitParserBinaryNode : UnitParserNode
	{
        #region Constructors
		/// <summary>
		/// The main constructor
		/// </summary>
		/// <param name="key">Operation</param>
		/// <param name="left">Left operand</param>
		/// <param name="right">Right operand</param>
		internal UnitParserBinaryNode(string key, UnitParserTree left, UnitParserTree right)
		{
			// The result is computed once here; later reads return the stored unit.
			switch(key)
			{
				case "-":
					this.Node = left.NodeUnit - right.NodeUnit;
					break;

				case "+":
					this.Node = left.NodeUnit + right.NodeUnit;
					break;

				case "/":
					this.Node = left.NodeUnit / right.NodeUnit;
					break;

				case "*":
					this.Node = left.NodeUnit * right.NodeUnit;
					break;

				case "^":
					this.Node = left.NodeUnit ^ right.NodeUnit;
					break;

				default:
					// Only these five operator strings are accepted.
					throw new UnitException("Unknown operation: " + key);
			}
		}
		#endregion
	}
}
