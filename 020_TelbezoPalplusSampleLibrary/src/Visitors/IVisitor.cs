namespace Telbezo.Palplus.SampleLibrary.Visitors
{
	internal interface IVisitor
	{
		#region ListNode
		/// <summary>
		/// Generic over the element type, so a single method handles every node list. The
		/// constraint restricts the elements to Node subtypes.
		/// </summary>
		object VisitListNode<TElement>(AbstractSyntaxTree.ListNode<TElement> list, object argument) where TElement : AbstractSyntaxTree.Node;
		#endregion ListNode

		#region Production Rules from First to Last
		#region Program
		/// <summary>
		/// Visits the specified module.
		/// </summary>
		object VisitModule(AbstractSyntaxTree.Module module, object argument);

		/// <summary>
		/// Visits the specified program.
		/// </summary>
		object VisitProgram(AbstractSyntaxTree.Program program, object argument);
		#endregion Program

		#region Scripts
		/// <summary>
		/// Visits the specified sample.
		/// </summary>
		object VisitScriptSample(AbstractSyntaxTree.ScriptSample sample, object argument);

		/// <summary>
		/// Visits the specified method.
		/// </summary>
		object VisitScriptMethod(AbstractSyntaxTree.ScriptMethod method, object argument);

		/// <summary>
		/// Visits the specified cycle.
		/// </summary>
		object VisitScriptCycle(AbstractSyntaxTree.ScriptCycle cycle, object argument);
		#endregion Scripts

		#region Heading
		/// <summary>
		/// Visits the specified heading.
		/// </summary>
		object VisitHeading(AbstractSyntaxTree.Heading heading, object argument);
		#endregion Heading

		#region ProcedureDeclarationSection
		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitProcedureDeclarationSection(AbstractSyntaxTree.ProcedureDeclarationSection declaration, object argument);

		/// <summary>
		/// Visits the specified procedure.
		/// </summary>
		object VisitProcedureDeclaration(AbstractSyntaxTree.ProcedureDeclaration procedure, object argument);

		/// <summary>
		/// Visits the specified parameter section.
		/// </summary>
		object VisitFormalParameterSection(AbstractSyntaxTree.FormalParameterSection parameterSection, object argument);

		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitFormalParameterDeclaration(AbstractSyntaxTree.FormalParameterDeclaration declaration, object argument);
		#endregion ProcedureDeclarationSection

		#region ProceduralDataType
		/// <summary>
		/// Visits the specified range.
		/// </summary>
		object VisitRange(AbstractSyntaxTree.Range range, object argument);

		/// <summary>
		/// Visits the specified set.
		/// </summary>
		object VisitSet(AbstractSyntaxTree.Set set, object argument);

		/// <summary>
		/// Visits the specified element.
		/// </summary>
		object VisitSetElement(AbstractSyntaxTree.SetElement element, object argument);

		/// <summary>
		/// Visits the specified variable structure.
		/// </summary>
		/// <param name="variableStructure">The variable structure.</param>
		/// <param name="argument">The argument.</param>
		object VisitVariableStructure(AbstractSyntaxTree.VariableStructure variableStructure, object argument);
		#endregion ProceduralDataType

		#region CycleBody
		/// <summary>
		/// Visits the specified body.
		/// </summary>
		object VisitCycleBody(AbstractSyntaxTree.CycleBody body, object argument);
		#endregion CycleBody

		#region Declarations
		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitTypeDeclaration(AbstractSyntaxTree.TypeDeclaration declaration, object argument);

		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitConstantDeclarationSection(AbstractSyntaxTree.ConstantDeclarationSection declaration, object argument);

		/// <summary>
		/// Creates and returns a new constant declaration in the specified environment
		/// in the specified environment.
		/// </summary>
		object VisitConstantDeclaration(AbstractSyntaxTree.ConstantDeclaration declaration, object argument);

		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitVariableDeclarationSection(AbstractSyntaxTree.VariableDeclarationSection declaration, object argument);

		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitVariableDeclarationGroup(AbstractSyntaxTree.VariableDeclarationGroup declaration, object argument);

		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitVariableDeclaration(AbstractSyntaxTree.VariableDeclaration declaration, object argument);

		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitDeclarationSection(AbstractSyntaxTree.DeclarationSection declaration, object argument);
		#endregion Declarations

		#region StatementBody
		/// <summary>
		/// Visits the specified body.
		/// </summary>
		object VisitSingleCallStatementBody(AbstractSyntaxTree.SingleCallStatementBody body, object argument);

		/// <summary>
		/// Visits the specified body.
		/// </summary>
		object VisitStatementBody(AbstractSyntaxTree.StatementBody body, object argument);
		#endregion StatementBody

		#region Statements
		/// <summary>
		/// Visits the specified cycle.
		/// </summary>
		object VisitCall(AbstractSyntaxTree.Call call, object argument);

		/// <summary>
		/// Visits the specified statement.
		/// </summary>
		object VisitForStatement(AbstractSyntaxTree.ForStatement forStatement, object argument);

		/// <summary>
		/// Visits the specified program.
		/// </summary>
		object VisitIfStatement(AbstractSyntaxTree.IfStatement ifStatement, object argument);

		/// <summary>
		/// Visits the specified assignement.
		/// </summary>
		object VisitAssignement(AbstractSyntaxTree.Assignment assignement, object argument);

		/// <summary>
		/// Visits the specified return.
		/// </summary>
		object VisitReturnStatement(AbstractSyntaxTree.ReturnStatement returnStatement, object argument);

		/// <summary>
		/// Visits the specified declaration.
		/// </summary>
		object VisitRaiseStatement(AbstractSyntaxTree.RaiseStatement raiseStatement, object argument);

		/// <summary>
		/// Visits the specified empty statement.
		/// </summary>
		object VisitEmptyStatement(AbstractSyntaxTree.EmptyStatement emptyStatement, object argument);

		/// <summary>
		/// Visits the specified program.
		/// </summary>
		object VisitArgument(AbstractSyntaxTree.Argument singleArgument, object arguement);

		/// <summary>
		/// Visits the specified program.
		/// </summary>
		object VisitVariable(AbstractSyntaxTree.Variable variable, object arguement);

		/// <summary>
		/// Visits the specified block statement.
		/// </summary>
		object VisitBlockStatement(AbstractSyntaxTree.BlockStatement blockStatement, object arguement);

		/// <summary>
		/// Visits the specified handler.
		/// </summary>
		object VisitExceptionHandler(AbstractSyntaxTree.ExceptionHandler handler, object arguement);
		#endregion Statements

		#region Expressions
		/// <summary>
		/// Visits the specified function out parameter.
		/// </summary>
		object VisitIdentifierExpression(AbstractSyntaxTree.IdentifierExpression expression, object argument);

		/// <summary>
		/// Visits the specified function out parameter.
		/// </summary>
		object VisitQualifiedIdentifierExpression(AbstractSyntaxTree.QualifiedIdentifierExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitIntegerLiteralExpression(AbstractSyntaxTree.IntegerLiteralExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitFloatLiteralExpression(AbstractSyntaxTree.FloatLiteralExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitBooleanLiteralExpression(AbstractSyntaxTree.BooleanLiteralExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitStringLiteralExpression(AbstractSyntaxTree.StringLiteralExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitEnumerationLiteralExpression(AbstractSyntaxTree.EnumerationLiteralExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitQuantityLiteralExpression(AbstractSyntaxTree.QuantityLiteralExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitObjectLiteralExpression(AbstractSyntaxTree.ObjectLiteralExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitBinaryExpression(AbstractSyntaxTree.BinaryExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitUnaryExpression(AbstractSyntaxTree.UnaryExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitPrimaryExpression(AbstractSyntaxTree.PrimaryExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitVariableExpression(AbstractSyntaxTree.VariableExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitArrayElementExpression(AbstractSyntaxTree.ArrayElementExpression expression, object argument);

		/// <summary>
		/// Visits the specified function call.
		/// </summary>
		object VisitFunctionCall(AbstractSyntaxTree.FunctionCallExpression expression, object argument);
		#endregion Expressions

		#region Leaf Nodes
		/// <summary>
		/// Visits the specified literal.
		/// </summary>
		object VisitIdentifier(AbstractSyntaxTree.Identifier literal, object argument);

		/// <summary>
		/// Visits the specified literal.
		/// </summary>
		object VisitEnumerationLiteral(AbstractSyntaxTree.EnumerationLiteral literal, object argument);

		/// <summary>
		/// Visits the specified literal.
		/// </summary>
		object VisitPhysicalUnit(AbstractSyntaxTree.PhysicalUnit literal, object argument);

		/// <summary>
		/// Visits the specified type.
		/// </summary>
		object VisitTypeDenoter(AbstractSyntaxTree.TypeDenoter type, object argument);
		#endregion Leaf Nodes
		#endregion Production Rules from First to Last
	}
}
