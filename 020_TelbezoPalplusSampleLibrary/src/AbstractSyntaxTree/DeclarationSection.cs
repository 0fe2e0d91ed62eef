/*
 * Groups the optional constant, variable and procedure sections of a declaration part into one
 * node. Any of the three may be null. Disposal is forwarded to each section that is present, and
 * visitors handle the node through VisitDeclarationSection.
 */
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class DeclarationSection : Node
    {
        /// <summary>
        /// Typed as Node, although the constructor accepts only a ConstantDeclarationSection; may
        /// be null.
        /// </summary>
        public Node OptionalConstantSection
        {
            get;
            private set;
        }

        public Node OptionalVariableSection
        {
            get;
            private set;
        }

        public Node OptionalProcedureSection
        {
            get;
            private set;
        }

        public DeclarationSection(ConstantDeclarationSection optionalConstantSection,
                                   VariableDeclarationSection optionalVariableSection,
                                   ProcedureDeclarationSection optionalProcedureSection,
                                   SourceBounds bounds)
            : base(bounds)
        {
            OptionalConstantSection = optionalConstantSection;
            OptionalVariableSection = optionalVariableSection;
            OptionalProcedureSection = optionalProcedureSection;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitDeclarationSection(this, argument);
        }

        /// <summary>
        /// Follows the dispose pattern: a repeat call returns early, and child sections are
        /// released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            if (disposing)
            {
                // Each section is optional, so null ones are skipped; present ones are released in
                // the order constant, procedure, variable.
                if (OptionalConstantSection != null)
                {
                    OptionalConstantSection.Dispose();
                }

                if (OptionalProcedureSection != null)
                {
                    OptionalProcedureSection.Dispose();
                }

                if (OptionalVariableSection != null)
                {
                    OptionalVariableSection.Dispose();
                }
            }

            // Set even when disposing is false, so a later call does nothing.
            isDisposed = true;
        }
    }
}
