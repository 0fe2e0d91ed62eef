using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Execution;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents a storage location declaration in the abstract syntax tree
    /// </summary>
    internal abstract class StorageLocationDeclaration : Declaration
    {
        /// <summary>
        /// Gets the  name.
        /// </summary>
        /// <value>
        /// The  name.
        /// </value>
        public Identifier Name { get; private set; }

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        /// <value>
        /// The data type.
        /// </value>
        public string DataType { get; set; }

        /// <summary>
        /// Gets or sets the qualified name.
        /// </summary>
        /// <value>
        /// The qualified name.
        /// </value>
        public string QualifiedName { get; set; }

        /// <summary>
        /// Gets or sets the parameter description.
        /// </summary>
        /// <value>
        /// The parameter description.
        /// </value>
        public IScriptParameterDescription Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageLocationDeclaration"/> class.
        /// </summary>
        /// <param name="name">The  name.</param>
        /// <param name="typeDenoter">The type denoter.</param>
        /// <param name="isConstantValue">if set to <c>true</c> [is constant value].</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <param name="declarationTypeName">Name of the declaration type.</param>
        /// <param name="bounds">The bounds.</param>
        protected StorageLocationDeclaration(Identifier name, TypeDenoter typeDenoter, bool isConstantValue, bool isReadOnly, string declarationTypeName, SourceBounds bounds)
            : base(typeDenoter, isConstantValue, isReadOnly, declarationTypeName, bounds)
        {
            // The name is kept apart from QualifiedName, which a later pass fills in.
            Name = name;
        }

        #region Methods ...

        /// <summary>
        /// Determines whether this instance is numeric type.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is numeric type; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNumericType()
        {
            // These checks use the denoter's DataType, not the DataType property of this class, so
            // they depend on the denoter being resolved first.
            return Type.IsNumericType(TypeDenoter.DataType);
        }

        /// <summary>
        /// Determines whether this instance is simple type.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is simple type; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSimpleType()
        {
            return Type.IsSimpleType(TypeDenoter.DataType);
        }

        /// <summary>
        /// Determines whether this instance is quantity type.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is quantity type; otherwise, <c>false</c>.
        /// </returns>
        public bool IsQuantityType()
        {
            return Type.IsQuantityType(TypeDenoter.DataType);
        }
        #endregion Methods
    }
}
