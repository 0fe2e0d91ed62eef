/*
 * Represents a two-operand expression node that holds both operand subtrees, the operator token
 * and the resolved operation. Its type and constness start as placeholders. EvaluateValue fills
 * them in, together with the value, from the operands. Visitors reach the node through
 * VisitBinaryExpression.
 */
using System;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Execution;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class BinaryExpression : Expression, IEvaluable
    {
        #region Fields
        /// <summary>
        /// Kept private; only its text is exposed, through OperatorLiteral.
        /// </summary>
        private readonly Token operatorLiteral;
        #endregion


        #region Properties
        public Expression LeftOperand
        {
            get;
            private set;
        }

        public string OperatorLiteral
        {
            get
            {
                return operatorLiteral.String;
            }
        }

        public Operation Operation
        {
            get;
            private set;
        }

        public Expression RightOperand
        {
            get;
            private set;
        }
        #endregion


        #region Construction & Destruction Functions
        /// <summary>
        /// Starts as Type.Dummy and not constant; within this class, only EvaluateValue replaces
        /// the type, constness and value.
        /// </summary>
        public BinaryExpression(Expression leftOperand, Token operatorLiteral, Expression rightOperand, Operation operation, SourceBounds bounds)
            : base(Type.Dummy, false, bounds)
        {
            LeftOperand = leftOperand;
            this.operatorLiteral = operatorLiteral;
            RightOperand = rightOperand;
            Operation = operation;
        }
        #endregion


        #region Public & Internal Functions
        /// <summary>
        /// Both operands must already carry their own DataType and Value, because all three results
        /// here are derived from them.
        /// </summary>
        public void EvaluateValue()
        {
            // The result is constant only when both sides are: for example, two constant literals
            // give a constant result, while a variable on either side does not.
            IsConstantValue = LeftOperand.IsConstantValue && RightOperand.IsConstantValue;
            DataType = OperationTypeChecker.GetExpectedResultType(Operation, LeftOperand.DataType, RightOperand.DataType);
            // The value is computed even when the result is not constant.
            Value = OperationExecutor.Do(Operation, LeftOperand.Value, RightOperand.Value);
        }

        public override object Visit(IVisitor visitor, object argument)
        {
            return visitor.VisitBinaryExpression(this, argument);
        }
        #endregion
    }
}
