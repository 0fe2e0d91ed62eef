using System;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// AST-node for one if-statement.
	/// </summary>
	[Serializable]
	internal sealed class IfStatement : Statement
	{
		#region properties

		/// <summary>
		/// Gets the guard expression.
		/// </summary>
		public Expression GuardExpression { get; private set; }

		/// <summary>
		/// Gets the then statements.
		/// </summary>
		public ListNode<Statement> ThenStatements { get; private set; }

		/// <summary>
		/// Gets the optional else statements.
		/// </summary>
		public ListNode<Statement> OptionalElseStatements { get; private set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="IfStatement" /> class.
		/// </summary>
		/// <param name="guard">The guard.</param>
		/// <param name="optionalElementOrList">The optional then element or list.</param>
		/// <param name="bounds">The bounds.</param>
		public IfStatement(Expression guard, Node optionalElementOrList, SourceBounds bounds)
			: base(bounds)
		{
			GuardExpression = guard;
			// A lone statement or a list is normalised into one list of then statements.
			ThenStatements = ListNode<Statement>.CreateList(optionalElementOrList);
			// Null, not an empty list, marks that there is no else branch, so visitors must test
			// for null before walking it.
			OptionalElseStatements = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IfStatement" /> class.
		/// </summary>
		/// <param name="guard">The guard.</param>
		/// <param name="optionalThenElementOrList">The optional then element or list.</param>
		/// <param name="optionalElseElementOrList">The optional else element or list.</param>
		/// <param name="bounds">The bounds.</param>
		public IfStatement(Expression guard, Node optionalThenElementOrList, Node optionalElseElementOrList, SourceBounds bounds)
			: base(bounds)
		{
			GuardExpression = guard;
			ThenStatements = ListNode<Statement>.CreateList(optionalThenElementOrList);
			// With this constructor the else list is built from the given node, so the null check
			// above does not mark this form.
			OptionalElseStatements = ListNode<Statement>.CreateList(optionalElseElementOrList);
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
			// Dispatches to the if handler of the visitor.
			return visitor.VisitIfStatement(this, argument);
		}
	}
}
