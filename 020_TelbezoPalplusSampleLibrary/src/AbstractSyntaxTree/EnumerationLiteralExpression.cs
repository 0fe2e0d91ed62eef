using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an enumeration literal in an abstract syntax tree.
    /// </summary>
    internal sealed class EnumerationLiteralExpression : LiteralExpression
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationLiteralExpression"/> class.
        /// </summary>
        /// <param name="literal">The enumeration literal.</param>
        public EnumerationLiteralExpression(Token literal)
            : base("Enumeration", true, new SourceBounds(literal))
        {
            // Literal must be set here, because String reads it directly.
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
            return visitor.VisitEnumerationLiteralExpression(this, argument);
        }

        #endregion Methods
    }
}
