using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using System;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// An indexed element of an array or indexable composite. The data type starts as "Dummy" and
    /// constant is true until a later pass resolves the element.
    /// </summary>
    internal sealed class ArrayElementExpression : Expression
    {
        /// <summary>
        /// Gets the array.
        /// </summary>
        /// <value>The array.</value>
        public Node Array { get; private set; }

        /// <summary>
        /// Gets or sets the array declaration.
        /// </summary>
        /// <value>The array declaration.</value>
        public Declaration ArrayDeclaration { get; set; }

        /// <summary>
        /// Gets the index expression.
        /// </summary>
        /// <value>The index expression.</value>
        public Expression IndexExpression { get; private set; }

        /// <summary>
        /// Gets or sets the valid volatile vial parent.
        /// </summary>
        /// <value>The valid volatile vial parent.</value>
        public IMachineObjectData ValidVolatileVialParent { get; set; }

        /// <summary>
        /// Gets or sets the valid index literal.
        /// </summary>
        /// <value>The valid index literal.</value>
        public int ValidIndexLiteral { get; set; }

        /// <summary>
        /// The volatile vial factory capability
        /// </summary>
        public const string VolatileVialFactoryCapability = "IVolatileVialFactory";

        /// <summary>
        /// The indexable composite capability
        /// </summary>
        public const string IndexableCompositeCapability = "IIndexableComposite";

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayElementExpression"/> class.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="indexExpression">The index expression.</param>
        /// <param name="bounds">The bounds.</param>
        public ArrayElementExpression(Node array, Expression indexExpression, SourceBounds bounds)
            : base("Dummy", true, bounds)
        {
            // Both operands are stored as given, and neither is checked for null here. The
            // declaration, the valid parent and the valid index are left for a later pass to fill
            // in.
            IndexExpression = indexExpression;
            Array = array;           
        }

        #region Methods ...

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>
        /// A value obtained by using the visitor.
        /// </returns>
        public override object Visit(Visitors.IVisitor visitor, object argument)
        {
            // This is double dispatch, so the visitor alone decides how an element access is
            // checked or run.
            return visitor.VisitArrayElementExpression(this, argument);
        }

        #endregion
    }
}
