/*
 * Wraps exactly one Call as a body. ScriptMethod and ScriptSample use it so that their body is a
 * single call rather than a statement list, and visitors reach it through
 * VisitSingleCallStatementBody.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class SingleCallStatementBody : Node
    {
        public Call Call
        {
            get;
            private set;
        }

        public SingleCallStatementBody(Call call, SourceBounds bounds)
            : base(bounds)
        {
            Call = call;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitSingleCallStatementBody(this, argument);
        }
    }
}
