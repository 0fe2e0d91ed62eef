/*
 * A script cycle node that pairs a heading with a cycle body; it stores only these two parts and
 * its bounds, and is dispatched to VisitScriptCycle.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class ScriptCycle : Node
    {
        public Heading Heading
        {
            get;
            private set;
        }

        /// <summary>
        /// The body is a CycleBody rather than a single call, which sets this node apart from
        /// ScriptMethod and ScriptSample.
        /// </summary>
        public CycleBody CycleBody
        {
            get;
            private set;
        }

        public ScriptCycle(Heading heading, CycleBody cycleBody, SourceBounds bounds)
            :base(bounds)
        {
            Heading = heading;
            CycleBody = cycleBody;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitScriptCycle(this, argument);
        }
    }
}
