using System;
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
using GoldParser;
using NLog;

// ReSharper disable RedundantNameQualifier

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
	/// <summary>
	/// Class that handles creation of the syntax tree while parsing of an ST-Script source file
	/// </summary>
	internal class ReductionHandler : ReductionHandlerTemplate
	{
		public ReductionHandler (Parser parser) : base (parser)
		{
		}

		#region Reduction handler methods

		/// <summary>
		/// Handles a reduction of the production: 'semicolonopt' ::= 'Semi'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSemicolonoptSemi ()
		{
			// Returning null leaves no node for this production, so handlers that read this slot
			// see null.
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'semicolonopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSemicolonopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'call' ::= 'Identifier' 'Lparan' 'argumentloneorlist' 'Rparan'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleCallIdentifierLparanRparan ()
		{
			var name = new Identifier (Get<Token> (0));
			Node arg = Get<Node> (2);

			Token rparan = Get<Token> (3);

			// A lone expression argument is wrapped as a positional Argument. A named argument or
			// an argument list is passed through unchanged, so Call may receive either a single
			// Argument or a ListNode of Argument.
			Node argument = arg == null || arg is Argument || arg is ListNode<Argument> ? arg : CreateArgument (2);

			// The call spans from the name to the closing parenthesis, so the arguments lie inside
			// its bounds.
			return new Call (name, argument, new SourceBounds (name, rparan));
		}

		/// <summary>
		/// Handles a reduction of the production: 'argumentloneorlistopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArgumentloneorlistopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'argumentloneorlist' ::= 'argumentloneorlist' 'Comma' 'argumentloneorlist2'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArgumentloneorlistoptComma ()
		{
			// A plain expression on either side is wrapped as a positional Argument. A named
			// Argument, or a list already built from earlier commas, is kept as it is, so the
			// result is always a flat list of Argument in source order.
			Node leftArguments = Get<Node> (0);
			Node rightArgument = Get<Node> (2);

			// The left side can be a list from an earlier reduction; only the right side is always
			// a single item.
			leftArguments = leftArguments is Argument || leftArguments is ListNode<Argument> ? leftArguments : CreateArgument (0);
			rightArgument = rightArgument is Argument ? rightArgument : CreateArgument (2);

			return CreateOrUpdateList<Argument> (leftArguments, rightArgument);
		}

		/// <summary>
		/// Handles a reduction of the production: 'argumentloneorlist2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArgumentloneorlistopt2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'argument' ::= 'Identifier' 'Eqeq' 'expression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArgument ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'argument2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArgument2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'namedargument' ::= 'Identifier' 'Eq' 'expression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleNamedargumentIdentifierEq ()
		{
			Identifier name = CreateIdentifier (0);
			Expression expression = CreateExpression (2);

			var bounds = new SourceBounds (name, expression);
			return new Argument (name, expression, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'positionalargument' ::= 'expression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePositionalargument ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'script' ::= 'script2'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleScript ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'script2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleScript2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'module' ::= 'Module' 'Identifier' 'proceduredeclarationsection' 'End' 'Module' 'semicolonopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleModuleModuleIdentifierEnd ()
		{
			Token moduleToken = Get<Token> (0);
			Identifier name = CreateIdentifier (1);
			ProcedureDeclarationSection procedureDeclarationSection = Get<ProcedureDeclarationSection> (2);
			Token endToken = Get<Token> (3);
			// The module spans from the Module keyword to the first End keyword. The trailing
			// "Module" keyword and the optional semicolon lie outside its bounds.
			var bounds = new SourceBounds (moduleToken, endToken);

			return new Module (name, procedureDeclarationSection, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'program' ::= 'programheading' 'declarationsection' 'statementbody' 'semicolonopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProgram ()
		{
			Heading heading = Get<Heading> (0);
			DeclarationSection declarationSection = Get<DeclarationSection> (1);
			StatementBody body = Get<StatementBody> (2);

			// The bounds stop at the body's End keyword, so a trailing semicolon is not included.
			var bounds = new SourceBounds (heading, body);

			return new Program (heading, declarationSection, body, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'programheading' ::= 'Program' 'Identifier' 'Lparan' 'Rparan' 'returntypeopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProgramheadingProgramIdentifierLparanRparan ()
		{
			Token keyword = Get<Token> (0);
			Identifier name = CreateIdentifier (1);
			Token lparan = Get<Token> (2);
			Token rparan = Get<Token> (3);
			TypeDenoter returnType = Get<TypeDenoter> (4);
			// A program takes no parameters, so the parameter section holds only the optional
			// return type. Its bounds end at the return type when there is one, otherwise at the
			// closing parenthesis.
			SourceBounds parameterBounds = returnType == null ? new SourceBounds(lparan, rparan) : new SourceBounds(lparan, returnType);
			var parameterSection = new FormalParameterSection (null, returnType, parameterBounds);
			// The heading ends at the return type if present, otherwise at ")".
			var bounds = returnType == null ? new SourceBounds (keyword, rparan) : new SourceBounds (keyword, returnType);
			return new Heading (name, parameterSection, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'declarationsection' ::= 'constantdeclarationsectionopt' 'variabledeclarationsectionopt' 'proceduredeclarationsectionopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleDeclarationsection ()
		{
			ConstantDeclarationSection constantDeclarationSection = Get<ConstantDeclarationSection> (0);
			VariableDeclarationSection variableDeclarationSection = Get<VariableDeclarationSection> (1);
			ProcedureDeclarationSection procedureDeclarationSection = Get<ProcedureDeclarationSection> (2);

			SourceBounds bounds = null;

			// When all three sections are absent, no node is produced, so a program or procedure
			// can receive a null declaration section.
			if (constantDeclarationSection == null && variableDeclarationSection == null && procedureDeclarationSection == null)
			{
				return null;
			}

			// The bounds run from the first present section to the last present one. For example,
			// with only constants and procedures, they run from the Const keyword to the end of
			// the procedure section.
			if (constantDeclarationSection == null && variableDeclarationSection == null && procedureDeclarationSection != null)
			{
				bounds = new SourceBounds (procedureDeclarationSection);
			}
			if (constantDeclarationSection == null && variableDeclarationSection != null && procedureDeclarationSection == null)
			{
				bounds = new SourceBounds (variableDeclarationSection);
			}
			if (constantDeclarationSection == null && variableDeclarationSection != null && procedureDeclarationSection != null)
			{
				bounds = new SourceBounds (variableDeclarationSection, procedureDeclarationSection);
			}
			if (constantDeclarationSection != null && variableDeclarationSection == null && procedureDeclarationSection == null)
			{
				bounds = new SourceBounds (constantDeclarationSection);
			}
			// This case holds whether or not variables are present, because the procedures section
			// is the outer end either way.
			if (constantDeclarationSection != null && procedureDeclarationSection != null)
			{
				bounds = new SourceBounds (constantDeclarationSection, procedureDeclarationSection);
			}
			if (constantDeclarationSection != null && variableDeclarationSection != null && procedureDeclarationSection == null)
			{
				bounds = new SourceBounds (constantDeclarationSection, variableDeclarationSection);
			}

			return new DeclarationSection (constantDeclarationSection, variableDeclarationSection, procedureDeclarationSection,
				bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'constantdeclarationsectionopt' ::= 'Const' 'constantdeclarationlistopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleConstantdeclarationsectionoptConst ()
		{
			var keyword = Get<Token> (0);
			var constantList = Get<ListNode<ConstantDeclaration>> (1);
			// An empty Const section is bounded by its keyword alone.
			var bounds = constantList == null ? new SourceBounds (keyword) : new SourceBounds (keyword, constantList);
			return new ConstantDeclarationSection (constantList, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'constantdeclarationsectionopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleConstantdeclarationsectionopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'constantdeclarationlistopt' ::= 'constantdeclarationlistopt' 'constantdeclaration'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleConstantdeclarationlistopt ()
		{
			Node listOrElement = Get<Node> (0);
			ConstantDeclaration element = Get<ConstantDeclaration> (1);

			return CreateOrUpdateList<ConstantDeclaration> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'constantdeclarationlistopt2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleConstantdeclarationlistopt2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'constantdeclaration' ::= 'Identifier' 'Colon' 'type' 'Eq' 'initializerexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleConstantdeclarationIdentifierColonEq ()
		{
			var identifier = CreateIdentifier (0);
			var type = CreateTypeDenoter (2);
			var initializer = CreateExpression (4);
			return new ConstantDeclaration (identifier, type, initializer, new SourceBounds (identifier, initializer));
		}

		/// <summary>
		/// Handles a reduction of the production: 'variabledeclarationsectionopt' ::= 'Var' 'variabledeclarationlistopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleVariabledeclarationsectionoptVar ()
		{
			var keyword = Get<Token> (0);
			var variableList = Get<Node> (1);
			// An empty Var section is bounded by its keyword alone, as with Const.
			var bounds = variableList == null ? new SourceBounds (keyword) : new SourceBounds (keyword, variableList);
			return new VariableDeclarationSection (variableList, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'variabledeclarationsectionopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleVariabledeclarationsectionopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'variabledeclarationlistopt' ::= 'variabledeclarationlistopt' 'variabledeclarationgroup'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleVariabledeclarationlistopt ()
		{
			Node listOrElement = Get<Node> (0);
			VariableDeclarationGroup element = Get<VariableDeclarationGroup> (1);

			return CreateOrUpdateList<VariableDeclarationGroup> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'variabledeclarationlistopt2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleVariabledeclarationlistopt2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'variabledeclarationgroup' ::= 'variabledeclarationlistopt' 'Colon' 'type' 'semicolonopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleVariabledeclarationgroupColon ()
		{
			Node variableList = Get<Node> (0);
			TypeDenoter type = CreateTypeDenoter (2);
			Token semi = Get<Token>(3);
			// Without a trailing semicolon, the group ends at its type.
			var bounds = semi == null ? new SourceBounds (variableList, type) : new SourceBounds (variableList, semi);
			return new VariableDeclarationGroup (variableList, type, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'identifierlist' ::= 'Identifier' | 'identifierlist' 'Comma' 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleIdentifierlistIdentifier ()
		{
			return CreateIdentifier (0);
		}

		/// <summary>
		/// Handles a reduction of the production: 'identifierlist' ::= 'identifierlist' 'Comma' 'Identifier' | 'identifierlist' 'Comma' 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleIdentifierlistCommaIdentifier ()
		{
			Node listOrElement = Get<Node> (0);
			Identifier element = CreateIdentifier (2);

			return CreateOrUpdateList<Identifier> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'proceduredeclarationsectionopt' ::= 'proceduredeclarationloneorlist' 'semicolonopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProceduredeclarationsectionopt ()
		{
			var loneOrList = Get<Node> (0);
			var semi = Get<Token>(1);
			// The bounds include the optional trailing semicolon when it is present.
			var bounds = semi == null ? new SourceBounds (loneOrList) : new SourceBounds (loneOrList, semi);
			// Passing null as the element only normalizes a lone declaration into a one-item list,
			// so the section always holds a list.
			var procedureList = CreateOrUpdateList<ProcedureDeclaration> (loneOrList, null);
			return new ProcedureDeclarationSection (procedureList, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'proceduredeclarationsectionopt2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProceduredeclarationsectionopt2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'proceduredeclarationloneorlist' ::= 'proceduredeclaration'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProceduredeclarationloneorlist ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'proceduredeclarationloneorlist' ::= 'proceduredeclarationloneorlist' 'semicolonopt' 'proceduredeclaration'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProceduredeclarationloneorlist2 ()
		{
			var listOrElement = Get<Node> (0);
			var element = Get<ProcedureDeclaration> (2);

			return CreateOrUpdateList<ProcedureDeclaration> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'proceduredeclaration' ::= 'procedureheading' 'declarationsection' 'statementbody'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProceduredeclaration ()
		{
			Heading heading = Get<Heading> (0);
			DeclarationSection declarationSection = Get<DeclarationSection> (1);
			StatementBody body = Get<StatementBody> (2);

			var bounds = new SourceBounds (heading, body);

			return new ProcedureDeclaration (heading, declarationSection, body, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'procedureheading' ::= 'Procedure' 'Identifier' 'formalparametersection'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleProcedureheadingProcedureIdentifier ()
		{
			var keyword = Get<Token> (0);
			var identifier = CreateIdentifier (1);
			var parameterSection = Get<FormalParameterSection> (2);
			var bounds = new SourceBounds (keyword, parameterSection);
			return new Heading (identifier, parameterSection, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'formalparametersection' ::= 'Lparan' 'formalparameterlistopt' 'Rparan' 'returntypeopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleFormalparametersectionLparanRparan ()
		{
			Token lparan = Get<Token> (0);
			Node parameterList = Get<Node> (1);
			Token rparan = Get<Token> (2);
			TypeDenoter returnType = Get<TypeDenoter> (3);
			// The return type, when present, extends the section past ")".
			var bounds = returnType == null ? new SourceBounds (lparan, rparan) : new SourceBounds (lparan, returnType);
			return new FormalParameterSection (parameterList, returnType, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'formalparameterlistopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleFormalparameterlistopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'formalparameterlistopt' ::= 'formalparameterlistopt' 'Comma' 'formalparameterdeclaration'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleFormalparameterlistoptComma ()
		{
			Node listOrElement = Get<Node> (0);
			FormalParameterDeclaration element = Get<FormalParameterDeclaration> (2);

			return CreateOrUpdateList<FormalParameterDeclaration> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'formalparameterlistopt2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleFormalparameterlistopt2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'formalparameterdeclaration' ::= 'Identifier' 'Colon' 'type' 'subsetopt' 'initializerexpressionopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleFormalparameterIdentifierColon ()
		{
			var name = CreateIdentifier (0);
			// only qualified names are supported as types
			var type = CreateTypeDenoter (2);

			var subset = Get<Subset> (3);
			var initializer = Get<Expression> (4);
			// The bounds end at the last part present, checked in this order: initializer, then
			// subset, then type.
			var bounds = initializer != null ? new SourceBounds (name, initializer) : subset != null ? new SourceBounds (name, subset) : new SourceBounds (name, type);

			return new FormalParameterDeclaration (name, type, subset, initializer, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'subsetopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSubsetopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'subsetopt' ::= 'subset2'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSubsetopt2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'subsetopt' ::= 'range'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSubsetopt3 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'range' ::= 'Lbracket' 'expression' 'Dotdot' 'expression' 'Rbracket'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRangeLbracketDotdotRbracket ()
		{
			Token lBracket = Get<Token> (0);
			var left = CreateExpression (1);
			var right = CreateExpression (3);
			Token rBracket = Get<Token> (4);

			// The range includes both brackets, not just the two expressions.
			var bounds = new SourceBounds (lBracket, rBracket);
			return new Range (left, right, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'set' ::= 'Lbrace' 'setelementloneorlist' 'Rbrace'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSetLbraceRbrace ()
		{
			var lBrace = Get<Token> (0);
			var elements = Get<Node> (1);
			var rBrace = Get<Token> (2);

			return new Set (elements, new SourceBounds (lBrace, rBrace));
		}

		/// <summary>
		/// Handles a reduction of the production: 'setelementloneorlist' ::= 'setelement' | 'setelementloneorlist' 'Comma' 'setelement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSetelementloneorlist ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'setelementloneorlist' ::= 'setelementloneorlist' 'Comma' 'setelement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSetelementloneorlistComma ()
		{
			var listOrElement = Get<Node> (0);
			var element = Get<SetElement> (2);

			return CreateOrUpdateList<SetElement> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'setelement' ::= 'expression' 'setelementnameopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSetelement ()
		{
			var value = CreateExpression (0);
			var name = Get<Expression> (1);

			// The optional name follows the value, so when present it extends the bounds to the
			// right.
			var bounds = name == null ? new SourceBounds (value) : new SourceBounds (value, name);
			return new SetElement (value, name, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'setelement' ::= 'All' 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSetelementAll ()
		{
			var keyWord = Get<Token> (0);
			var identifier = Get<Identifier> (1);

			// The "All" form has no value expression; only the identifier is kept.
			return new SetElement (identifier, new SourceBounds (keyWord, identifier));
		}

		/// <summary>
		/// Handles a reduction of the production: 'setelementnameopt' ::= 'Eq' 'expression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSetelementnameoptEq ()
		{
			return CreateExpression (1);
		}

		/// <summary>
		/// Handles a reduction of the production: 'setelementnameopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSetelementnameopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'initializerexpressionopt' ::= 'Eq' 'expression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleInitializerexpressionoptEq ()
		{
			return CreateExpression (1);
		}

		/// <summary>
		/// Handles a reduction of the production: 'initializerexpressionopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleInitializerexpressionopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'returntypeopt' ::= 'Colon' 'type'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleReturntypeoptColon ()
		{
			return CreateTypeDenoter (1);
		}

		/// <summary>
		/// Handles a reduction of the production: 'returntypeopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleReturntypeopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statementbody' ::= 'Begin' 'statementlistopt' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatementbodyBeginEnd ()
		{
			Token begin = Get<Token> (0);
			var statements = Get<ListNode<Statement>> (1);
			Token end = Get<Token> (2);

			return new StatementBody (statements, new SourceBounds (begin, end));
		}

		/// <summary>
		/// Handles a reduction of the production: 'statementlistopt' ::= 'statementlistopt' 'statement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatementlistopt ()
		{
			var listOrElement = Get<Node> (0);
			var element = Get<Statement> (1);

			return CreateOrUpdateList<Statement> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'statementlistopt2' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatementlistopt2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'callstatement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'forstatement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'ifstatement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement3 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'assignement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement4 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'returnstatement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement5 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'blockstatement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement6 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'raisestatement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement7 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'statement' ::= 'emptystatement'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleStatement8 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'callstatement' ::= 'call' 'semicolonopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleCallstatement ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'forstatement' ::= 'For' 'assignement' 'To' 'expression' 'Do' 'statementlistopt' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleForstatementForToDoEnd ()
		{
			// let stepNode be null because it is not set
			Token keyword = Get<Token> (0);
			Assignment loopVariableInitialization = Get<Assignment> (1);
			Expression limit = CreateExpression(3);
			ListNode<Statement> statementList = Get<ListNode<Statement>> (5);
			Token endToken = Get<Token> (6);
			// A loop without Step passes null as its step, which tells it apart from an explicit
			// Step expression.
			return new ForStatement (loopVariableInitialization, limit, null, statementList, new SourceBounds(keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'forstatement' ::= 'For' 'assignement' 'To' 'expression' 'Step' 'expression' 'Do' 'statementlistopt' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleForstatementForToStepDoEnd ()
		{
			Token keyword = Get<Token> (0);
			Assignment loopVariableInitialization = Get<Assignment> (1);
			Expression limit = CreateExpression (3);
			Expression stepNode = CreateExpression (5);
			ListNode<Statement> statementList = Get<ListNode<Statement>> (7);
			Token endToken = Get<Token> (8);
			return new ForStatement (loopVariableInitialization, limit, stepNode, statementList, new SourceBounds (keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'ifstatement' ::= 'If' 'expression' 'Then' 'statementlistopt' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleIfstatementIfThenEnd ()
		{
			Token keyword = Get<Token> (0);
			Expression condition = CreateExpression (1);
			ListNode<Statement> thenClause = Get<ListNode<Statement>> (3);
			Token endToken = Get<Token> (4);

			// This form has no else branch, so the two-clause constructor is used.
			return new IfStatement (condition, thenClause, new SourceBounds (keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'ifstatement' ::= 'If' 'expression' 'Then' 'statementlistopt' 'Else' 'statementlistopt' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleIfstatementIfThenElseEnd ()
		{
			Token keyword = Get<Token> (0);
			Expression condition = CreateExpression (1);
			ListNode<Statement> thenClause = Get<ListNode<Statement>> (3);
			ListNode<Statement> elseClause = Get<ListNode<Statement>> (5);
			Token endToken = Get<Token> (6);

			return new IfStatement (condition, thenClause, elseClause, new SourceBounds (keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'assignement' ::= 'variable' 'Eq' 'expression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleAssignementEq ()
		{
			Variable lhs = Get<Variable> (0);
			Expression rhs = CreateExpression (2);
			return new Assignment (lhs, rhs, new SourceBounds (lhs, rhs));
		}

		/// <summary>
		/// Handles a reduction of the production: 'variable' ::= 'Identifier' | 'array' | 'qualifiedidentifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleVariableIdentifier ()
		{
			var identifier = CreateIdentifier (0);
			// The variable reuses the identifier's bounds, since it adds no tokens of its own.
			return new Variable (identifier, identifier.Bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'returnstatement' ::= 'Return' 'expression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleReturnstatementReturn ()
		{
			Token keyword = Get<Token> (0);
			Expression returnValue = CreateExpression (1);
			// The statement spans from the Return keyword to the end of the value.
			return new ReturnStatement (returnValue, new SourceBounds (keyword, returnValue));
		}

		/// <summary>
		/// Handles a reduction of the production: 'blockstatement' ::= 'Do' 'statementlistopt' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleBlockstatementDoEnd ()
		{
			Token keyword = Get<Token> (0);
			ListNode<Statement> block = Get<ListNode<Statement>> (1);
			Token endToken = Get<Token> (2);

			// A block with neither a message nor handlers passes null for both.
			return new BlockStatement (block, null, null, new SourceBounds (keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'blockstatement' ::= 'Do' 'statementlistopt' 'exceptionmessageopt' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleBlockstatementDoEnd2 ()
		{
			Token keyword = Get<Token> (0);
			ListNode<Statement> block = Get<ListNode<Statement>> (1);
			Node message = Get<Node> (2);
			Token endToken = Get<Token> (3);

			return new BlockStatement (block, message, null, new SourceBounds (keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'blockstatement' ::= 'Do' 'statementlistopt' 'exceptionhandlerloneorlist' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleBlockstatementDoEnd3 ()
		{
			Token keyword = Get<Token> (0);
			ListNode<Statement> block = Get<ListNode<Statement>> (1);
			ExceptionHandler exceptionHandlerList = Get<ExceptionHandler> (2);
			Token endToken = Get<Token> (3);

			return new BlockStatement (block, null, exceptionHandlerList, new SourceBounds (keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'blockstatement' ::= 'Do' 'statementlistopt' 'exceptionmessageopt' 'exceptionhandlerloneorlist' 'End'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleBlockstatementDoEnd4 ()
		{
			Token keyword = Get<Token> (0);
			ListNode<Statement> block = Get<ListNode<Statement>> (1);
			Node message = Get<Node> (2);
			ExceptionHandler exceptionHandlerList = Get<ExceptionHandler> (3);
			Token endToken = Get<Token> (4);

			return new BlockStatement (block, message, exceptionHandlerList, new SourceBounds (keyword, endToken));
		}

		/// <summary>
		/// Handles a reduction of the production: 'exceptionhandlerloneorlist' ::= 'exceptionhandler'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExceptionhandlerloneorlist ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'exceptionhandlerloneorlist' ::= 'exceptionhandlerloneorlist' 'exceptionhandler'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExceptionhandlerloneorlist2 ()
		{
			var listOrElement = Get<Node> (0);
			var element = Get<ExceptionHandler> (1);

			return CreateOrUpdateList<ExceptionHandler> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'exceptionhandler' ::= 'On' 'exceptionloneorlist' 'Do' 'statementlistopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExceptionhandlerOnDo ()
		{
			Token onToken = Get<Token> (0);
			Node exceptionList = Get<Node> (1);
			Token doToken = Get<Token> (2);
			var body = Get<ListNode<Statement>> (3);
			// An empty handler body ends at the Do keyword.
			SourceBounds bounds = body == null ? new SourceBounds (onToken, doToken) : new SourceBounds (onToken, body);
			return new ExceptionHandler (exceptionList, body, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'exceptionloneorlist' ::= 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExceptionloneorlistIdentifier ()
		{
			return CreateIdentifier (0);
		}

		/// <summary>
		/// Handles a reduction of the production: 'exceptionloneorlist' ::= 'exceptionloneorlist' 'Comma' 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExceptionloneorlistCommaIdentifier ()
		{
			Node listOrElement = Get<Node> (0);
			Identifier element = CreateIdentifier (2);

			return CreateOrUpdateList<Identifier> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'commonexceptionhandler' ::= 'On' 'Exception' 'Do' 'statementlistopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleCommonexceptionhandlerOnExceptionDo ()
		{
			Token onToken = Get<Token> (0);
			Token doToken = Get<Token> (2);
			var body = Get<ListNode<Statement>> (3);
			// This handler lists no exception names, so it is built with the body-only
			// constructor.
			SourceBounds bounds = body == null ? new SourceBounds (onToken, doToken) : new SourceBounds (onToken, body);
			return new ExceptionHandler (body, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'raisestatement' ::= 'Raise' 'Identifier' 'exceptionmessageopt'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRaisestatementRaiseIdentifier ()
		{
			Token raiseToken = Get<Token> (0);
			Identifier exceptionName = CreateIdentifier (1);
			var message = Get<StringLiteralExpression> (2);
			// When there is a message, the bounds extend to the message literal, otherwise they
			// end at the exception name.
			SourceBounds bounds = message == null ? new SourceBounds (raiseToken, exceptionName) : new SourceBounds (raiseToken, message);
			return new RaiseStatement (exceptionName, message, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'exceptionmessageopt' ::= 'With' 'Stringliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExceptionmessageoptWithStringliteral ()
		{
			Token messageToken = Get<Token> (1);
			return new StringLiteralExpression (messageToken);
		}

		/// <summary>
		/// Handles a reduction of the production: 'exceptionmessageopt' ::= NONE.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExceptionmessageopt ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'emptystatement' ::= 'Semi'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleEmptystatementSemi ()
		{
			Token semi = Get<Token> (0);
			return new EmptyStatement (new SourceBounds (semi));
		}

		/// <summary>
		/// Handles a reduction of the production: 'expression' ::= 'inclusiveorexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'inclusiveorexpression' ::= 'inclusiveorexpression' 'Or' 'exclusiveorexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleInclusiveorexpressionOr ()
		{
			return CreateBinaryExpression (Operation.LogicalOr);
		}

		/// <summary>
		/// Handles a reduction of the production: 'inclusiveorexpression' ::= 'exclusiveorexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleInclusiveorexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'exclusiveorexpression' ::= 'exclusiveorexpression' 'Xor' 'andexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExclusiveorexpressionXor ()
		{
			return CreateBinaryExpression (Operation.LogicalXor);
		}

		/// <summary>
		/// Handles a reduction of the production: 'exclusiveorexpression' ::= 'andexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleExclusiveorexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'andexpression' ::= 'andexpression' 'And' 'equalityexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleAndexpressionAnd ()
		{
			return CreateBinaryExpression (Operation.LogicalAnd);
		}

		/// <summary>
		/// Handles a reduction of the production: 'andexpression' ::= 'equalityexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleAndexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'equalityexpression' ::= 'equalityexpression' 'Eqeq' 'relationalexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleEqualityexpressionEqeq ()
		{
			return CreateBinaryExpression (Operation.Equal);
		}

		/// <summary>
		/// Handles a reduction of the production: 'equalityexpression' ::= 'equalityexpression' 'Ltgt' 'relationalexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleEqualityexpressionLtgt ()
		{
			return CreateBinaryExpression (Operation.NotEqual);
		}

		/// <summary>
		/// Handles a reduction of the production: 'equalityexpression' ::= 'relationalexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleEqualityexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'relationalexpression' ::= 'relationalexpression' 'Lt' 'additiveexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRelationalexpressionLt ()
		{
			return CreateBinaryExpression (Operation.LessThan);
		}

		/// <summary>
		/// Handles a reduction of the production: 'relationalexpression' ::= 'relationalexpression' 'Lteq' 'additiveexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRelationalexpressionLteq ()
		{
			return CreateBinaryExpression (Operation.LessThanOrEqual);
		}

		/// <summary>
		/// Handles a reduction of the production: 'relationalexpression' ::= 'relationalexpression' 'Gteq' 'additiveexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRelationalexpressionGteq ()
		{
			return CreateBinaryExpression (Operation.GreaterThanOrEqual);
		}

		/// <summary>
		/// Handles a reduction of the production: 'relationalexpression' ::= 'relationalexpression' 'Gt' 'additiveexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRelationalexpressionGt ()
		{
			return CreateBinaryExpression (Operation.GreaterThan);
		}

		/// <summary>
		/// Handles a reduction of the production: 'relationalexpression' ::= 'relationalexpression' 'Is' 'additiveexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRelationalexpressionIs ()
		{
			return CreateBinaryExpression (Operation.Is);
		}

		/// <summary>
		/// Handles a reduction of the production: 'relationalexpression' ::= 'additiveexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleRelationalexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'additiveexpression' ::= 'additiveexpression' 'Plus' 'multiplicativeexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleAdditiveexpressionPlus ()
		{
			return CreateBinaryExpression(Operation.Addition);
		}

		/// <summary>
		/// Handles a reduction of the production: 'additiveexpression' ::= 'additiveexpression' 'Minus' 'multiplicativeexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleAdditiveexpressionMinus ()
		{
			return CreateBinaryExpression (Operation.Subtraction);
		}

		/// <summary>
		/// Handles a reduction of the production: 'additiveexpression' ::= 'multiplicativeexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleAdditiveexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'multiplicativeexpression' ::= 'multiplicativeexpression' 'Times' 'unaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleMultiplicativeexpressionTimes ()
		{
			return CreateBinaryExpression (Operation.Multiplication);
		}

		/// <summary>
		/// Handles a reduction of the production: 'multiplicativeexpression' ::= 'multiplicativeexpression' 'Div' 'unaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleMultiplicativeexpressionDiv ()
		{
			return CreateBinaryExpression (Operation.Division);
		}

		/// <summary>
		/// Handles a reduction of the production: 'multiplicativeexpression' ::= 'multiplicativeexpression' 'Mod' 'unaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleMultiplicativeexpressionMod ()
		{
			return CreateBinaryExpression (Operation.Modulo);
		}

		/// <summary>
		/// Handles a reduction of the production: 'multiplicativeexpression' ::= 'unaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleMultiplicativeexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'unaryexpression' ::= 'Plus' 'unaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnaryexpressionPlus ()
		{
			return CreateUnaryExpression(Operation.UnaryPlus);
		}

		/// <summary>
		/// Handles a reduction of the production: 'unaryexpression' ::= 'Minus' 'unaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnaryexpressionMinus ()
		{
			return CreateUnaryExpression (Operation.UnaryMinus);
		}

		/// <summary>
		/// Handles a reduction of the production: 'unaryexpression' ::= 'Not' 'unaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnaryexpressionNot ()
		{
			return CreateUnaryExpression (Operation.LogicalNot);
		}

		/// <summary>
		/// Handles a reduction of the production: 'unaryexpression' ::= 'primaryexpression'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnaryexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'primaryexpression' ::= 'primary'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimaryexpression ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'primaryexpression' ::= 'Lparan' 'expression' 'Rparan'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimaryexpressionLparanRparan ()
		{
			// A parenthesized expression is kept as its own node, so the bounds include both
			// parentheses.
			return new PrimaryExpression (CreateExpression (1), new SourceBounds (Get<Token> (0), Get<Token> (2)));
		}

		/// <summary>
		/// Handles a reduction of the production: 'primary' ::= 'quantityliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimary ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'primary' ::= 'objectliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimary2 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'primary' ::= 'qualifiedidentifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimary3 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'primary' ::= 'array'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimary4 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'primary' ::= 'functioncall'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimary5 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'primary' ::= 'simpleliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandlePrimary6 ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'quantityliteral' ::= 'numericliteral' 'unitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleQuantityliteral ()
		{
			// No bounds are passed here, unlike the other handlers.
			return new QuantityLiteralExpression (Get<NumericLiteralExpression> (0), GetPhysicalUnit (1));
		}

		/// <summary>
		/// Handles a reduction of the production: 'objectliteral' ::= 'Pal' 'Dot' 'qualifiedidentifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleObjectliteralPalDot ()
		{
			Token pal = Get<Token> (0);
			var identifier = Get<Node> (2);
			// The bounds start at the Pal keyword and end at the end of the qualified identifier.
			var bounds = new SourceBounds (pal, identifier);

			return new ObjectLiteralExpression (identifier, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'objectliteral' ::= 'None'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleObjectliteralNone ()
		{
			var none = Get<Token> (0);
			var bounds = new SourceBounds (none);
			// "None" is an object literal with a null target.
			return new ObjectLiteralExpression (null, bounds);
		}

		/// <summary>
		/// Handles a reduction of the production: 'qualifiedidentifier' ::= 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleQualifiedidentifierIdentifier ()
		{
			return CreateIdentifier (0);
		}

		/// <summary>
		/// Handles a reduction of the production: 'qualifiedidentifier' ::= 'qualifiedidentifier' 'Dot' 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleQualifiedidentifierDotIdentifier ()
		{
			Node listOrElement = Get<Node> (0);
			Identifier element = CreateIdentifier (2);

			// Dotted names are built as a flat identifier list, which CreateExpression and
			// CreateTypeDenoter later take apart.
			return CreateOrUpdateList<Identifier> (listOrElement, element);
		}

		/// <summary>
		/// Handles a reduction of the production: 'array' ::= 'variable' 'Lbracket' 'expression' 'Rbracket'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArrayelementLbracketRbracket ()
		{
			Node variable = Get<Node> (0);
			Expression index = CreateExpression (2);
			Token rBracket = Get<Token> (3);
			// The element spans from the start of the variable to "]".
			return new ArrayElementExpression (variable, index, new SourceBounds (variable, rBracket));
		}

		/// <summary>
		/// Handles a reduction of the production: 'array' ::= 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArrayIdentifier ()
		{
			return CreateIdentifier (0);
		}

		/// <summary>
		/// Handles a reduction of the production: 'array' ::= 'qualifiedidentifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleArray ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'functioncall' ::= 'Identifier' 'Lparan' 'argumentloneorlistopt' 'Rparan'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleFunctioncall ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'simpleliteral' ::= 'booleanliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSimpleliteral ()
		{
			return null;
		}

		/// <summary>
		/// Handles a reduction of the production: 'simpleliteral' ::= 'Booleanliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSimpleliteralBooleanliteral ()
		{
			return new BooleanLiteralExpression (Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'simpleliteral' ::= 'Stringliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSimpleliteralStringliteral ()
		{
			return new StringLiteralExpression (Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'simpleliteral' ::= 'Enumerationliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleSimpleliteralEnumerationliteral ()
		{
			return new EnumerationLiteralExpression (Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'numericliteral' ::= 'Integerliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleNumericliteralIntegerliteral ()
		{
			return new IntegerLiteralExpression (Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'numericliteral' ::= 'Floatliteral'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleNumericliteralFloatliteral ()
		{
			return new FloatLiteralExpression (Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Timeunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolTimeunitsymbol ()
		{
			// The category string names the unit family; the token holds the unit symbol itself.
			return new PhysicalUnit("Time", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Lengthunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolLengthunitsymbol ()
		{
			return new PhysicalUnit("Length", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Speedunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolSpeedunitsymbol ()
		{
			return new PhysicalUnit("Speed", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Volumeunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolVolumeunitsymbol ()
		{
			return new PhysicalUnit("Volume", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Flowunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolFlowunitsymbol ()
		{
			return new PhysicalUnit("Flow", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Massunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolMassunitsymbol ()
		{
			return new PhysicalUnit("Mass", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Temperatureunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolTemperatureunitsymbol ()
		{
			return new PhysicalUnit("Temperature", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Deltatemperatureunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolDeltatemperatureunitsymbol ()
		{
			return new PhysicalUnit("DeltaTemperature", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Frequencyunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolFrequencyunitsymbol ()
		{
			return new PhysicalUnit("Frequency", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Angleunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolAngleunitsymbol ()
		{
			return new PhysicalUnit("Angle", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Angularspeedunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolAngularspeedunitsymbol ()
		{
			return new PhysicalUnit("AngularSpeed", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Areaunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolAreaunitsymbol ()
		{
			return new PhysicalUnit("Area", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Forceunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolForceunitsymbol ()
		{
			return new PhysicalUnit("Force", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Torqueunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolTorqueunitsymbol ()
		{
			return new PhysicalUnit("Torque", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Powerunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolPowerunitsymbol ()
		{
			return new PhysicalUnit("Power", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Pressureunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolPressureunitsymbol ()
		{
			return new PhysicalUnit("Pressure", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Currentunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolCurrentunitsymbol ()
		{
			return new PhysicalUnit("Current", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'unitsymbol' ::= 'Percentageunitsymbol'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleUnitsymbolPercentageunitsymbol ()
		{
			return new PhysicalUnit("Percentage", Get<Token>(0));
		}

		/// <summary>
		/// Handles a reduction of the production: 'type' ::= 'Identifier' | 'qualifiedidentifier' | 'Range' 'Identifier'.
		/// </summary>
		/// <returns>Reduction artifacts</returns>
		protected override Node HandleType ()
		{
			return null;
		}

		#endregion

		#region Reduction artifact converters methods

		/// <summary>
		/// Gets the syntax node from the reduction stack for the specified index
		/// </summary>
		/// <typeparam name="T">Type of the syntax node on the reduction stack</typeparam>
		/// <param name="index">Index of the syntax node</param>
		/// <returns>Syntax node (or null if the production does not have a syntax tree node attached)</returns>
		private T Get<T> (int index)
		{
			// A null slot comes back as null for any reference T. A slot holding a different node
			// type throws InvalidCastException.
			return (T)Parser.GetReductionSyntaxNode (index);
		}

		/// <summary>
		/// Creates a binary expression
		/// </summary>
		/// <param name="operation">Operation performed by the expression</param>
		/// <returns>Binary expression</returns>
		private BinaryExpression CreateBinaryExpression (Operation operation)
		{
			var left = CreateExpression (0);
			var operation_token = Get<Token> (1);
			var right = CreateExpression (2);

			// The bounds run from the left operand to the right operand, so the operator token
			// lies inside them. The same helper serves every binary level, so precedence comes
			// only from the grammar nesting.
			return new BinaryExpression (left, operation_token, right, operation, new SourceBounds (left, right));
		}

		/// <summary>
		/// Creates a unary expression
		/// </summary>
		/// <param name="operation">Operation performed by the expression</param>
		/// <returns>Unary expression</returns>
		private UnaryExpression CreateUnaryExpression (Operation operation)
		{
			Token keyword = Get<Token> (0);
			Expression expression = CreateExpression (1);
			// The bounds start at the operator token, so "-x" covers both the sign and the
			// operand.
			return new UnaryExpression (keyword, expression, operation,
				new SourceBounds (keyword, expression));
		}

		/// <summary>
		/// Creates Identifier from the <see cref="Token"/> at <paramref name="index"/> position 
		/// </summary>
		/// <param name="index">Index of token to convert to identifier</param>
		/// <returns>Identifier for the specified token</returns>
		private Identifier CreateIdentifier (int index)
		{
			return new Identifier (Get<Token> (index));
		}

		/// <summary>
		/// Gets the <see cref="PhysicalUnit"/> from the reduction stack at <paramref name="index"/> position
		/// </summary>
		/// <param name="index">Index of the syntax node</param>
		/// <returns>Physical unit for the specified node</returns>
		private PhysicalUnit GetPhysicalUnit (int index)
		{
			// This behaves the same as Get<PhysicalUnit>; a null slot returns null.
			return (PhysicalUnit)Parser.GetReductionSyntaxNode (index);
		}

		/// <summary>
		/// Creates Expression from the node at <paramref name="index"/> position
		/// </summary>
		/// <param name="index">Index of node to convert to expression</param>
		/// <returns>Expression for the specified node</returns>
		private Expression CreateExpression (int index)
		{
			// This conversion accepts the different node kinds that expression productions can
			// leave on the stack: a ready expression, a call, a bare identifier or a dotted
			// identifier list. Null passes through as null so optional operands stay absent.
			var node = Parser.GetReductionSyntaxNode (index);

			if (node == null)
			{
				return null;
			}

			if (node is Expression)
			{
				return (Expression)node;
			}

			if (node is Call)
			{
				return ((Call)node).ToExpression ();
			}

			if (node is Identifier)
			{
				return ((Identifier)node).ToExpression ();
			}

			// A multi-part identifier list such as "a.b.c" becomes one qualified identifier
			// expression. A single identifier takes the branch above instead.
			if (node is ListNode<Identifier>)
			{
				var identifierList = (ListNode<Identifier>)node;
				return new QualifiedIdentifierExpression (identifierList);
			}

			// Any other node kind reaching an expression position is rejected here, so a new
			// expression-like production needs a branch in this method.
			throw new NotImplementedException ("Unknown input");
		}

		/// <summary>
		/// Creates TypeDenoter from node at <paramref name="index"/> position
		/// only types of form 
		/// Type == Identifier | QualifiedIdentifier 
		/// are valid
		/// </summary>
		/// <param name="index">Index of node to convert to type denoter</param>
		/// <returns>Type denoter for the specified node</returns>
		private TypeDenoter CreateTypeDenoter (int index)
		{
			// A single identifier is wrapped in a one-element list so that every TypeDenoter holds
			// a list of identifiers, whether the type was written "T" or "a.b.T".
			var node = Parser.GetReductionSyntaxNode (index);
			if (node is Identifier)
			{
				var identifierList = new ListNode<Identifier> ();
				identifierList.Add ((Identifier)node);
				return new TypeDenoter (identifierList);
			}
			if (node is ListNode<Identifier>)
			{
				var identifierList = (ListNode<Identifier>)node;
				return new TypeDenoter (identifierList);
			}

			// A null node also lands here, so a type position can never be empty.
			throw new NotImplementedException ("Type not supported");
		}

		/// <summary>
		/// Creates Funtion-Argument from node at <paramref name="index"/> position
		/// Funtion-Argument can have form 
		/// Argument == Expression | NameArgument 
		/// </summary>
		/// <param name="index">Index of node to convert to argument</param>
		/// <returns>Argument for the specified node</returns>
		private Argument CreateArgument (int index)
		{
			// Bare identifiers and calls are not Expression instances, so they go through
			// CreateExpression to be converted. If that returns null, reading expression.Bounds
			// throws.
			Object node = Parser.GetReductionSyntaxNode (index);
			Expression expression;
			if (!(node is Expression))
			{
				expression = CreateExpression (index);
			}
			else
			{
				expression = (Expression)node;
			}
			return new Argument (expression, expression.Bounds);
		}

		/// <summary>
		/// Wrapper method to create a new list or to add an element to an existant list
		/// </summary>
		/// <typeparam name="TElement">List element type</typeparam>
		/// <param name="listOrElement">Old list of added element</param>
		/// <param name="element">Element to add to list, if listOrElement is a list</param>
		/// <returns>Created or updated list</returns>
		private static ListNode<TElement> CreateOrUpdateList<TElement> (Node listOrElement, Node element) where TElement : Node
		{
			// The list is built left to right as the parser reduces, so element order matches
			// source order. A lone element of the element type is wrapped in a fresh list first,
			// so "a, b" yields a two-item list and not a nested one. A null element is skipped,
			// which lets a caller pass null just to normalize a lone node into a list.
			ListNode<TElement> list;
			// A null left side means the list production reduced from its empty alternative. The
			// result is then an empty list, or a one-item list when an element is given.
			if (listOrElement == null)
			{
				list = new ListNode<TElement> ();
				if (element != null)
				{
					list.Add ((TElement)element);
				}
			}
			else
			{
				if (listOrElement is TElement)
				{
					list = new ListNode<TElement> ();
					list.Add ((TElement)listOrElement);
				}
				else
				{
					// Anything that is neither null nor a TElement must already be a ListNode of
					// TElement. Any other node type makes this cast throw InvalidCastException.
					list = (ListNode<TElement>)listOrElement;
				}
				if (element != null)
				{
					list.Add ((TElement)element);
				}
			}
			return list;
		}
		#endregion
	}
}
