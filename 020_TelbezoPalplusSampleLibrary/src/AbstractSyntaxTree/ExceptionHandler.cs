using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Defines the exception handler in the abstract syntax tree
    /// </summary>
    internal sealed class ExceptionHandler : Node
    {
        /// <summary>
        /// Gets the identifiers.
        /// </summary>
        /// <value>The identifiers.</value>
        public ListNode<Identifier> Identifiers { get; private set; }

        /// <summary>
        /// Gets the statements.
        /// </summary>
        /// <value>The statements.</value>
        public ListNode<Statement> Statements { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is common exception handler.
        /// </summary>
        /// <value><c>true</c> if this instance is common exception handler; otherwise, <c>false</c>.</value>
        public bool IsCommonExceptionHandler
        {
            // A handler that names no exceptions catches all of them.
            get
            {
                return (Identifiers.List.Count == 0);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionHandler"/> class.
        /// </summary>
        /// <param name="optionalIdentifierOrList">The optional identifier or list.</param>
        /// <param name="optionalStatementOrList">The optional statement or list.</param>
        /// <param name="bounds">The bounds.</param>
        public ExceptionHandler(Node optionalIdentifierOrList, Node optionalStatementOrList, SourceBounds bounds)
            : base(bounds)
        {
            // The identifiers and the statements may each be null, one node, or a ListNode. Null
            // becomes an empty list.
            Identifiers = ListNode<Identifier>.CreateList(optionalIdentifierOrList);
            Statements = ListNode<Statement>.CreateList(optionalStatementOrList);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExceptionHandler"/> class.
        /// </summary>
        /// <param name="optionalStatementOrList">The optional statement or list.</param>
        /// <param name="bounds">The bounds.</param>
        public ExceptionHandler(Node optionalStatementOrList, SourceBounds bounds)
            : base(bounds)
        {
            // This constructor always builds a catch-all handler, because it gives no identifiers.
            Identifiers = ListNode<Identifier>.CreateList();
            Statements = ListNode<Statement>.CreateList(optionalStatementOrList);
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
            return visitor.VisitExceptionHandler(this, argument);
        }

        #endregion
    }
}
