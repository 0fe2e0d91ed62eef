using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Compound statement containing an optional statement sequence followed by an optional sequence of handlers to handle exceptions raised within the block.
    /// </summary>
    internal sealed class BlockStatement : Statement
    {
        /// <summary>
        /// Gets the statements.
        /// </summary>
        /// <value>
        /// The statements.
        /// </value>
        public ListNode<Statement> Statements { get; private set; }

        /// <summary>
        /// Gets the exception handlers.
        /// </summary>
        /// <value>
        /// The exception handlers.
        /// </value>
        public ListNode<ExceptionHandler> ExceptionHandlers { get; private set; }

        /// <summary>
        /// Gets the common exception handler.
        /// </summary>
        /// <value>
        /// The common exception handler.
        /// </value>
        public ExceptionHandler CommonExceptionHandler { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockStatement" /> class.
        /// </summary>
        /// <param name="optionalStatementOrList">The optional statement or list.</param>
        /// <param name="exceptionHandlerOrList">The exception handler or list.</param>
        /// <param name="commonExceptionHandler">The common exception handler.</param>
        /// <param name="bounds">The bounds.</param>
        public BlockStatement(Node optionalStatementOrList, Node exceptionHandlerOrList, ExceptionHandler commonExceptionHandler, SourceBounds bounds)
            : base(bounds)
        {
            // The statements and the handlers may each be null, one node, or a ListNode. Null
            // becomes an empty list. The common handler is kept apart and may be null.
            Statements = ListNode<Statement>.CreateList(optionalStatementOrList);
            ExceptionHandlers = ListNode<ExceptionHandler>.CreateList(exceptionHandlerOrList);
            CommonExceptionHandler = commonExceptionHandler;
        }

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitBlockStatement(this, argument);
        }
    }
}
