using System.Collections;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Builds tree by the given rules. Tree isn't prepared (not
	/// optimized in any way) in this process
	/// </summary>
	internal class UnitParserTreeBuilder
	{
		/// <summary>
		/// Stack of operands
		/// </summary>
		private readonly Stack operands = new Stack();

        /// <summary>
        /// Adds the specified token string to build the tree
        /// </summary>
        /// <param name="token">token to be added</param>
		internal void Add(string token)
		{
			switch(token)
			{
				// Unary minus negates the Value of the top operand in place.
				case "~":
					if(this.operands.Count > 0)
					{
						UnitParserTree v = (UnitParserTree)this.operands.Pop();
                        v.NodeUnit.Value = -v.NodeUnit.Value;
						this.operands.Push(v);
						return;
					}

					throw new UnitException("Syntax error![UnitParserTreeBuilder: ~ operation]");

				case "/":
					// The right operand sits on top of the stack, so it is popped first; swapping
					// the pops would turn "a/b" into b/a.
					if(this.operands.Count >= 2)
					{
						var opright = (UnitParserTree)this.operands.Pop();
						var opleft = (UnitParserTree)this.operands.Pop();
						this.operands.Push(new UnitParserTree(opleft, "/", opright));
						return;
					}

					throw new UnitException("Syntax error![UnitParserTreeBuilder: / operation]");

				case "*":
					if(this.operands.Count >= 2)
					{
						var opright = (UnitParserTree)this.operands.Pop();
						var opleft = (UnitParserTree)this.operands.Pop();
						this.operands.Push(new UnitParserTree(opleft, "*", opright));
						return;
					}

					throw new UnitException("Syntax error![UnitParserTreeBuilder: * operation]");

				case "^":
					if(this.operands.Count >= 2)
					{
						var opright = (UnitParserTree)this.operands.Pop();
						var opleft = (UnitParserTree)this.operands.Pop();
						this.operands.Push(new UnitParserTree(opleft, "^", opright));
						return;
					}

					throw new UnitException("Syntax error![UnitParserTreeBuilder: ^ operation]");
			}

			// Any other token is a leaf symbol, with no check done here.
			this.operands.Push(new UnitParserTree(token));
		}

        /// <summary>
        /// Adds the specified number to build the tree
        /// </summary>
        /// <param name="number">number to be added</param>
		public void Add(double number)
		{
			// Numeric constants are always leaves.
			this.operands.Push(new UnitParserTree(number));
		}

		/// <summary>
		/// Get the result of evaluating of the expression
		/// </summary>
		public UnitParserTree GetTree
		{
			get 
			{
				// Returns the top of the stack; an empty expression raises a syntax error.
				if(this.operands.Count != 0)
				{
					return (UnitParserTree)this.operands.Pop();
				}
				
				throw new UnitException("Syntax error![UnitParserTreeBuilder]");
			}
		}
	}
}
