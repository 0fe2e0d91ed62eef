using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using System;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// TDefines a type declaration in the abstract syntax tree 
    /// </summary>
    internal sealed class TypeDeclaration : Declaration
    {
        #region Methods ...

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public override object Visit(Visitors.IVisitor visitor, object argument)
        {
            return visitor.VisitTypeDeclaration(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0} '{1}'",
                        DeclarationTypeName,
                        TypeDenoter);
        }

        #endregion Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeDeclaration"/> class.
        /// </summary>
        /// <param name="Identifier">The identifier.</param>
        public TypeDeclaration(string Identifier)
            : base(new TypeDenoter(Identifier), true, true, "Type", SourceBounds.ZeroBounds)
        {
            // A type declaration is its own value, so looking up a type name yields this
            // declaration.
            Value = this;
        }

        #endregion Constructors
    }
}
