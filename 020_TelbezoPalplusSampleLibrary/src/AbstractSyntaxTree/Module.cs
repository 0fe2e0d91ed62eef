using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an factory in the abstract syntax tree.
    /// </summary>
    internal class Module : Node
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Identifier Identifier { get; private set; }

        /// <summary>
        /// Gets the procedure declarations.
        /// </summary>
        /// <value>
        /// The procedure declarations.
        /// </value>
        public ListNode<ProcedureDeclaration> ProcedureDeclarationList { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Module" /> class.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="optionalDeclarationSection">The optional declaration section.</param>
        /// <param name="bounds">The bounds.</param>
        public Module(Identifier identifier, ProcedureDeclarationSection optionalDeclarationSection, SourceBounds bounds)
            : base(bounds)
        {
            Identifier = identifier;

            // A module without a declaration section gets an empty procedure list rather than
            // null.
            if (optionalDeclarationSection == null)
            {
                ProcedureDeclarationList = new ListNode<ProcedureDeclaration>();
            }
            else
            {
                // This shares the section's list node and does not copy it.
                ProcedureDeclarationList = optionalDeclarationSection.ProcedureDeclarationList;
            }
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
            return visitor.VisitModule(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "module '{0}'",
                    Identifier);
        }

        #endregion Methods
    }
}
