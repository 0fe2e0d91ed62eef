/*
 * A floating-point literal node whose type is fixed to Float and which is always constant; its
 * bounds come from the single literal token, which is also kept as Literal.
 */
using System;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class FloatLiteralExpression : NumericLiteralExpression
    {
        public FloatLiteralExpression(Token literal)
            : base(Type.Float, true, new SourceBounds(literal))
        {
            Literal = literal;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitFloatLiteralExpression(this, argument);
        }
    }
}
