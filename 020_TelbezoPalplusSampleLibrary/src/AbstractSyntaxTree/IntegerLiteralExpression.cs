using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    ///     Represents an integer literal expression.
    /// </summary>
    internal sealed class IntegerLiteralExpression : NumericLiteralExpression
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="IntegerLiteralExpression"/> class that represents the
        ///     specified token.
        /// </summary>
        /// <param name="literal">
        ///     The value of the new node's literal property.
        /// </param>
        public IntegerLiteralExpression(Token literal)
            : base("Integer", true, new SourceBounds(literal))
        {
            // The same token also gives the node its source bounds in the base constructor call,
            // so the literal and its location always agree.
            Literal = literal;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Calls <see cref="IVisitor.VisitIntegerLiteralExpression"/> to visit the node.
        /// </summary>
        /// <param name="visitor">
        ///     The visitor to visit this node.
        /// </param>
        /// <param name="argument">
        ///     Another visitor-specific value that is passed to the visitor.
        /// </param>
        /// <returns>
        ///     A visitor-specific value that is returned.
        /// </returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            // Dispatches to the integer-literal visitor method rather than a shared
            // numeric-literal one, so visitors can handle integers apart from other numeric
            // literals.
            return visitor.VisitIntegerLiteralExpression(this, argument);
        }

        #endregion
    }
}
