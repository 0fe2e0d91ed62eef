using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents a function call expression in an abstract syntax tree.
    /// </summary>
    internal sealed class FunctionCallExpression : Expression
    {
        /// <summary>
        /// Gets the call.
        /// </summary>
        /// <value>
        /// The call.
        /// </value>
        public Call Call { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FunctionCallExpression" /> class.
        /// </summary>
        /// <param name="call">The call.</param>
        public FunctionCallExpression(Call call)
            : base("Dummy", false, call.Bounds)
        {
            // The call must not be null, because its bounds are read in the base constructor call.
            Call = call;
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
            return visitor.VisitFunctionCall(this, argument);
        }

        #endregion
    }
}
