/*
 * A script method node made of a heading and a body that holds exactly one call; it stores these
 * parts with its bounds and is dispatched to VisitScriptMethod.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class ScriptMethod : Node
    {
        public Heading Heading
        {
            get;
            private set;
        }

        /// <summary>
        /// Typed as SingleCallStatementBody, so a method body wraps one Call rather than a list of
        /// statements.
        /// </summary>
        public SingleCallStatementBody StatementBody
        {
            get;
            private set;
        }

        public ScriptMethod(Heading heading, SingleCallStatementBody statementBody, SourceBounds bounds)
            :base(bounds)
        {
            Heading = heading;
            StatementBody = statementBody;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitScriptMethod(this, argument);
        }
    }
}
