using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Operation upon a single operand.
    /// </summary>
internal sealed class UnaryExpression : Expression, IEvaluable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UnaryExpression"/> class.
    /// </summary>
    /// <param name="operatorLiteral">The operator literal.</param>
    /// <param name="operand">The operand.</param>
    /// <param name="operation">The semantic operation.</param>
    /// <param name="bounds">The bounds.</param>
    public UnaryExpression(Token operatorLiteral, Expression operand, Operation operation, SourceBounds bounds)
        : base("Dummy", false, bounds)
    {
        // Only the operator's text is kept; the token itself is not stored.
        this.OperatorLiteral = operatorLiteral.String;
        this.Operation = operation;
        this.Operand = operand;
    }

    /// <summary>
    /// Gets the operator literal.
    /// </summary>
    /// <value>
    /// The operator literal.
    /// </value>
    public string OperatorLiteral { get; private set; }

    /// <summary>
    /// Gets the operation.
    /// </summary>
    /// <value>
    /// The operation.
    /// </value>
    public Operation Operation { get; private set; }

    /// <summary>
    /// Gets the operand.
    /// </summary>
    /// <value>
    /// The operand.
    /// </value>
    public Expression Operand { get; private set; }

    #region Node methods

    /// <summary>
    /// Accepts a visiting visitor.
    /// </summary>
    /// <param name="visitor">The visitor that visits this code node.</param>
    /// <param name="argument">The visitor's argument.</param>
    /// <returns>
    /// Return value of the visit, depends on the implementation of the visitor.
    /// </returns>
    public override object Visit(IVisitor visitor, object argument)
    {
        return visitor.VisitUnaryExpression(this, argument);
    }

    #endregion

    #region IEvaluable implementation

    /// <summary>
    /// Evaluate the unary operation as expected at this place in the machine code.
    /// </summary>
    public void EvaluateValue()
    {
        // The result is constant exactly when the operand is constant.
        this.IsConstantValue = this.Operand.IsConstantValue;
        // The result type depends on both the operation and the operand's type, e.g. a comparison
        // can yield a type that differs from its operand's.
        this.DataType = OperationTypeChecker.GetExpectedResultType(this.Operation, this.Operand.DataType);
        // The value is computed straight away from the operand's value, so the operand must be
        // evaluated first.
        this.Value = OperationExecutor.Do(this.Operation, this.Operand.Value);
    }

    #endregion
}
}
