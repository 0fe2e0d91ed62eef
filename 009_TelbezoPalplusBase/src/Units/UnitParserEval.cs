using System.Collections;
using System.Text;
using System.Globalization;

namespace Telbezo.Palplus.Base.Units
{
	/// <summary>
	/// Simple expression evaluator with variables.
	/// </summary>
	internal class UnitParserEval
	{
		/// <summary>
		/// For putting/keeping records of operations precedence
		/// </summary>
		private readonly Hashtable priority;

		/// <summary>
		/// Current expression
		/// </summary>
		private readonly StringBuilder expression;

		/// <summary>
		/// Returns the decimal separator depending on the CurrentCulture
		/// </summary>
		private readonly string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

		/// <summary>
		/// Prepared tree for fast and simple evaluation
		/// </summary>
		private UnitParserTree tree;

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="newExpression">Expression to evaluate</param>
		public UnitParserEval(string newExpression)
		{
			// Preparing expression for evaluation
			this.expression = new StringBuilder(newExpression);
			// Spaces are dropped and both ',' and '.' become the current culture's decimal
			// separator, so "1.5 mL" and "1,5mL" tokenize alike; under a ',' culture both read
			// "1,5mL".
			this.expression.Replace(" ", "");
			this.expression.Replace(",", this.decimalSeparator);
			this.expression.Replace(".", this.decimalSeparator);

			// Filling second-order operations
			// "~" is the stub operation, it isn't performed anyway
			this.priority = new Hashtable();
			// "~" marks a unary minus produced by Split; it ranks with "-" at the lowest priority.
			this.priority.Add("~", 0);
			this.priority.Add("-", 0);
			this.priority.Add("/", 1);
			this.priority.Add("*", 1);
			// "^" ranks highest, so "m*s^2" powers s before multiplying.
			this.priority.Add("^", 2);
		}
		#endregion

		#region Public property

		/// <summary>
		/// Evaluate the expression
		/// </summary>
		public Unit Evaluate
		{
			get
			{
				// The tree is built only on first access and reused after that, but
				// CalculateInitialFactor and Simplify run again on every read.
				if(this.tree == null)
				{
					this.tree = this.Postfix(this.expression.ToString());
					Unit result = this.tree.NodeUnit;
					var compositeUnit = result as UnitComposition;
					if(compositeUnit != null)
					{
						compositeUnit.CalculateInitialFactor();
						compositeUnit.Simplify();
					}
					return result;
				}
				else
				{
					Unit nodeUnit = this.tree.NodeUnit;
					var compositeUnit = nodeUnit as UnitComposition;
					if(compositeUnit != null)
					{
						compositeUnit.CalculateInitialFactor();
						compositeUnit.Simplify();
					}
					return nodeUnit;
				}
			}
		}
		#endregion

        /// <summary>
        /// Convert the expression to the inverse polish notation 
        /// </summary>
        /// <param name="str">Expression to convert</param>
        /// <returns>Prepared for evaluation tree</returns>
		private UnitParserTree Postfix(string str)
		{
			// An auxiliary stack with signs
			var auxStack = new Stack();

			// The output string
			var tokens = this.Split(str);

			// The tree builder
			var treeBuilder = new UnitParserTreeBuilder();

			// We must add the ')' ending sign and  
			// '(' to the auxiliary stack manually
			// if we want the normal algorithm behaviour 
			tokens.Add(")");
			// The sentinel "(" together with the appended ")" makes the final ")" pop every
			// remaining operator into the builder, so no separate drain loop is needed.
			auxStack.Push("(");

			// Reduce the auxiliary array to minimum size 
			tokens.TrimToSize();

			// Main loop
			int index = 0;
			while((auxStack.Count != 0) && (index != tokens.Count))
			{
				double testValue = 0;
				bool number = true;
				// Any token that parses as a double under the current culture is a constant, which
				// is why the constructor rewrites separators to that culture.
				if(!double.TryParse((string)tokens[index], NumberStyles.Any, CultureInfo.CurrentCulture, out testValue))
				{
					number = false;
				}

				// Assuming token is a number, won't handle E notation 
				if(number)
				{
					treeBuilder.Add(testValue);
					index++;
				}

				// Assuming token is the "(" sign or a function, won't handle functions at the moment
				else if(((string)tokens[index])[((string)tokens[index]).Length - 1] == '(')
				{
					auxStack.Push(tokens[index]);
					index++;
				}

				// Assuming token is the ")" sign
				else if((string)tokens[index] == ")")
				{
					// Moves operators to the builder until the nearest opening token.
					while(((string)auxStack.Peek())[((string)auxStack.Peek()).Length - 1] != '(')
					{
						treeBuilder.Add((string)auxStack.Pop());
					}

					// Could be "(" and a function, won't handle 
					// functions at the moment
					if(((string)auxStack.Peek()).Length != 1)
					{
						treeBuilder.Add((string)auxStack.Peek());
						auxStack.Pop();
					}
					else
					{
						auxStack.Pop();
					}

					index++;
				}

				// Assuming token is an operation
				else if(((string)tokens[index] == "*") || ((string)tokens[index] == "/")
					|| ((string)tokens[index] == "^") || ((string)tokens[index] == "-") || ((string)tokens[index] == "~"))
				{
					// Pops stacked operators of equal or higher priority before pushing the new
					// one, which keeps "/" and "*" left-associative: "a/b*c" becomes (a/b)*c.
					while(((string)auxStack.Peek() == "*") || ((string)auxStack.Peek() == "/") 
						|| ((string)auxStack.Peek() == "^") || ((string)tokens[index] == "-")
						|| ((string)tokens[index] == "~"))
					{
						// Entries with no priority, such as "(", stop the popping.
						if((this.priority[auxStack.Peek()] == null)
							|| ((int)this.priority[auxStack.Peek()] < (int)this.priority[tokens[index]]))
						{
							break;
						}

						treeBuilder.Add((string)auxStack.Pop());
					}

					auxStack.Push(tokens[index]);
					index++;
				}
				else
				{
					// Whatever remains is a unit symbol and becomes a leaf.
					treeBuilder.Add((string)tokens[index]); 
					index++;
				}
			}

			return treeBuilder.GetTree;
		}

		/// <summary>
		/// Extract tokens from expression string
		/// </summary>
		/// <param name="str">Expression</param>
		/// <returns>List of tokens in right order</returns>
		private ArrayList Split(string str)
		{
			var expr = new StringBuilder(str);
			var output = new ArrayList(0);
			var buf = new StringBuilder();
			var state = State.none;

			for(int i = 0; i < expr.Length; i++)
			{
				// If token is a number or (sub)expression delimiter
				if(char.IsNumber(expr[i]) || (expr[i] == this.decimalSeparator[0])
					|| (expr[i] == '-'))
				{
					if(state == State.number)
					{
						buf.Append(expr[i]);
					}
					else if(state == State.var)
					{
						// Letters followed directly by a digit mean a power: "m2" yields "m", "^",
						// "2".
						output.Add(buf.ToString());
						output.Add("^");
						buf.Remove(0, buf.Length);
						buf.Append(expr[i]);
						state = State.number;
					}
					else
					{
						buf.Remove(0, buf.Length);
						buf.Append(expr[i]);
						state = State.number;
					}

					continue;
				}

				// If token is an operation sign
				if((expr[i] == '-') || (expr[i] == '/') || (expr[i] == '*') || (expr[i] == '^'))
				{
					// A leading '-' before a digit starts a negative number; otherwise it becomes
					// the unary "~".
					if((i == 0) && (expr[i] == '-'))
					{
						if(char.IsDigit(expr[i + 1]))
						{
							state = State.number;
							buf.Remove(0, buf.Length);
							buf.Append(expr[i]);
						}
						else
						{
							state = State.none;

							if(expr[i] == '-')
							{
								output.Add("~");
							}
						}
					}
					else
					{
						if(i > 0)
						{
							// After "(", "*", "/" or "^", a sign belongs to the following operand
							// rather than acting as a binary operator.
							if((expr[i - 1] == '(') || (expr[i - 1] == '*') || (expr[i - 1] == '/') ||
							   (expr[i - 1] == '^') || (expr[i] == '-'))
							{
								if(char.IsDigit(expr[i + 1]))
								{
									state = State.number;
									buf.Remove(0, buf.Length);
									buf.Append(expr[i]);
									continue;
								}
								state = State.none;

								if(expr[i] != '-')
								{
									continue;
								}
								output.Add("~");
								continue;
							}
						}

						state = State.none;

						if(buf.Length != 0)
						{
							output.Add(buf.ToString());
							buf.Remove(0, buf.Length);
						}

						output.Add(expr[i].ToString());
					}

					continue;
				}

				// If token is "(" or ")"
				if(expr[i] == '(')
				{
					// Letters followed by "(" merge into one name token such as "round(", which
					// Postfix treats as an opening token.
					if(state == State.var)
					{
						buf.Append('(');
						output.Add(buf.ToString());
						buf.Remove(0, buf.Length);
						state = State.none;
					}
					else
					{
						output.Add('('.ToString());
						state = State.none;
					}
				}
				else if(expr[i] == ')')
				{
					// Flushes a pending symbol or number before the ")".
					if(buf.Length != 0)
					{
						output.Add(buf.ToString());
						buf.Remove(0, buf.Length);
					}

					output.Add(')'.ToString());
					state = State.none;
				}
				else if (char.IsLetter(expr[i]) || (expr[i] == '%') || (expr[i] == 176))
				{
					if(state == State.var)
					{
						buf.Append(expr[i]);
					}
					else
					{
						buf.Remove(0, buf.Length);
						buf.Append(expr[i]);
						state = State.var;
					}
				}
			}

			// Flushes the token that is still open when the input ends.
			if(buf.Length != 0)
			{
				output.Add(buf.ToString());
			}

			return output;
		}

		/// <summary>
		/// States for EvalParser.Split(string) machine state.
		/// </summary>
		private enum State
		{
			/// <summary>
			/// The tokenizer state is none between tokens, var inside a symbol and number inside a
			/// numeric literal.
			/// </summary>
			none = 0,
			var = 1,
			number = 2
		}
	}
}
