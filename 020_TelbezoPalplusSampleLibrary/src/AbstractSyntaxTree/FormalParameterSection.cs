using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents a formal parameter section in an abstract syntax tree
    /// </summary>
    internal class FormalParameterSection : Node
    {
        /// <summary>
        /// Gets the formal parameters.
        /// </summary>
        /// <value>
        /// The formal parameters.
        /// </value>
        public ListNode<FormalParameterDeclaration> FormalParameters;

        /// <summary>
        /// Gets the optional return type.
        /// </summary>
        /// <value>
        /// The optional return type.
        /// </value>
        public TypeDenoter OptionalReturnType { get; private set; }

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
                // A procedure counts as a function exactly when it declares a return type.
                return OptionalReturnType != null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormalParameterSection" /> class.
        /// </summary>
        /// <param name="optionalElementOrList">The optional element or list.</param>
        /// <param name="optionalReturnType">Type of the optional return.</param>
        /// <param name="bounds">The bounds.</param>
        public FormalParameterSection(Node optionalElementOrList, TypeDenoter optionalReturnType, SourceBounds bounds)
            : base(bounds)
        {
            // The input may be null, one parameter, or a list, and null gives an empty list.
            FormalParameters = ListNode<FormalParameterDeclaration>.CreateList(optionalElementOrList);
            OptionalReturnType = optionalReturnType;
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
            return visitor.VisitFormalParameterSection(this, argument);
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
                if (FormalParameters != null && FormalParameters.List != null)
                {
                    // This empties the shared list instead of disposing each parameter.
                    FormalParameters.List.Clear();
                }
            }
            isDisposed = true;
        }

        #endregion Protected
    }
}
