/*
 * Stands for a statement with no content. It stores only its source bounds and dispatches to
 * VisitEmptyStatement, so visitors can treat it like any other statement.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class EmptyStatement : Statement
    {
        public EmptyStatement(SourceBounds bounds)
            : base(bounds)
        {
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitEmptyStatement(this, argument);
        }
    }
}
