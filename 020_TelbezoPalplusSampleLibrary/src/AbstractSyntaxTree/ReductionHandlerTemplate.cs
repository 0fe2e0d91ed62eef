/*
 * Turns each reduction reported by a GoldParser engine into an abstract-syntax-tree Node by
 * mapping the current reduction rule's index to one of 156 abstract handler methods.
 * ReductionHandlerTemplate keeps the Parser it was built with. CreateObject reads
 * Parser.ReductionRule.Index, casts it to the Rule enum, calls the handler with the matching name
 * and returns that handler's Node unchanged. Subclasses supply every handler and decide what Node
 * each rule yields, while this base class only routes. The Symbol and Rule enums carry the
 * grammar's numbering, and an index that matches no Rule member yields null.
 */
using System;
using GoldParser;

namespace Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree
{
  /// <summary>
  /// Because the class is abstract, only a concrete subclass that overrides all 156 handlers can be
  /// constructed. CreateObject is the single public entry point. It is non-virtual, so the dispatch
  /// table itself cannot be overridden, only the handlers it calls.
  /// </summary>
  internal abstract class ReductionHandlerTemplate
  {
    /// <summary>
    /// Numbers the grammar's symbols from 0 to 150 with no gaps. Entries up to Xor (79) name
    /// punctuation, keywords, literal kinds and unit-symbol kinds. From Additiveexpression (80) on,
    /// the names match constructs that also appear in Rule member names. Module2 and Program2 carry
    /// a suffix because Module (55) and Program (65) already name keyword entries, and enum member
    /// names must be unique.
    /// </summary>
    protected enum Symbol
    {
      /// <summary>
      /// The first six values are the end-of-input, error, whitespace and comment symbols. None of
      /// these names appears in any Rule member.
      /// </summary>
      Eof = 0,
      Error = 1,
      Whitespace = 2,
      Commentend = 3,
      Commentline = 4,
      Commentstart = 5,
      Minus = 6,
      Lparan = 7,
      Rparan = 8,
      Times = 9,
      Comma = 10,
      Dot = 11,
      Dotdot = 12,
      Div = 13,
      Colon = 14,
      Semi = 15,
      Lbracket = 16,
      Rbracket = 17,
      Lbrace = 18,
      Rbrace = 19,
      Plus = 20,
      Lt = 21,
      Lteq = 22,
      Ltgt = 23,
      Eq = 24,
      Eqeq = 25,
      Gt = 26,
      Gteq = 27,
      All = 28,
      And = 29,
      Angleunitsymbol = 30,
      Angularspeedunitsymbol = 31,
      Areaunitsymbol = 32,
      Begin = 33,
      Booleanliteral = 34,
      Const = 35,
      Currentunitsymbol = 36,
      Deltatemperatureunitsymbol = 37,
      Do = 38,
      Else = 39,
      End = 40,
      Enumerationliteral = 41,
      Exception = 42,
      Floatliteral = 43,
      Flowunitsymbol = 44,
      For = 45,
      Forceunitsymbol = 46,
      Frequencyunitsymbol = 47,
      Identifier = 48,
      If = 49,
      Integerliteral = 50,
      Is = 51,
      Lengthunitsymbol = 52,
      Massunitsymbol = 53,
      Mod = 54,
      Module = 55,
      None = 56,
      Not = 57,
      On = 58,
      Or = 59,
      Pal = 60,
      Percentageunitsymbol = 61,
      Powerunitsymbol = 62,
      Pressureunitsymbol = 63,
      Procedure = 64,
      Program = 65,
      Raise = 66,
      Return = 67,
      Speedunitsymbol = 68,
      Step = 69,
      Stringliteral = 70,
      Temperatureunitsymbol = 71,
      Then = 72,
      Timeunitsymbol = 73,
      To = 74,
      Torqueunitsymbol = 75,
      Var = 76,
      Volumeunitsymbol = 77,
      With = 78,
      Xor = 79,
      /// <summary>
      /// Values from here to the end of the enum are the construct entries. Their order is
      /// alphabetical, so it does not follow the order in which the Rule enum lists the same
      /// constructs.
      /// </summary>
      Additiveexpression = 80,
      Andexpression = 81,
      Argument = 82,
      Argumentloneorlistopt = 83,
      Array = 84,
      Arrayelement = 85,
      Assignement = 86,
      Blockstatement = 87,
      Call = 88,
      Callstatement = 89,
      Commonexceptionhandler = 90,
      Constantdeclaration = 91,
      Constantdeclarationlistopt = 92,
      Constantdeclarationsectionopt = 93,
      Declarationsection = 94,
      Emptystatement = 95,
      Equalityexpression = 96,
      Exceptionhandler = 97,
      Exceptionhandlerloneorlist = 98,
      Exceptionloneorlist = 99,
      Exceptionmessageopt = 100,
      Exclusiveorexpression = 101,
      Expression = 102,
      Formalparameter = 103,
      Formalparameterlistopt = 104,
      Formalparametersection = 105,
      Forstatement = 106,
      Functioncall = 107,
      Identifierlist = 108,
      Ifstatement = 109,
      Inclusiveorexpression = 110,
      Initializerexpressionopt = 111,
      Module2 = 112,
      Multiplicativeexpression = 113,
      Namedargument = 114,
      Numericliteral = 115,
      Objectliteral = 116,
      Positionalargument = 117,
      Primary = 118,
      Primaryexpression = 119,
      Proceduredeclaration = 120,
      Proceduredeclarationloneorlist = 121,
      Proceduredeclarationsectionopt = 122,
      Procedureheading = 123,
      Program2 = 124,
      Programheading = 125,
      Qualifiedidentifier = 126,
      Quantityliteral = 127,
      Raisestatement = 128,
      Range = 129,
      Relationalexpression = 130,
      Returnstatement = 131,
      Returntypeopt = 132,
      Script = 133,
      Semicolonopt = 134,
      Set = 135,
      Setelement = 136,
      Setelementloneorlist = 137,
      Setelementnameopt = 138,
      Simpleliteral = 139,
      Statement = 140,
      Statementbody = 141,
      Statementlistopt = 142,
      Subsetopt = 143,
      Type = 144,
      Unaryexpression = 145,
      Unitsymbol = 146,
      Variable = 147,
      Variabledeclarationgroup = 148,
      Variabledeclarationlistopt = 149,
      Variabledeclarationsectionopt = 150,
    }

    /// <summary>
    /// Each value is meant to equal a rule index as reported by Parser.ReductionRule.Index, and
    /// CreateObject depends on that by casting the index straight to Rule. The values run from 0 to
    /// 155 without gaps. Inserting, removing or reordering a member would therefore send every
    /// later index to the wrong handler unless the parser's grammar numbering changes the same way.
    /// Where several rules share one construct name, a numeric suffix keeps the members apart.
    /// </summary>
    protected enum Rule
    {
      /// <summary>
      /// SemicolonoptSemi and Semicolonopt are two separate values, 0 and 1. Each reaches its own
      /// handler, so a subclass can tell the two rules apart without looking at the parser.
      /// </summary>
      SemicolonoptSemi = 0,
      Semicolonopt = 1,
      CallIdentifierLparanRparan = 2,
      Argumentloneorlistopt = 3,
      ArgumentloneorlistoptComma = 4,
      Argumentloneorlistopt2 = 5,
      Argument = 6,
      Argument2 = 7,
      NamedargumentIdentifierEq = 8,
      Positionalargument = 9,
      /// <summary>
      /// Script and Script2 are two distinct rules, 10 and 11. Only the number distinguishes them,
      /// so the handler chosen depends solely on the index the parser reports.
      /// </summary>
      Script = 10,
      Script2 = 11,
      ModuleModuleIdentifierEnd = 12,
      Program = 13,
      ProgramheadingProgramIdentifierLparanRparan = 14,
      Declarationsection = 15,
      ConstantdeclarationsectionoptConst = 16,
      Constantdeclarationsectionopt = 17,
      Constantdeclarationlistopt = 18,
      Constantdeclarationlistopt2 = 19,
      ConstantdeclarationIdentifierColonEq = 20,
      VariabledeclarationsectionoptVar = 21,
      Variabledeclarationsectionopt = 22,
      Variabledeclarationlistopt = 23,
      Variabledeclarationlistopt2 = 24,
      VariabledeclarationgroupColon = 25,
      IdentifierlistIdentifier = 26,
      IdentifierlistCommaIdentifier = 27,
      Proceduredeclarationsectionopt = 28,
      Proceduredeclarationsectionopt2 = 29,
      Proceduredeclarationloneorlist = 30,
      Proceduredeclarationloneorlist2 = 31,
      Proceduredeclaration = 32,
      ProcedureheadingProcedureIdentifier = 33,
      FormalparametersectionLparanRparan = 34,
      Formalparameterlistopt = 35,
      FormalparameterlistoptComma = 36,
      Formalparameterlistopt2 = 37,
      FormalparameterIdentifierColon = 38,
      Subsetopt = 39,
      Subsetopt2 = 40,
      Subsetopt3 = 41,
      RangeLbracketDotdotRbracket = 42,
      SetLbraceRbrace = 43,
      Setelementloneorlist = 44,
      SetelementloneorlistComma = 45,
      Setelement = 46,
      SetelementAll = 47,
      SetelementnameoptEq = 48,
      Setelementnameopt = 49,
      InitializerexpressionoptEq = 50,
      Initializerexpressionopt = 51,
      ReturntypeoptColon = 52,
      Returntypeopt = 53,
      StatementbodyBeginEnd = 54,
      Statementlistopt = 55,
      Statementlistopt2 = 56,
      /// <summary>
      /// Statement through Statement8 are the eight consecutive values 57 to 64, each with its own
      /// handler. For example, index 60 is Statement4.
      /// </summary>
      Statement = 57,
      Statement2 = 58,
      Statement3 = 59,
      Statement4 = 60,
      Statement5 = 61,
      Statement6 = 62,
      Statement7 = 63,
      Statement8 = 64,
      Callstatement = 65,
      /// <summary>
      /// The two For entries are separate rules, 66 and 67. Which one the parser reduces decides
      /// which handler runs, so no handler needs to re-check the rule itself.
      /// </summary>
      ForstatementForToDoEnd = 66,
      ForstatementForToStepDoEnd = 67,
      IfstatementIfThenEnd = 68,
      IfstatementIfThenElseEnd = 69,
      AssignementEq = 70,
      VariableIdentifier = 71,
      ReturnstatementReturn = 72,
      /// <summary>
      /// BlockstatementDoEnd through BlockstatementDoEnd4 are four rules, 73 to 76, that share one
      /// name stem and differ only by suffix.
      /// </summary>
      BlockstatementDoEnd = 73,
      BlockstatementDoEnd2 = 74,
      BlockstatementDoEnd3 = 75,
      BlockstatementDoEnd4 = 76,
      Exceptionhandlerloneorlist = 77,
      Exceptionhandlerloneorlist2 = 78,
      ExceptionhandlerOnDo = 79,
      ExceptionloneorlistIdentifier = 80,
      ExceptionloneorlistCommaIdentifier = 81,
      CommonexceptionhandlerOnExceptionDo = 82,
      RaisestatementRaiseIdentifier = 83,
      ExceptionmessageoptWithStringliteral = 84,
      Exceptionmessageopt = 85,
      EmptystatementSemi = 86,
      /// <summary>
      /// The expression members run from Expression (87) through Primary6 (121). For each level
      /// from Inclusiveorexpression to Unaryexpression, the members that name an operator come
      /// first and the bare member of the same construct follows, e.g. AdditiveexpressionPlus 103,
      /// AdditiveexpressionMinus 104, Additiveexpression 105.
      /// </summary>
      Expression = 87,
      InclusiveorexpressionOr = 88,
      Inclusiveorexpression = 89,
      ExclusiveorexpressionXor = 90,
      Exclusiveorexpression = 91,
      AndexpressionAnd = 92,
      Andexpression = 93,
      EqualityexpressionEqeq = 94,
      EqualityexpressionLtgt = 95,
      Equalityexpression = 96,
      RelationalexpressionLt = 97,
      RelationalexpressionLteq = 98,
      RelationalexpressionGteq = 99,
      RelationalexpressionGt = 100,
      RelationalexpressionIs = 101,
      Relationalexpression = 102,
      AdditiveexpressionPlus = 103,
      AdditiveexpressionMinus = 104,
      Additiveexpression = 105,
      MultiplicativeexpressionTimes = 106,
      MultiplicativeexpressionDiv = 107,
      MultiplicativeexpressionMod = 108,
      Multiplicativeexpression = 109,
      UnaryexpressionPlus = 110,
      UnaryexpressionMinus = 111,
      UnaryexpressionNot = 112,
      Unaryexpression = 113,
      Primaryexpression = 114,
      PrimaryexpressionLparanRparan = 115,
      Primary = 116,
      Primary2 = 117,
      Primary3 = 118,
      Primary4 = 119,
      Primary5 = 120,
      Primary6 = 121,
      Quantityliteral = 122,
      /// <summary>
      /// ObjectliteralPalDot (123) and ObjectliteralNone (124) are the two object-literal rules,
      /// each routed to its own handler.
      /// </summary>
      ObjectliteralPalDot = 123,
      ObjectliteralNone = 124,
      QualifiedidentifierIdentifier = 125,
      QualifiedidentifierDotIdentifier = 126,
      ArrayelementLbracketRbracket = 127,
      ArrayIdentifier = 128,
      Array = 129,
      Functioncall = 130,
      Simpleliteral = 131,
      SimpleliteralBooleanliteral = 132,
      SimpleliteralStringliteral = 133,
      SimpleliteralEnumerationliteral = 134,
      NumericliteralIntegerliteral = 135,
      NumericliteralFloatliteral = 136,
      /// <summary>
      /// These 18 unit-symbol members, 137 to 154, each name one of the unit-symbol Symbol values.
      /// They are in a different order from Symbol, so no fixed offset converts between the two
      /// enums. For example, UnitsymbolTimeunitsymbol is 137 while Timeunitsymbol is 73, and
      /// UnitsymbolLengthunitsymbol is 138 while Lengthunitsymbol is 52.
      /// </summary>
      UnitsymbolTimeunitsymbol = 137,
      UnitsymbolLengthunitsymbol = 138,
      UnitsymbolSpeedunitsymbol = 139,
      UnitsymbolVolumeunitsymbol = 140,
      UnitsymbolFlowunitsymbol = 141,
      UnitsymbolMassunitsymbol = 142,
      UnitsymbolTemperatureunitsymbol = 143,
      UnitsymbolDeltatemperatureunitsymbol = 144,
      UnitsymbolFrequencyunitsymbol = 145,
      UnitsymbolAngleunitsymbol = 146,
      UnitsymbolAngularspeedunitsymbol = 147,
      UnitsymbolAreaunitsymbol = 148,
      UnitsymbolForceunitsymbol = 149,
      UnitsymbolTorqueunitsymbol = 150,
      UnitsymbolPowerunitsymbol = 151,
      UnitsymbolPressureunitsymbol = 152,
      UnitsymbolCurrentunitsymbol = 153,
      UnitsymbolPercentageunitsymbol = 154,
      /// <summary>
      /// Type is the highest value, 155, so CreateObject's default branch takes every index above
      /// it.
      /// </summary>
      Type = 155,
    }

    /// <summary>
    /// The parser whose current reduction CreateObject inspects; only its ReductionRule index is
    /// read in this class. Because the property is protected, subclass handlers reach the same
    /// instance through it. The protected setter lets a subclass replace the instance, and
    /// CreateObject reads whichever one is set at the moment it is called.
    /// </summary>
    protected Parser Parser { get; set; }

    /// <summary>
    /// Protected, so only subclasses create instances and must pass the parser up through their own
    /// constructor. The argument is stored without a check. A null parser is accepted here and
    /// fails with a NullReferenceException only when CreateObject first reads Parser.ReductionRule.
    /// </summary>
    protected ReductionHandlerTemplate(Parser parser)
    {
      Parser = parser;
    }


    /// <summary>
    /// Builds the Node for the reduction the parser currently reports. It takes the rule's numeric
    /// index, casts it to Rule, and dispatches to the one handler whose name matches the member. It
    /// returns that handler's Node as is, including null if the handler returns null. For example,
    /// index 70 becomes Rule.AssignementEq and runs HandleAssignementEq, and index 122 becomes
    /// Rule.Quantityliteral and runs HandleQuantityliteral. Calling it twice for the same reduction
    /// runs the handler twice.
    /// </summary>
    public Node CreateObject()
    {
      // A cast from an integer to an enum does not validate the value. An index with no named Rule
      // member still produces a Rule value here instead of throwing, and the switch below sends it
      // to the default branch.
      var rule = (Rule)Parser.ReductionRule.Index;

      // Every one of the 156 Rule members has its own case, and each case calls exactly one
      // handler. A Rule member added without a matching case here would fall through to the
      // default branch and return null with no error.
      switch (rule)
      {
        // Cases follow the same order as the Rule values, which makes each case easy to check
        // against its number: this first case is value 0 and the last named case is 155.
        case Rule.SemicolonoptSemi:
          return HandleSemicolonoptSemi();
        case Rule.Semicolonopt:
          return HandleSemicolonopt();
        case Rule.CallIdentifierLparanRparan:
          return HandleCallIdentifierLparanRparan();
        case Rule.Argumentloneorlistopt:
          return HandleArgumentloneorlistopt();
        case Rule.ArgumentloneorlistoptComma:
          return HandleArgumentloneorlistoptComma();
        case Rule.Argumentloneorlistopt2:
          return HandleArgumentloneorlistopt2();
        case Rule.Argument:
          return HandleArgument();
        case Rule.Argument2:
          return HandleArgument2();
        case Rule.NamedargumentIdentifierEq:
          return HandleNamedargumentIdentifierEq();
        case Rule.Positionalargument:
          return HandlePositionalargument();
        // Each suffix-numbered member gets its own case, so a subclass can tell which alternative
        // of a construct was reduced purely from which handler is invoked.
        case Rule.Script:
          return HandleScript();
        case Rule.Script2:
          return HandleScript2();
        case Rule.ModuleModuleIdentifierEnd:
          return HandleModuleModuleIdentifierEnd();
        case Rule.Program:
          return HandleProgram();
        case Rule.ProgramheadingProgramIdentifierLparanRparan:
          return HandleProgramheadingProgramIdentifierLparanRparan();
        case Rule.Declarationsection:
          return HandleDeclarationsection();
        case Rule.ConstantdeclarationsectionoptConst:
          return HandleConstantdeclarationsectionoptConst();
        case Rule.Constantdeclarationsectionopt:
          return HandleConstantdeclarationsectionopt();
        case Rule.Constantdeclarationlistopt:
          return HandleConstantdeclarationlistopt();
        case Rule.Constantdeclarationlistopt2:
          return HandleConstantdeclarationlistopt2();
        case Rule.ConstantdeclarationIdentifierColonEq:
          return HandleConstantdeclarationIdentifierColonEq();
        case Rule.VariabledeclarationsectionoptVar:
          return HandleVariabledeclarationsectionoptVar();
        case Rule.Variabledeclarationsectionopt:
          return HandleVariabledeclarationsectionopt();
        case Rule.Variabledeclarationlistopt:
          return HandleVariabledeclarationlistopt();
        case Rule.Variabledeclarationlistopt2:
          return HandleVariabledeclarationlistopt2();
        case Rule.VariabledeclarationgroupColon:
          return HandleVariabledeclarationgroupColon();
        case Rule.IdentifierlistIdentifier:
          return HandleIdentifierlistIdentifier();
        case Rule.IdentifierlistCommaIdentifier:
          return HandleIdentifierlistCommaIdentifier();
        case Rule.Proceduredeclarationsectionopt:
          return HandleProceduredeclarationsectionopt();
        case Rule.Proceduredeclarationsectionopt2:
          return HandleProceduredeclarationsectionopt2();
        case Rule.Proceduredeclarationloneorlist:
          return HandleProceduredeclarationloneorlist();
        case Rule.Proceduredeclarationloneorlist2:
          return HandleProceduredeclarationloneorlist2();
        case Rule.Proceduredeclaration:
          return HandleProceduredeclaration();
        case Rule.ProcedureheadingProcedureIdentifier:
          return HandleProcedureheadingProcedureIdentifier();
        case Rule.FormalparametersectionLparanRparan:
          return HandleFormalparametersectionLparanRparan();
        case Rule.Formalparameterlistopt:
          return HandleFormalparameterlistopt();
        case Rule.FormalparameterlistoptComma:
          return HandleFormalparameterlistoptComma();
        case Rule.Formalparameterlistopt2:
          return HandleFormalparameterlistopt2();
        case Rule.FormalparameterIdentifierColon:
          return HandleFormalparameterIdentifierColon();
        case Rule.Subsetopt:
          return HandleSubsetopt();
        case Rule.Subsetopt2:
          return HandleSubsetopt2();
        case Rule.Subsetopt3:
          return HandleSubsetopt3();
        case Rule.RangeLbracketDotdotRbracket:
          return HandleRangeLbracketDotdotRbracket();
        case Rule.SetLbraceRbrace:
          return HandleSetLbraceRbrace();
        case Rule.Setelementloneorlist:
          return HandleSetelementloneorlist();
        case Rule.SetelementloneorlistComma:
          return HandleSetelementloneorlistComma();
        case Rule.Setelement:
          return HandleSetelement();
        case Rule.SetelementAll:
          return HandleSetelementAll();
        case Rule.SetelementnameoptEq:
          return HandleSetelementnameoptEq();
        case Rule.Setelementnameopt:
          return HandleSetelementnameopt();
        case Rule.InitializerexpressionoptEq:
          return HandleInitializerexpressionoptEq();
        case Rule.Initializerexpressionopt:
          return HandleInitializerexpressionopt();
        case Rule.ReturntypeoptColon:
          return HandleReturntypeoptColon();
        case Rule.Returntypeopt:
          return HandleReturntypeopt();
        case Rule.StatementbodyBeginEnd:
          return HandleStatementbodyBeginEnd();
        case Rule.Statementlistopt:
          return HandleStatementlistopt();
        case Rule.Statementlistopt2:
          return HandleStatementlistopt2();
        // The eight statement cases map values 57 to 64 onto HandleStatement through
        // HandleStatement8 in order.
        case Rule.Statement:
          return HandleStatement();
        case Rule.Statement2:
          return HandleStatement2();
        case Rule.Statement3:
          return HandleStatement3();
        case Rule.Statement4:
          return HandleStatement4();
        case Rule.Statement5:
          return HandleStatement5();
        case Rule.Statement6:
          return HandleStatement6();
        case Rule.Statement7:
          return HandleStatement7();
        case Rule.Statement8:
          return HandleStatement8();
        case Rule.Callstatement:
          return HandleCallstatement();
        case Rule.ForstatementForToDoEnd:
          return HandleForstatementForToDoEnd();
        case Rule.ForstatementForToStepDoEnd:
          return HandleForstatementForToStepDoEnd();
        case Rule.IfstatementIfThenEnd:
          return HandleIfstatementIfThenEnd();
        case Rule.IfstatementIfThenElseEnd:
          return HandleIfstatementIfThenElseEnd();
        case Rule.AssignementEq:
          return HandleAssignementEq();
        case Rule.VariableIdentifier:
          return HandleVariableIdentifier();
        case Rule.ReturnstatementReturn:
          return HandleReturnstatementReturn();
        case Rule.BlockstatementDoEnd:
          return HandleBlockstatementDoEnd();
        case Rule.BlockstatementDoEnd2:
          return HandleBlockstatementDoEnd2();
        case Rule.BlockstatementDoEnd3:
          return HandleBlockstatementDoEnd3();
        case Rule.BlockstatementDoEnd4:
          return HandleBlockstatementDoEnd4();
        case Rule.Exceptionhandlerloneorlist:
          return HandleExceptionhandlerloneorlist();
        case Rule.Exceptionhandlerloneorlist2:
          return HandleExceptionhandlerloneorlist2();
        case Rule.ExceptionhandlerOnDo:
          return HandleExceptionhandlerOnDo();
        case Rule.ExceptionloneorlistIdentifier:
          return HandleExceptionloneorlistIdentifier();
        case Rule.ExceptionloneorlistCommaIdentifier:
          return HandleExceptionloneorlistCommaIdentifier();
        case Rule.CommonexceptionhandlerOnExceptionDo:
          return HandleCommonexceptionhandlerOnExceptionDo();
        case Rule.RaisestatementRaiseIdentifier:
          return HandleRaisestatementRaiseIdentifier();
        case Rule.ExceptionmessageoptWithStringliteral:
          return HandleExceptionmessageoptWithStringliteral();
        case Rule.Exceptionmessageopt:
          return HandleExceptionmessageopt();
        case Rule.EmptystatementSemi:
          return HandleEmptystatementSemi();
        // The expression cases keep the same member-to-handler pairing as everywhere else. For
        // example, index 104 reaches HandleAdditiveexpressionMinus and index 105 reaches
        // HandleAdditiveexpression.
        case Rule.Expression:
          return HandleExpression();
        case Rule.InclusiveorexpressionOr:
          return HandleInclusiveorexpressionOr();
        case Rule.Inclusiveorexpression:
          return HandleInclusiveorexpression();
        case Rule.ExclusiveorexpressionXor:
          return HandleExclusiveorexpressionXor();
        case Rule.Exclusiveorexpression:
          return HandleExclusiveorexpression();
        case Rule.AndexpressionAnd:
          return HandleAndexpressionAnd();
        case Rule.Andexpression:
          return HandleAndexpression();
        case Rule.EqualityexpressionEqeq:
          return HandleEqualityexpressionEqeq();
        case Rule.EqualityexpressionLtgt:
          return HandleEqualityexpressionLtgt();
        case Rule.Equalityexpression:
          return HandleEqualityexpression();
        case Rule.RelationalexpressionLt:
          return HandleRelationalexpressionLt();
        case Rule.RelationalexpressionLteq:
          return HandleRelationalexpressionLteq();
        case Rule.RelationalexpressionGteq:
          return HandleRelationalexpressionGteq();
        case Rule.RelationalexpressionGt:
          return HandleRelationalexpressionGt();
        case Rule.RelationalexpressionIs:
          return HandleRelationalexpressionIs();
        case Rule.Relationalexpression:
          return HandleRelationalexpression();
        case Rule.AdditiveexpressionPlus:
          return HandleAdditiveexpressionPlus();
        case Rule.AdditiveexpressionMinus:
          return HandleAdditiveexpressionMinus();
        case Rule.Additiveexpression:
          return HandleAdditiveexpression();
        case Rule.MultiplicativeexpressionTimes:
          return HandleMultiplicativeexpressionTimes();
        case Rule.MultiplicativeexpressionDiv:
          return HandleMultiplicativeexpressionDiv();
        case Rule.MultiplicativeexpressionMod:
          return HandleMultiplicativeexpressionMod();
        case Rule.Multiplicativeexpression:
          return HandleMultiplicativeexpression();
        case Rule.UnaryexpressionPlus:
          return HandleUnaryexpressionPlus();
        case Rule.UnaryexpressionMinus:
          return HandleUnaryexpressionMinus();
        case Rule.UnaryexpressionNot:
          return HandleUnaryexpressionNot();
        case Rule.Unaryexpression:
          return HandleUnaryexpression();
        case Rule.Primaryexpression:
          return HandlePrimaryexpression();
        case Rule.PrimaryexpressionLparanRparan:
          return HandlePrimaryexpressionLparanRparan();
        case Rule.Primary:
          return HandlePrimary();
        case Rule.Primary2:
          return HandlePrimary2();
        case Rule.Primary3:
          return HandlePrimary3();
        case Rule.Primary4:
          return HandlePrimary4();
        case Rule.Primary5:
          return HandlePrimary5();
        case Rule.Primary6:
          return HandlePrimary6();
        case Rule.Quantityliteral:
          return HandleQuantityliteral();
        case Rule.ObjectliteralPalDot:
          return HandleObjectliteralPalDot();
        case Rule.ObjectliteralNone:
          return HandleObjectliteralNone();
        case Rule.QualifiedidentifierIdentifier:
          return HandleQualifiedidentifierIdentifier();
        case Rule.QualifiedidentifierDotIdentifier:
          return HandleQualifiedidentifierDotIdentifier();
        case Rule.ArrayelementLbracketRbracket:
          return HandleArrayelementLbracketRbracket();
        case Rule.ArrayIdentifier:
          return HandleArrayIdentifier();
        case Rule.Array:
          return HandleArray();
        case Rule.Functioncall:
          return HandleFunctioncall();
        case Rule.Simpleliteral:
          return HandleSimpleliteral();
        case Rule.SimpleliteralBooleanliteral:
          return HandleSimpleliteralBooleanliteral();
        case Rule.SimpleliteralStringliteral:
          return HandleSimpleliteralStringliteral();
        case Rule.SimpleliteralEnumerationliteral:
          return HandleSimpleliteralEnumerationliteral();
        case Rule.NumericliteralIntegerliteral:
          return HandleNumericliteralIntegerliteral();
        case Rule.NumericliteralFloatliteral:
          return HandleNumericliteralFloatliteral();
        // The 18 unit-symbol cases cover values 137 to 154, one handler per unit-symbol rule.
        case Rule.UnitsymbolTimeunitsymbol:
          return HandleUnitsymbolTimeunitsymbol();
        case Rule.UnitsymbolLengthunitsymbol:
          return HandleUnitsymbolLengthunitsymbol();
        case Rule.UnitsymbolSpeedunitsymbol:
          return HandleUnitsymbolSpeedunitsymbol();
        case Rule.UnitsymbolVolumeunitsymbol:
          return HandleUnitsymbolVolumeunitsymbol();
        case Rule.UnitsymbolFlowunitsymbol:
          return HandleUnitsymbolFlowunitsymbol();
        case Rule.UnitsymbolMassunitsymbol:
          return HandleUnitsymbolMassunitsymbol();
        case Rule.UnitsymbolTemperatureunitsymbol:
          return HandleUnitsymbolTemperatureunitsymbol();
        case Rule.UnitsymbolDeltatemperatureunitsymbol:
          return HandleUnitsymbolDeltatemperatureunitsymbol();
        case Rule.UnitsymbolFrequencyunitsymbol:
          return HandleUnitsymbolFrequencyunitsymbol();
        case Rule.UnitsymbolAngleunitsymbol:
          return HandleUnitsymbolAngleunitsymbol();
        case Rule.UnitsymbolAngularspeedunitsymbol:
          return HandleUnitsymbolAngularspeedunitsymbol();
        case Rule.UnitsymbolAreaunitsymbol:
          return HandleUnitsymbolAreaunitsymbol();
        case Rule.UnitsymbolForceunitsymbol:
          return HandleUnitsymbolForceunitsymbol();
        case Rule.UnitsymbolTorqueunitsymbol:
          return HandleUnitsymbolTorqueunitsymbol();
        case Rule.UnitsymbolPowerunitsymbol:
          return HandleUnitsymbolPowerunitsymbol();
        case Rule.UnitsymbolPressureunitsymbol:
          return HandleUnitsymbolPressureunitsymbol();
        case Rule.UnitsymbolCurrentunitsymbol:
          return HandleUnitsymbolCurrentunitsymbol();
        case Rule.UnitsymbolPercentageunitsymbol:
          return HandleUnitsymbolPercentageunitsymbol();
        case Rule.Type:
          return HandleType();
        // Reached for any index outside 0 to 155, such as 156 or -1. It returns null rather than
        // throwing, so the caller gets no node for that reduction and no indication of why.
        default:
          return null;
      }
    }
    /// <summary>
    /// Every handler takes no arguments and returns the Node for its rule, so any data about the
    /// reduction has to be read through the Parser property. All are abstract, which means a
    /// concrete subclass must implement all 156, even for rules it handles trivially. Each is
    /// reached from exactly one case in CreateObject.
    /// </summary>
    protected abstract Node HandleSemicolonoptSemi();
    protected abstract Node HandleSemicolonopt();
    protected abstract Node HandleCallIdentifierLparanRparan();
    protected abstract Node HandleArgumentloneorlistopt();
    protected abstract Node HandleArgumentloneorlistoptComma();
    protected abstract Node HandleArgumentloneorlistopt2();
    protected abstract Node HandleArgument();
    protected abstract Node HandleArgument2();
    protected abstract Node HandleNamedargumentIdentifierEq();
    protected abstract Node HandlePositionalargument();
    /// <summary>
    /// HandleScript and HandleScript2 answer Rule values 10 and 11 respectively.
    /// </summary>
    protected abstract Node HandleScript();
    protected abstract Node HandleScript2();
    protected abstract Node HandleModuleModuleIdentifierEnd();
    protected abstract Node HandleProgram();
    protected abstract Node HandleProgramheadingProgramIdentifierLparanRparan();
    protected abstract Node HandleDeclarationsection();
    protected abstract Node HandleConstantdeclarationsectionoptConst();
    protected abstract Node HandleConstantdeclarationsectionopt();
    protected abstract Node HandleConstantdeclarationlistopt();
    protected abstract Node HandleConstantdeclarationlistopt2();
    protected abstract Node HandleConstantdeclarationIdentifierColonEq();
    protected abstract Node HandleVariabledeclarationsectionoptVar();
    protected abstract Node HandleVariabledeclarationsectionopt();
    protected abstract Node HandleVariabledeclarationlistopt();
    protected abstract Node HandleVariabledeclarationlistopt2();
    protected abstract Node HandleVariabledeclarationgroupColon();
    protected abstract Node HandleIdentifierlistIdentifier();
    protected abstract Node HandleIdentifierlistCommaIdentifier();
    protected abstract Node HandleProceduredeclarationsectionopt();
    protected abstract Node HandleProceduredeclarationsectionopt2();
    protected abstract Node HandleProceduredeclarationloneorlist();
    protected abstract Node HandleProceduredeclarationloneorlist2();
    protected abstract Node HandleProceduredeclaration();
    protected abstract Node HandleProcedureheadingProcedureIdentifier();
    protected abstract Node HandleFormalparametersectionLparanRparan();
    protected abstract Node HandleFormalparameterlistopt();
    protected abstract Node HandleFormalparameterlistoptComma();
    protected abstract Node HandleFormalparameterlistopt2();
    protected abstract Node HandleFormalparameterIdentifierColon();
    protected abstract Node HandleSubsetopt();
    protected abstract Node HandleSubsetopt2();
    protected abstract Node HandleSubsetopt3();
    protected abstract Node HandleRangeLbracketDotdotRbracket();
    protected abstract Node HandleSetLbraceRbrace();
    protected abstract Node HandleSetelementloneorlist();
    protected abstract Node HandleSetelementloneorlistComma();
    protected abstract Node HandleSetelement();
    protected abstract Node HandleSetelementAll();
    protected abstract Node HandleSetelementnameoptEq();
    protected abstract Node HandleSetelementnameopt();
    protected abstract Node HandleInitializerexpressionoptEq();
    protected abstract Node HandleInitializerexpressionopt();
    protected abstract Node HandleReturntypeoptColon();
    protected abstract Node HandleReturntypeopt();
    protected abstract Node HandleStatementbodyBeginEnd();
    protected abstract Node HandleStatementlistopt();
    protected abstract Node HandleStatementlistopt2();
    /// <summary>
    /// HandleStatement through HandleStatement8 answer Rule values 57 to 64 in order.
    /// </summary>
    protected abstract Node HandleStatement();
    protected abstract Node HandleStatement2();
    protected abstract Node HandleStatement3();
    protected abstract Node HandleStatement4();
    protected abstract Node HandleStatement5();
    protected abstract Node HandleStatement6();
    protected abstract Node HandleStatement7();
    protected abstract Node HandleStatement8();
    protected abstract Node HandleCallstatement();
    /// <summary>
    /// These two handlers answer values 66 and 67, one for each For rule.
    /// </summary>
    protected abstract Node HandleForstatementForToDoEnd();
    protected abstract Node HandleForstatementForToStepDoEnd();
    protected abstract Node HandleIfstatementIfThenEnd();
    protected abstract Node HandleIfstatementIfThenElseEnd();
    protected abstract Node HandleAssignementEq();
    protected abstract Node HandleVariableIdentifier();
    protected abstract Node HandleReturnstatementReturn();
    /// <summary>
    /// These four handlers answer values 73 to 76 in suffix order.
    /// </summary>
    protected abstract Node HandleBlockstatementDoEnd();
    protected abstract Node HandleBlockstatementDoEnd2();
    protected abstract Node HandleBlockstatementDoEnd3();
    protected abstract Node HandleBlockstatementDoEnd4();
    protected abstract Node HandleExceptionhandlerloneorlist();
    protected abstract Node HandleExceptionhandlerloneorlist2();
    protected abstract Node HandleExceptionhandlerOnDo();
    protected abstract Node HandleExceptionloneorlistIdentifier();
    protected abstract Node HandleExceptionloneorlistCommaIdentifier();
    protected abstract Node HandleCommonexceptionhandlerOnExceptionDo();
    protected abstract Node HandleRaisestatementRaiseIdentifier();
    protected abstract Node HandleExceptionmessageoptWithStringliteral();
    protected abstract Node HandleExceptionmessageopt();
    protected abstract Node HandleEmptystatementSemi();
    /// <summary>
    /// The expression handlers run in the same order as their Rule members, from HandleExpression
    /// for 87 down to HandlePrimary6 for 121.
    /// </summary>
    protected abstract Node HandleExpression();
    protected abstract Node HandleInclusiveorexpressionOr();
    protected abstract Node HandleInclusiveorexpression();
    protected abstract Node HandleExclusiveorexpressionXor();
    protected abstract Node HandleExclusiveorexpression();
    protected abstract Node HandleAndexpressionAnd();
    protected abstract Node HandleAndexpression();
    protected abstract Node HandleEqualityexpressionEqeq();
    protected abstract Node HandleEqualityexpressionLtgt();
    protected abstract Node HandleEqualityexpression();
    protected abstract Node HandleRelationalexpressionLt();
    protected abstract Node HandleRelationalexpressionLteq();
    protected abstract Node HandleRelationalexpressionGteq();
    protected abstract Node HandleRelationalexpressionGt();
    protected abstract Node HandleRelationalexpressionIs();
    protected abstract Node HandleRelationalexpression();
    protected abstract Node HandleAdditiveexpressionPlus();
    protected abstract Node HandleAdditiveexpressionMinus();
    protected abstract Node HandleAdditiveexpression();
    protected abstract Node HandleMultiplicativeexpressionTimes();
    protected abstract Node HandleMultiplicativeexpressionDiv();
    protected abstract Node HandleMultiplicativeexpressionMod();
    protected abstract Node HandleMultiplicativeexpression();
    protected abstract Node HandleUnaryexpressionPlus();
    protected abstract Node HandleUnaryexpressionMinus();
    protected abstract Node HandleUnaryexpressionNot();
    protected abstract Node HandleUnaryexpression();
    protected abstract Node HandlePrimaryexpression();
    protected abstract Node HandlePrimaryexpressionLparanRparan();
    protected abstract Node HandlePrimary();
    protected abstract Node HandlePrimary2();
    protected abstract Node HandlePrimary3();
    protected abstract Node HandlePrimary4();
    protected abstract Node HandlePrimary5();
    protected abstract Node HandlePrimary6();
    protected abstract Node HandleQuantityliteral();
    protected abstract Node HandleObjectliteralPalDot();
    protected abstract Node HandleObjectliteralNone();
    protected abstract Node HandleQualifiedidentifierIdentifier();
    protected abstract Node HandleQualifiedidentifierDotIdentifier();
    protected abstract Node HandleArrayelementLbracketRbracket();
    protected abstract Node HandleArrayIdentifier();
    protected abstract Node HandleArray();
    protected abstract Node HandleFunctioncall();
    protected abstract Node HandleSimpleliteral();
    protected abstract Node HandleSimpleliteralBooleanliteral();
    protected abstract Node HandleSimpleliteralStringliteral();
    protected abstract Node HandleSimpleliteralEnumerationliteral();
    protected abstract Node HandleNumericliteralIntegerliteral();
    protected abstract Node HandleNumericliteralFloatliteral();
    /// <summary>
    /// The 18 unit-symbol handlers answer values 137 to 154, in the Rule order rather than the
    /// alphabetical Symbol order.
    /// </summary>
    protected abstract Node HandleUnitsymbolTimeunitsymbol();
    protected abstract Node HandleUnitsymbolLengthunitsymbol();
    protected abstract Node HandleUnitsymbolSpeedunitsymbol();
    protected abstract Node HandleUnitsymbolVolumeunitsymbol();
    protected abstract Node HandleUnitsymbolFlowunitsymbol();
    protected abstract Node HandleUnitsymbolMassunitsymbol();
    protected abstract Node HandleUnitsymbolTemperatureunitsymbol();
    protected abstract Node HandleUnitsymbolDeltatemperatureunitsymbol();
    protected abstract Node HandleUnitsymbolFrequencyunitsymbol();
    protected abstract Node HandleUnitsymbolAngleunitsymbol();
    protected abstract Node HandleUnitsymbolAngularspeedunitsymbol();
    protected abstract Node HandleUnitsymbolAreaunitsymbol();
    protected abstract Node HandleUnitsymbolForceunitsymbol();
    protected abstract Node HandleUnitsymbolTorqueunitsymbol();
    protected abstract Node HandleUnitsymbolPowerunitsymbol();
    protected abstract Node HandleUnitsymbolPressureunitsymbol();
    protected abstract Node HandleUnitsymbolCurrentunitsymbol();
    protected abstract Node HandleUnitsymbolPercentageunitsymbol();
    /// <summary>
    /// HandleType answers the last Rule value, 155. Any higher index never reaches a handler
    /// because CreateObject returns null for it.
    /// </summary>
    protected abstract Node HandleType();
  }
}
