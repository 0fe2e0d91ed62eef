/*
 * A named variable reference in the tree. It starts with only its identifier and bounds; its
 * declaration and current value are properties that can be set after construction. ToExpression
 * wraps it so it can appear wherever an expression is expected.
 */
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal class Variable : Node, IExpressionConvertible
    {
        public Identifier Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Not set by the constructor; it is assigned from outside after the node is built.
        /// </summary>
        public VariableDeclaration Declaration
        {
            get;
            set;
        }

        public object Value
        {
            get;
            set;
        }

        public Variable(Identifier name, SourceBounds bounds)
            : base(bounds)
        {
            Name = name;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariable(this, argument);
        }

        /// <summary>
        /// The new expression shares this variable's bounds and starts as a non-constant
        /// Dummy-typed expression.
        /// </summary>
        public Expression ToExpression()
        {
            return new VariableExpression(this);
        }
    }
}
