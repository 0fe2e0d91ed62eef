using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an qualified identifier expression in an abstract syntax tree.
    /// </summary>
    internal sealed class QualifiedIdentifierExpression : Expression
    {
        /// <summary>
        /// Gets the identifier list.
        /// </summary>
        /// <value>
        /// The identifier list.
        /// </value>
        public ListNode<Identifier> IdentifierList { get; private set; }

        /// <summary>
        /// Gets or sets the declaration.
        /// </summary>
        /// <value>
        /// The declaration.
        /// </value>
        public Declaration Declaration { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QualifiedIdentifierExpression" /> class.
        /// </summary>
        /// <param name="list">The list.</param>
        public QualifiedIdentifierExpression(ListNode<Identifier> list)
            : base("Dummy", false, list.Bounds)
        {
            // The bounds are taken from the list, so the list must not be null.
            IdentifierList = list;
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
            return visitor.VisitQualifiedIdentifierExpression(this, argument);
        }

        #endregion
    }
}
