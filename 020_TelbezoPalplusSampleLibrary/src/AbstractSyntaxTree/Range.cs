using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Execution;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    /// <summary>
    /// Represents an expression range in an abstract syntax tree.
    /// </summary>
    internal sealed class Range : Subset
    {
        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>
        /// The type of the data.
        /// </value>
        public string DataType { get; set; }

        /// <summary>
        /// Gets the left bound.
        /// </summary>
        /// <value>
        /// The left bound.
        /// </value>
        public Expression LeftBound { get; private set; }

        /// <summary>
        /// Gets the right bound.
        /// </summary>
        /// <value>
        /// The right bound.
        /// </value>
        public Expression RightBound { get; private set; }

        /// <summary>
        /// Gets or sets the low value.
        /// </summary>
        /// <value>
        /// The low value.
        /// </value>
        public object LowValue { get; set; }

        /// <summary>
        /// Gets or sets the high value.
        /// </summary>
        /// <value>
        /// The high value.
        /// </value>
        public object HighValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Range" /> class.
        /// </summary>
        /// <param name="leftBound">The left bound.</param>
        /// <param name="rightBound">The right bound.</param>
        /// <param name="bounds">The bounds.</param>
        public Range(Expression leftBound, Expression rightBound, SourceBounds bounds)
            : base(bounds)
        {
            // LowValue and HighValue stay null until a later pass evaluates the bounds.
            LeftBound = leftBound;
            RightBound = rightBound;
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
            return visitor.VisitRange(this, argument);
        }

        /// <summary>
        /// Determines whether <paramref name="value"/> is in the range.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns> <c>true</c> if <paramref name="value"/> is between <see cref="LowValue"/> and <see cref="HighValue"/> else <c>false</c>. </returns>
        public bool IsInRange(object value)
        {
            // Both ends are inclusive, so with 1..5 both 1 and 5 are in range. The casts throw if
            // OperationExecutor returns something other than a bool.
            return (bool)OperationExecutor.Do(SampleLibrary.AbstractSyntaxTree.Operation.GreaterThanOrEqual, value, LowValue)
                && (bool)OperationExecutor.Do(SampleLibrary.AbstractSyntaxTree.Operation.LessThanOrEqual, value, HighValue);
        }

        #endregion Methods
    }
}
