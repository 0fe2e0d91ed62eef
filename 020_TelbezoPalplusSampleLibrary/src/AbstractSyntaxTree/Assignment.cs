using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an assignment statement in an abstract syntax tree.
    /// </summary>
    internal sealed class Assignment : Statement
    {
        /// <summary>
        /// Gets the assigned variable.
        /// </summary>
        /// <value>
        /// The assigned variable.
        /// </value>
        public Variable Variable { get; private set; }

        /// <summary>
        /// Gets the expression which value will be distributed to the variable(s).
        /// </summary>
        /// <value>
        /// The expression which value will be distributed to the variable(s).
        /// </value>
        public Expression Expression { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Assignment"/> class.
        /// </summary>
        /// <param name="variable">The variable.</param>
        /// <param name="expression">The expression.</param>
        /// <param name="bounds">The bounds.</param>
        public Assignment(Variable variable, Expression expression, SourceBounds bounds)
            : base(bounds)
        {
            Variable = variable;
            Expression = expression;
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
            return visitor.VisitAssignement(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // This throws if Variable is null.
            return string.Format(
                         CultureInfo.InvariantCulture,
                         "{0} = ...",
                         Variable.Name);
        }

        #endregion
    }
}
