using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an numeric literal expression in an abstract syntax tree.
    /// </summary>
    internal abstract class NumericLiteralExpression : LiteralExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericLiteralExpression" /> class.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="isConstantValue">if set to <c>true</c> [is constant value].</param>
        /// <param name="bounds">The bounds.</param>
        protected NumericLiteralExpression(string dataType, bool isConstantValue, SourceBounds bounds)
            : base(dataType, isConstantValue, bounds)
        {
        }
    }
}
