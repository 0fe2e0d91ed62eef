using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// String literal representation.
    /// </summary>
internal sealed class StringLiteralExpression : LiteralExpression
{
    /// <summary>
    /// Initializes a new instance of the <see cref="StringLiteralExpression"/> class.
    /// </summary>
    /// <param name="literal">The literal.</param>
    public StringLiteralExpression(Token literal)
        : base("String", true, new SourceBounds(literal))
    {
        // The token is kept whole rather than only its text, so its symbol and position stay
        // reachable from the literal.
        this.Literal = literal;
    }

    #region Node methods

    /// <summary>
    /// Accepts a visiting visitor.
    /// </summary>
    /// <param name="visitor">The visitor that visits this code node.</param>
    /// <param name="argument">The argument.</param>
    /// <returns>
    /// Result of the visit.
    /// </returns>
    public override object Visit(IVisitor visitor, object argument)
    {
        // Double dispatch: the visitor picks the handler for string literals without a type test.
        return visitor.VisitStringLiteralExpression(this, argument);
    }

    #endregion
}
}
