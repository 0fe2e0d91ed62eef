using System;

using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// AST-node for one primary-expression.
	/// </summary>
	[Serializable]
	internal sealed class PrimaryExpression : Expression
	{
		#region properties

		/// <summary>
		/// Gets the expression.
		/// </summary>
		public Expression Expression { get; private set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PrimaryExpression" /> class.
		/// </summary>
		/// <param name="expression">The expression.</param>
		/// <param name="sourceBounds">The source bounds.</param>
		public PrimaryExpression(Expression expression, Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper.SourceBounds sourceBounds)
			: base("Dummy", false, sourceBounds)
		{
			// Wraps the inner expression without changing it; the wrapper keeps the bounds given
			// by the caller, which may cover the parentheses.
			this.Expression = expression;
		}

		/// <summary>
		/// Visits an instance of the supplied <paramref name="visitor"/>.
		/// </summary>
		/// <param name="visitor">
		/// The <see cref="IVisitor"/>-instance to visit this node.
		/// </param>
		/// <param name="argument">
		/// The argument supplied to the <paramref name="visitor"/> to visit this node.
		/// You can specify any context-relevant argument here.
		/// </param>
		/// <returns>
		/// The result of visiting this node.
		/// </returns>
		public override object Visit(IVisitor visitor, object argument)
		{
			// Dispatches to the primary-expression handler of the visitor.
			return visitor.VisitPrimaryExpression(this, argument);
		}
	}
}
