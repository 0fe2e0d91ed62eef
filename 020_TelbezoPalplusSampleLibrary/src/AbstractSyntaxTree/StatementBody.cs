using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Structure of the code between the ends of a statement.
    /// </summary>
internal sealed class StatementBody : Node
{
    /// <summary>
    /// Initializes a new instance of the <see cref="StatementBody"/> class.
    /// </summary>
    /// <param name="optionalElementOrList">The optional element or list.</param>
    /// <param name="bounds">The bounds.</param>
    public StatementBody(Node optionalElementOrList, SourceBounds bounds)
        : base(bounds)
    {
        // The body may hold nothing, a single statement or a statement list; CreateList brings all
        // three into one list so visitors need not tell them apart.
        this.Statements = ListNode<Statement>.CreateList(optionalElementOrList);
    }

    /// <summary>
    /// Gets or sets the list of statements in the body.
    /// </summary>
    /// <value>The statements.</value>
    public ListNode<Statement> Statements { get; private set; }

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
        return visitor.VisitStatementBody(this, argument);
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        // Dispose may be called more than once; later calls do nothing.
        if (this.isDisposed)
        {
            return;
        }

        if (disposing)
        {
            // Statements or its List can be null when the body is empty, so both are checked
            // before the child statements are disposed.
            if (this.Statements != null && this.Statements.List != null)
            {
                foreach (var statement in this.Statements.List)
                {
                    statement.Dispose();
                }

                // Clearing after disposing drops references to dead children, so a later walk over
                // the list finds nothing instead of disposed nodes.
                this.Statements.List.Clear();
            }
        }

        this.isDisposed = true;
    }
}
}
