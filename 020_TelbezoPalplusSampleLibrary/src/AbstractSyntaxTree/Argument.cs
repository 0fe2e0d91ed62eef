using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;
using System.Globalization;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an argument in an argument list in an abstract syntax tree.
    /// </summary>
    internal sealed class Argument : Node
    {
        /// <summary>
        /// Gets or sets the name of the parameter.
        /// </summary>
        /// <value>
        /// The name of the parameter.
        /// </value>
        public Identifier ParameterName { get; private set; }

        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>
        /// The parameter.
        /// </value>
        public FormalParameterDeclaration Parameter { get; set; }

        /// <summary>
        /// Gets the literal.
        /// </summary>
        /// <value>
        /// The literal.
        /// </value>
        public Expression ArgumentExpression { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Argument" /> class.
        /// </summary>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <param name="argumentExpression">The literal.</param>
        /// <param name="bounds">The bounds.</param>
        public Argument(Identifier parameterName, Expression argumentExpression, SourceBounds bounds)
            : base(bounds)
        {
            ParameterName = parameterName;
            ArgumentExpression = argumentExpression;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Argument" /> class.
        /// </summary>
        /// <param name="argumentExpression">The literal.</param>
        /// <param name="bounds">The bounds.</param>
        public Argument(Expression argumentExpression, SourceBounds bounds)
            : base(bounds)
        {
            // Positional form: a null name marks the argument as unnamed.
            ParameterName = null;
            ArgumentExpression = argumentExpression;
        }

        #region Methods ...

        /// <summary>
        /// Determines whether this instance has a named parameter.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has a named parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool IsNamedArgument()
        {
            // A named argument binds by parameter name. A positional one binds by order.
            return (ParameterName != null);
        }

        /// <summary>
        /// Visits the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <param name="argument">The argument.</param>
        /// <returns>A value obtained by using the visitor.</returns>
        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitArgument(this, argument);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // An unnamed argument formats with an empty name, for example " = expr".
            return string.Format(
                        CultureInfo.InvariantCulture,
                        "{0} = {1}",
                        ParameterName,
                        ArgumentExpression);
        }

        #endregion Methods
    }
}
