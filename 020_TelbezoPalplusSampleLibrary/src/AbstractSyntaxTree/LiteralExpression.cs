using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an literal expression in an abstract syntax tree.
    /// </summary>
    internal abstract class LiteralExpression : Expression
    {
        /// <summary>
        /// Gets or sets the literal.
        /// </summary>
        /// <value>
        /// The literal.
        /// </value>
        public Token Literal { get; set; }

        /// <summary>
        /// Gets or sets the string.
        /// </summary>
        /// <value>
        /// The string.
        /// </value>
        public override string String
        {
            get
            {
                // This getter throws if Literal is null. The setter is inherited as virtual but is
                // not overridden, so assigning to String has no effect on what this getter
                // returns.
                return Literal.String;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LiteralExpression" /> class.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="isConstantValue">if set to <c>true</c> [is constant value].</param>
        /// <param name="bounds">The bounds.</param>
        protected LiteralExpression(string dataType, bool isConstantValue, SourceBounds bounds)
            : base(dataType, isConstantValue, bounds)
        {
        }
    }
}
