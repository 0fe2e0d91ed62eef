/*
 * The top-level program node: a ProcedureDeclaration with a heading, an optional declaration
 * section and a statement body, which visitors handle separately through VisitProgram.
 */
using System.Globalization;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class Program : ProcedureDeclaration
    {
        public Program(Heading heading, DeclarationSection optionalDeclarationSection,
                       StatementBody statementBody, SourceBounds bounds)
            : base(heading, optionalDeclarationSection, statementBody, bounds)
        {
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitProgram(this, argument);
        }

        /// <summary>
        /// Builds the text from the word program and the heading's identifier in quotes, formatted
        /// with the invariant culture.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "program '{0}'", Heading.Identifier);
        }
    }
}
