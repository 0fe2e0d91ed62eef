using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an constant declaration in the abstract syntax tree
    /// </summary>
    internal sealed class ConstantDeclaration : StorageLocationDeclaration
    {
        /// <summary>
        /// Gets the initializer.
        /// </summary>
        /// <value>
        /// The initializer.
        /// </value>
        public Expression Initializer { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantDeclaration" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="typeDenoter">The type denoter.</param>
        /// <param name="initializer">The initializer.</param>
        /// <param name="bounds">The bounds.</param>
        public ConstantDeclaration(Identifier name, TypeDenoter typeDenoter, Expression initializer, SourceBounds bounds)
            : base(name, typeDenoter, true, true, "Constant", bounds)
        {
            // Constants are always constant and read-only, and they are labelled "Constant".
            Initializer = initializer;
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
            return visitor.VisitConstantDeclaration(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} '{1}'",
                        DeclarationTypeName,
                        Name);
        }

        #endregion Methods
    }
}
