using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an identifier in an abstract syntax tree
    /// </summary>
    internal sealed class Identifier : Node, IExpressionConvertible
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public Token Token { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Identifier"/> class.
        /// </summary>
        /// <param name="token">The token.</param>
        public Identifier(Token token)
            : base(new SourceBounds(token))
        {
            // String is copied from the token once, at construction, and is not kept in sync
            // afterwards.
            Token = token;
            String = token.String;
        }

        /// <summary>
        /// Visits the abstract syntax tree.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>
        /// The result of the visit.
        /// </returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitIdentifier(this, argument);
        }

        /// <summary>
        /// Converts to expression.
        /// </summary>
        /// <returns>
        /// The expression.
        /// </returns>
        public Expression ToExpression()
        {
            // Each call makes a new IdentifierExpression that wraps this identifier.
            return new IdentifierExpression(this);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}; {1}", Token.String, GetType());
        }
    }
}
