using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an enumeration literal in an abstract syntax tree.
    /// </summary>
    internal sealed class EnumerationLiteral : Node
    {
        /// <summary>
        /// Gets the token.
        /// </summary>
        /// <value>
        /// The token.
        /// </value>
        public Token Token { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationLiteral"/> class.
        /// </summary>
        /// <param name="token">The token.</param>
        public EnumerationLiteral(Token token)
            : base(new SourceBounds(token))
        {
            Token = token;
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
            // This does not call the visitor. It returns a description string in the form "token;
            // type".
            return string.Format(CultureInfo.InvariantCulture, "{0}; {1}", Token.String, GetType());
        }

        #endregion
    }
}
