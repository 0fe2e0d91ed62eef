using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Collections.Generic;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents a const declaration section in the abstract syntax tree
    /// </summary>
    internal sealed class ConstantDeclarationSection : Node
    {
        /// <summary>
        /// Gets the constant declarations.
        /// </summary>
        /// <value>
        /// The constant declarations.
        /// </value>
        public ListNode<ConstantDeclaration> ConstantDeclarations { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantDeclarationSection"/> class.
        /// </summary>
        /// <param name="optionalElementOrList">The optional element or list.</param>
        /// <param name="bounds">The bounds.</param>
        public ConstantDeclarationSection(Node optionalElementOrList, SourceBounds bounds)
            : base(bounds)
        {
            // The input may be null, one declaration, or a list, and null gives an empty list.
            ConstantDeclarations = ListNode<ConstantDeclaration>.CreateList(optionalElementOrList);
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
            return visitor.VisitConstantDeclarationSection(this, argument);
        }

        #endregion Methods

        #region Protected ...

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
                if (ConstantDeclarations != null && ConstantDeclarations.List != null)
                {
                    // Clearing empties the shared list. Any other holder of the same list loses
                    // its entries too.
                    ConstantDeclarations.List.Clear();
                }
            }
            isDisposed = true;
        }

        #endregion Protected
    }
}
