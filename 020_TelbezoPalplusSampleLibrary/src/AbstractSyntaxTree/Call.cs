using System;
using System.Globalization;
using System.Linq;
using System.Text;

using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using Telbezo.Palplus.SampleLibrary.Visitors;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// AST-node for one call-statement.
	/// </summary>
	[Serializable]
	internal sealed class Call : Statement, IExpressionConvertible
	{
		#region Properties

		/// <summary>
		/// Gets or sets the overlapping information.
		/// </summary>
		public OverlappingInformation OverlappingInformation { get; set; }

		/// <summary>
		/// Gets the identifier.
		/// </summary>
		public Identifier Identifier { get; private set; }

		/// <summary>
		/// Gets or sets the called procedure.
		/// </summary>
		public ProcedureDeclaration ProcedureDeclaration { get; set; }

		/// <summary>
		/// Gets or sets the called activity.
		/// </summary>
		public IActivityDescriptionData ActivityDescription { get; set; }

		/// <summary>
		/// Gets or sets the real return value.
		/// </summary>
		public object ReturnValue { get; set; }

		/// <summary>
		/// Gets or sets name of the return data type of the called procedure or activity.
		/// </summary>
		public string ReturnDataType { get; set; }

		/// <summary>
		/// Gets or sets the type of the call.
		/// </summary>
		public CallType Type { get; set; }

		/// <summary>
		/// Gets a value indicating whether this instance is function procedure.
		/// </summary>
		public bool IsFunctionProcedure
		{
			// False until a procedure declaration has been resolved, even when the name refers to
			// a function procedure.
			get { return ProcedureDeclaration != null && ProcedureDeclaration.IsFunctionProcedure; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is procedure.
		/// </summary>
		public bool IsProcedure
		{
			// A call counts as a procedure call only once its declaration has been resolved.
			get { return ProcedureDeclaration != null; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is an activity.
		/// </summary>
		public bool IsActivity
		{
			// Independent of IsProcedure; the shown code does not stop both declarations being
			// set.
			get { return ActivityDescription != null; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is a function activity.
		/// </summary>
		public bool IsFunctionActivity
		{
			// Only an activity with exactly one output parameter can act as a function; zero or
			// two outputs both give false.
			get { return IsActivity && ActivityDescription.OutputParameterDescriptions.Count() == 1; }
		}

		/// <summary>
		/// Gets the arguments.
		/// </summary>
		public ListNode<Argument> Arguments { get; private set; }

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="Call" /> class.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		/// <param name="optionalElementOrList">The optional element or list.</param>
		/// <param name="bounds">The bounds.</param>
		public Call(Identifier identifier, Node optionalElementOrList, SourceBounds bounds)
			: base(bounds)
		{
			Identifier = identifier;
			// A call without arguments still gets a list, so Arguments.List can be counted without
			// a null check.
			Arguments = ListNode<Argument>.CreateList(optionalElementOrList);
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
			return visitor.VisitCall(this, argument);
		}

		/// <summary>
		/// Returns a function-call-expression.
		/// </summary>
		/// <returns>
		/// Returns a function-call-expression.
		/// </returns>
		public Expression ToExpression()
		{
			// Each call produces a new wrapper around this same call node, so state set on the
			// call is visible through the expression.
			return new FunctionCallExpression(this);
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			var name = new StringBuilder();

			// The count is read once before the loop, so the list must not change while the string
			// is built.
			for (int i = 0, keyArgumentCount = Arguments.List.Count; i < keyArgumentCount; i++)
			{
				var argument = Arguments.List[i];
				// Argument values are shown as "?"; only parameter names appear. The parameter
				// must already be bound, or this throws.
				name.AppendFormat(CultureInfo.InvariantCulture, "{0}: ?", argument.Parameter.Name);

				// The separator goes between items only; for two arguments a and b the result is
				// "a: ?, b: ?".
				if (i < keyArgumentCount - 1)
				{
					name.Append(", ");
				}
			}

			// Invariant culture keeps the text the same on any machine.
			return string.Format(CultureInfo.InvariantCulture, "Call {0}({1})", Identifier, name);
		}
	}
}
