/*
 * An expression that reads a Variable. It reuses the variable's bounds and starts as a
 * non-constant Dummy-typed expression, and visitors handle it through VisitVariableExpression.
 */
using System;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal class VariableExpression : Expression
    {
        public Variable Variable
        {
            get;
            private set;
        }

        public VariableExpression(Variable variable)
            :base(Type.Dummy, false, variable.Bounds)
        {
            Variable = variable;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitVariableExpression(this, argument);
        }
    }
}
