/*
 * A script sample node with the same shape as ScriptMethod, a heading plus a single-call body, but
 * dispatched to its own VisitScriptSample so visitors can treat it differently.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class ScriptSample : Node
    {
        public Heading Heading
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds one Call, not a statement list.
        /// </summary>
        public SingleCallStatementBody StatementBody
        {
            get;
            private set;
        }

        public ScriptSample(Heading heading, SingleCallStatementBody statementBody, SourceBounds bounds)
            :base(bounds)
        {
            Heading = heading;
            StatementBody = statementBody;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitScriptSample(this, argument);
        }
    }
}
