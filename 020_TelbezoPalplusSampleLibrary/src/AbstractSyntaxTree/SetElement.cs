/*
 * One entry of a set literal, in one of two forms: a value expression with an optional name, or a
 * type identifier. Set.FindAll matches an enumeration by the element's OptionalName value and
 * anything else by the element's Expression value.
 */
using System;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Visitors;


namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
    internal sealed class SetElement : Node
    {
		public Expression Expression
		{
			get;
			private set;
		}

		public Expression OptionalName
		{
			get;
			private set;
		}

		public Identifier Type
		{
			get;
			private set;
		}

		/// <summary>
		/// These flags report which constructor built the element; an element built with a null
		/// value expression has neither flag set.
		/// </summary>
		public bool IsExpression { get { return this.Expression != null; } }
		public bool IsType { get { return this.Type != null; } }


		public SetElement(Expression value, Expression optionalName, SourceBounds bounds)
			: base(bounds)
        {
			this.Type = null;
			this.Expression = value;
			OptionalName = optionalName;
        }

		/// <summary>
		/// The type form leaves Expression and OptionalName null, so Set.FindAll skips these
		/// elements in both of its searches.
		/// </summary>
		public SetElement(Identifier type, SourceBounds bounds)
			: base(bounds)
		{
		    this.Type = type;
		    this.Expression = null;
            OptionalName = null;
		}


		public override object Visit(IVisitor visitor, object argument)
		{
			return visitor.VisitSetElement(this, argument);
		}
    }
}
