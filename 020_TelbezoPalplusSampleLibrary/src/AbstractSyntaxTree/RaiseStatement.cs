using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an raise statement in an abstract syntax tree.
    /// </summary>
    internal sealed class RaiseStatement : Statement
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Identifier Identifier { get; private set; }

        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public StringLiteralExpression Message { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RaiseStatement"/> class.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="message">The message.</param>
        /// <param name="bounds">The bounds.</param>
        public RaiseStatement(Identifier identifier, StringLiteralExpression message, SourceBounds bounds)
            : base(bounds)
        {
            // The message is optional as far as this constructor is concerned.
            Identifier = identifier;
            Message = message;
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
            return visitor.VisitRaiseStatement(this, argument);
        }

        #endregion
    }
}
