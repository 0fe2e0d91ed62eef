using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an variable declaration group in the abstract syntax tree
    /// </summary>
    internal class VariableDeclarationGroup : Node
    {
        /// <summary>
        /// Gets the Variables.
        /// </summary>
        /// <value>
        /// The Variables.
        /// </value>
        public ListNode<Identifier> Variables;

        /// <summary>
        /// Gets the type denoter.
        /// </summary>
        /// <value>
        /// The type denoter.
        /// </value>
        public TypeDenoter TypeDenoter { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableDeclarationGroup"/> class.
        /// </summary>
        /// <param name="variables">The Variables.</param>
        /// <param name="typeDenoter">The type denoter.</param>
        /// <param name="bounds">The bounds.</param>
        public VariableDeclarationGroup(Node variables, TypeDenoter typeDenoter, SourceBounds bounds)
            : base(bounds)
        {
            // The input may be null, one Identifier, or a ListNode<Identifier>. Null gives an
            // empty list.
            Variables = ListNode<Identifier>.CreateList(variables);
            TypeDenoter = typeDenoter;
        }

        #region Methods ...

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public override object Visit(Visitors.IVisitor visitor, object argument)
        {
            return visitor.VisitVariableDeclarationGroup(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // For example, variables a and b of type Integer give "a, b: 'Integer'".
            return string.Format(
                    CultureInfo.InvariantCulture,
                    "{0}: '{1}'",
                    Variables.ToString(", "),
                    TypeDenoter);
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
        // Disposing clears the shared identifier list. Any other holder of the same ListNode loses
        // its entries too.
        if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (Variables != null && Variables.List != null)
                {
                    Variables.List.Clear();
                }
            }
            isDisposed = true;
        }

        #endregion Protected
    }
}
