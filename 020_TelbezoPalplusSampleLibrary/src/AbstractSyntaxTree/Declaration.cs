using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// TDefines a declaration in the abstract syntax tree 
    /// </summary>
    internal abstract class Declaration : Node
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is duplicated.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is duplicated; otherwise, <c>false</c>.
        /// </value>
        public bool IsDuplicated { get; set; }

        /// <summary>
        /// Gets the type denoter.
        /// </summary>
        /// <value>
        /// The type denoter.
        /// </value>
        public TypeDenoter TypeDenoter { get; private set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public object Value { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is constant.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is constant; otherwise, <c>false</c>.
        /// </value>
        public bool IsConstantValue { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// Gets the name of the declaration type.
        /// </summary>
        /// <value>
        /// The name of the declaration type.
        /// </value>
        public string DeclarationTypeName { get; private set; }

        /// <summary>
        /// Gets or sets if type declaration is a consistent in visit declaration.
        /// </summary>
        public bool IsConsistent { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Declaration" /> class.
        /// </summary>
        /// <param name="typeDenoter">The type denoter.</param>
        /// <param name="isConstantValue">if set to <c>true</c> [is constant value].</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <param name="declarationTypeName">Name of the declaration type.</param>
        /// <param name="sourceBounds">The source bounds.</param>
        protected Declaration(TypeDenoter typeDenoter, bool isConstantValue, bool isReadOnly, string declarationTypeName, SourceBounds sourceBounds)
            : base(sourceBounds)
        {
            // A new declaration is never flagged as a duplicate. Name checking may set the flag
            // later.
            IsDuplicated = false;
            TypeDenoter = typeDenoter;
            IsConstantValue = isConstantValue;
            IsReadOnly = isReadOnly;
            DeclarationTypeName = declarationTypeName;
        }
    }
}
