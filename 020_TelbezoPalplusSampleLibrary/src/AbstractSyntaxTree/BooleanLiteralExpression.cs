using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an boolean literal in an abstract syntax tree.
    /// </summary>
    internal sealed class BooleanLiteralExpression : LiteralExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanLiteralExpression"/> class.
        /// </summary>
        /// <param name="literal">The boolean (lexical) literal.</param>
        public BooleanLiteralExpression(Token literal)
            : base("Boolean", true, new SourceBounds(literal))
        {
            // String reads Literal, so it must be set here.
            Literal = literal;
        }

        #region Methods ...

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitBooleanLiteralExpression(this, argument);
        }

        #endregion Methods
    }
}
