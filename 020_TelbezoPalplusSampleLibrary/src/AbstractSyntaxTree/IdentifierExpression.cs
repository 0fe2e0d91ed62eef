using System;

using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// AST-node for one identifier-expression.
	/// </summary>
	[Serializable]
	internal sealed class IdentifierExpression : Expression
	{
		/// <summary>
		/// Gets the identifier.
		/// </summary>
		public Identifier Literal { get; private set; }

		/// <summary>
		/// Gets the declaration.
		/// </summary>
		public Declaration Declaration { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="IdentifierExpression" /> class.
		/// </summary>
		/// <param name="literal">The literal.</param>
		public IdentifierExpression(Identifier literal)
			: base("Dummy", false, literal.Bounds)
		{
			// The declaration is not set here; it stays null until a later pass resolves the
			// identifier and assigns it.
			Literal = literal;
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
			// Returns whatever the visitor returns for identifiers, passing the caller's argument
			// through unchanged.
			return visitor.VisitIdentifierExpression(this, argument);
		}
	}
}
