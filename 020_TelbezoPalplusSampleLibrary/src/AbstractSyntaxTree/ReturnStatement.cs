using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an return statement in an abstract syntax tree.
    /// </summary>
    internal sealed class ReturnStatement : Statement
    {
        /// <summary>
        /// Gets the returning expression.
        /// </summary>
        /// <value>The returning expression.</value>
        public Expression Expression { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReturnStatement" /> class.
        /// </summary>
        /// <param name="expression">The expression.</param>
        /// <param name="bounds">The bounds.</param>
        public ReturnStatement(Expression expression, SourceBounds bounds)
            : base(bounds)
        {
            // A null expression is stored as-is.
            Expression = expression;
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
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitReturnStatement(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns> A <see cref="System.String" /> that represents this instance. </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "return ...");
        }

        #endregion
    }
}
