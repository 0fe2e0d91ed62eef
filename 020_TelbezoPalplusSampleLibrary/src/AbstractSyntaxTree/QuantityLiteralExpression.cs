/*
 * A constant literal with a physical unit, built from an already parsed numeric literal and a
 * PhysicalUnit node. It takes its type from the unit, its literal token from the number, and its
 * bounds from the start of the number to the end of the unit.
 */
using System;
using System.Globalization;
using System.Security;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Execution;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class QuantityLiteralExpression : LiteralExpression
    {
        public Token PhysicalUnit
        {
            get;
            private set;
        }

        /// <summary>
        /// Joins the number and the unit with one space: for example, literal 10 and unit mm give
        /// 10 mm.
        /// </summary>
        public override string String
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Literal.String, PhysicalUnit.String);
            }
        }

        public QuantityLiteralExpression(NumericLiteralExpression numericLiteralExpression, PhysicalUnit physicalUnit)
            : base(physicalUnit.Type, true, new SourceBounds(numericLiteralExpression, physicalUnit))
        {
            Literal = numericLiteralExpression.Literal;
            // Only the unit's name token is kept, not the PhysicalUnit node itself.
            PhysicalUnit = physicalUnit.Name;
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitQuantityLiteralExpression(this, argument);
        }
    }
}
