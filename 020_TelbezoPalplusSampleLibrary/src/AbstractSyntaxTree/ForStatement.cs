using System;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// AST-node for one for-statement.
	/// </summary>
	[Serializable]
	internal sealed class ForStatement : Statement
	{
		#region properties

		/// <summary>
		/// Gets the assignement.
		/// </summary>
		public Assignment Assignement { get; private set; }

		/// <summary>
		/// Gets the high expression.
		/// </summary>
		public Expression HighExpression { get; private set; }

		/// <summary>
		/// Gets the optional step expression.
		/// </summary>
		public Expression OptionalStepExpression { get; private set; }

		/// <summary>
		/// Gets the statements.
		/// </summary>
		public ListNode<Statement> Statements { get; private set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ForStatement" /> class.
		/// </summary>
		/// <param name="assignment">The assignment.</param>
		/// <param name="high">The high.</param>
		/// <param name="step">The step.</param>
		/// <param name="optionalElementOrList">The optional element or list.</param>
		/// <param name="bounds">The bounds.</param>
		public ForStatement(Assignment assignment, Expression high, Expression step, Node optionalElementOrList, SourceBounds bounds)
			: base(bounds)
		{
			// The assignment supplies the loop variable and its start value; the loop has no
			// separate low expression.
			Assignement = assignment;
			HighExpression = high;
			// May be null when the loop has no step clause.
			OptionalStepExpression = step;
			// A single statement, a list or nothing becomes one list, so consumers iterate
			// Statements without checking which form the parser produced.
			Statements = ListNode<Statement>.CreateList(optionalElementOrList);
		}

		/// <summary>
		/// Gets or sets the low value.
		/// </summary>
		public int LowValue { get; set; }

		/// <summary>
		/// Gets or sets the high value.
		/// </summary>
		public int HighValue { get; set; }

		/// <summary>
		/// Gets or sets the low literal.
		/// </summary>
		public int LowLiteral { get; set; }

		/// <summary>
		/// Gets or sets the high literal.
		/// </summary>
		public int HighLiteral { get; set; }

		/// <summary>
		/// Gets or sets the step literal.
		/// </summary>
		public int StepLiteral { get; set; }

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
			// Double dispatch: the visitor picks the handler, so adding a node kind means adding a
			// method to IVisitor.
			return visitor.VisitForStatement(this, argument);
		}
	}
}
