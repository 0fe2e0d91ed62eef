using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an procedure declaration in the abstract syntax tree
    /// </summary>
    internal class ProcedureDeclaration : Declaration
    {
        /// <summary>
        /// Gets or sets the global variables.
        /// </summary>
        /// <value>The global variables.</value>
        public List<string> GlobalVariables { get; set; }

        /// <summary>
        /// Gets the heading.
        /// </summary>
        /// <value>
        /// The heading.
        /// </value>
        public Heading Heading { get; private set; }

        /// <summary>
        /// Gets the optional declaration section.
        /// </summary>
        /// <value>
        /// The optional declaration section.
        /// </value>
        public DeclarationSection OptionalDeclarationSection { get; private set; }

        /// <summary>
        /// Gets the statement body.
        /// </summary>
        /// <value>
        /// The statement body.
        /// </value>
        public StatementBody StatementBody { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is function procedure.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is function procedure; otherwise, <c>false</c>.
        /// </value>
        public bool IsFunctionProcedure
        {
            get
            {
                // This requires Heading and its parameter section to be non-null.
                return Heading.FormalParameterSection.IsFunctionProcedure;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcedureDeclaration" /> class.
        /// </summary>
        /// <param name="heading">The heading.</param>
        /// <param name="optionalDeclarationSection">The optional declaration section.</param>
        /// <param name="statementBody">The statement body.</param>
        /// <param name="bounds">The bounds.</param>
        public ProcedureDeclaration(Heading heading, DeclarationSection optionalDeclarationSection, StatementBody statementBody, SourceBounds bounds)
            : base(heading.FormalParameterSection.OptionalReturnType, heading.FormalParameterSection.OptionalReturnType == null, true, "procedure", bounds)
        {
            GlobalVariables = new List<string>();
            Heading = heading;
            OptionalDeclarationSection = optionalDeclarationSection;
            StatementBody = statementBody;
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
            return visitor.VisitProcedureDeclaration(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "procedure '{0}'",
                    Heading.Identifier);
        }

        #endregion Methods

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;<c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                // The global list is only cleared. Heading, the body and the declarations are
                // disposed recursively.
                if (GlobalVariables != null)
                {
                    GlobalVariables.Clear();
                }
                if (Heading != null)
                {
                    Heading.Dispose();
                }

                if (StatementBody != null)
                {
                    StatementBody.Dispose();
                }

                if (OptionalDeclarationSection != null)
                {
                    OptionalDeclarationSection.Dispose();
                }
            }
            // The flag is set even when disposing is false, so a later Dispose(true) does nothing.
            isDisposed = true;
        }

        #endregion
    }
}
