using System;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// AST-node for one physical-unit-usage.
	/// </summary>
	[Serializable]
	internal sealed class PhysicalUnit : Node
	{
		#region properties

		/// <summary>
		/// Gets the type.
		/// </summary>
		public string Type { get; private set; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		public Token Name { get; private set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PhysicalUnit" /> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="token">The token.</param>
		public PhysicalUnit(string type, Token token)
			: base(new SourceBounds(token))
		{
			// The type string is kept as given; the token supplies both the name and the source
			// bounds of the node.
			this.Type = type;
			// The whole token is kept, not its text, so later passes can still reach its source
			// position.
			Name = token;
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
			// Dispatches to the physical-unit handler of the visitor.
			return visitor.VisitPhysicalUnit(this, argument);
		}
	}
}
