/*
 * Checks a parsed script tree after parsing and annotates it for later stages. The visitor walks
 * the tree, resolves identifiers through the environment's identification table and gives each
 * node a data type name. It folds constant values, logs errors and warnings through the
 * environment's error logger, and builds parameter descriptions for variables and formal
 * parameters. The constructor seeds the table with type names. Module and program visits open a
 * scope, visit declarations before statements, check return statements and then derive the overlap
 * flag. The string "Error" serves as the data type of any node that already failed, so later
 * checks can skip it. The overlap built-ins Allocate, Release, SetBusy and WaitOverlap share one
 * counter object, so their order in the script decides which overlap errors are logged.
 */
namespace Telbezo.Palplus.SampleLibrary.ContextAnalysis {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Helper;
    using Telbezo.Palplus.SampleLibrary.Execution;
    using Telbezo.Palplus.SampleLibrary.Implementation;
    using Telbezo.Palplus.SampleLibrary.Visitors;

    using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

    /// <summary>
    ///     The context visitor implements the visitor member functions used in the syntax 
    ///     analysis in the first latter. This includes operations like 
    ///     <list type="bullet">
    ///         <item>resolving identifiers and add description to the identification table. </item>
    ///         <item>check for semantic errors. </item>
    ///         <item>conversion of literals in internal representation (e.g: int for integer, double for float, etc.)</item>
    ///         <item>add global variables</item>
    ///     </list>
    /// </summary>
    internal sealed class ContextVisitor : IVisitor {
        #region Fields

        /// <summary>
        ///     The culture info constant.
        /// </summary>
        public static readonly CultureInfo culture = CultureInfo.InvariantCulture;

        /// <summary>
        ///     The escaped space character "%20".
        /// </summary>
        public const string EscapedSpaceCharacter = "%20";

        /// <summary>
        ///     The machine data service.
        /// </summary>
        private readonly MachineDataServiceWrapper machineDataServiceWrapper;

        /// <summary>
        ///     For use if a method (e.g. for, if, assignment etc.), needs more than one value the optional (return argument) is used.
        /// </summary>
        private enum Return {
            Expression,
            DataType,
            Value,
            MethodParameter
        }

        /// <summary>
        /// Exception names a script may raise or catch. VisitRaiseStatement and
        /// VisitExceptionHandler compare identifiers against this array with an exact,
        /// case-sensitive string match, and log any other name as an unresolvable symbol.
        /// </summary>
        private readonly string[] catchableExceptions = new[]
                                                        {
                                                            "DivideByZeroException",
                                                            "OverflowException",
                                                            "PalInvalidOperationException",
                                                            "PalOperationFailedException",
                                                            "PalActivityRuntimeError",
                                                        };

        /// <summary>
        /// One overlap tracker serves every visit made by this instance. Allocate and Release raise
        /// and lower AllocationDepth, SetBusy and WaitOverlap count their calls, and Allocate
        /// records the names of the resources it uses. Nothing here resets it, so the counts build
        /// up over everything this visitor visits.
        /// </summary>
        private readonly OverlapContextInformation overlapInformation = new OverlapContextInformation();

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        ///     Creates Context Visitor
        /// </summary>
        /// <param name="parserEnvironment">
        ///     the environment the visitor should use
        /// </param>
        public ContextVisitor(ParserEnvironment parserEnvironment) {
            // The environment is stored before anything else because each entry below goes into
            // its identification table, and every later visit logs through its error logger.
            this.Environment = parserEnvironment;
            // Activity, capability and machine object lookups made during the visit all go through
            // this wrapper, which is built once around the environment's machine data service.
            this.machineDataServiceWrapper = new MachineDataServiceWrapper(parserEnvironment.MachineDataService);

            // The four basic type names are entered as TypeDeclaration entries, so an identifier
            // that names a type resolves to a type declaration. The result of TryEnter is ignored,
            // so a name the table already holds is left unchanged.
            this.Environment.IdentificationTable.TryEnter("Integer", new TypeDeclaration("Integer"));
            this.Environment.IdentificationTable.TryEnter("Float", new TypeDeclaration("Float"));
            this.Environment.IdentificationTable.TryEnter("Boolean", new TypeDeclaration("Boolean"));
            this.Environment.IdentificationTable.TryEnter("String", new TypeDeclaration("String"));

            // Each capability name also becomes a type name that scripts can write in
            // declarations. An entry whose name is already taken is skipped silently, in the same
            // way as the basic types.
            foreach (ICapabilityDescriptionData data in this.machineDataServiceWrapper.GetCapabilityDescriptions()) {
                this.Environment.IdentificationTable.TryEnter(data.Name, new TypeDeclaration(data.Name));
            }

            foreach (IMachineObjectDescriptionData data in this.machineDataServiceWrapper.GetMachineObjectDescriptions())
            {
                // Machine object description names are not entered as they stand. Each one is
                // first converted with GetScriptObjectTypeDenoter, and the script sees that
                // converted type name.
                string typeName = Type.GetScriptObjectTypeDenoter(data.Name);
                this.Environment.IdentificationTable.TryEnter(typeName, new TypeDeclaration(typeName));
            }

            // The wrapper is handed to Type only after the table is filled. Because it is a static
            // member, building another ContextVisitor replaces the wrapper that every user of Type
            // sees.
            Type.MachineDataServiceWrapper = this.machineDataServiceWrapper;
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        ///     Gets or sets the Script Parser environment in which this context visitor operates.
        /// </summary>
        private ParserEnvironment Environment { get; set; }

        /// <summary>
        /// Exposes the same tracker instance the visits update, so a caller that reads it after a
        /// visit sees the accumulated Allocate, Release, SetBusy and WaitOverlap counts.
        /// </summary>
        internal OverlapContextInformation OverlapInformation {
            get {
                return this.overlapInformation;
            }
        }

        #endregion Properties

        #region Public Methods and Operators

        /// <summary>
        ///     Context check for generic list node.
        /// </summary>
        /// <typeparam name="TElement">
        ///     Type of elements in the list
        /// </typeparam>
        /// <param name="list">
        ///     list to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitListNode<TElement>(ListNode<TElement> list, object argument)
            where TElement : Node {
            // Visits the elements in list order and passes no argument. Return values are
            // discarded, because the visits record their results on the nodes themselves.
            foreach (TElement element in list.List) {
                element.Visit(this);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a module.
        /// </summary>
        /// <param name="module">
        ///     module to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitModule(Module module, object argument)
        {
            // The module's procedure list is published on the environment before any procedure is
            // visited. This lets IsProcedure find a procedure by name even when it is declared
            // after the place that looks it up.
            this.Environment.ThermoProcedureList = module.ProcedureDeclarationList.List;
            // The module scope takes the module's name, so qualified names built by
            // GetQualifiedName inside it are prefixed with that scope name.
            this.Environment.IdentificationTable.OpenScope(module.Identifier.Token.String);

            // Each procedure is entered in the table and checked as it is reached, so the table
            // holds only the procedures visited so far at any point of the walk.
            module.ProcedureDeclarationList.Visit(this);

            // The error count belongs to the whole logger, so any error logged so far, including
            // one from earlier work, stops the module here before entry parameter descriptions are
            // built.
            if (this.Environment.CurrentErrorLogger.ErrorCount > 0) {
                return null;
            }

            // The last declared procedure is taken as the module's entry point, and its formal
            // parameters become the descriptions in ModuleEntryProcedure. A module with no
            // procedures skips this step.
            if (module.ProcedureDeclarationList.List.Count > 0)
            {
                ProcedureDeclaration proc = module.ProcedureDeclarationList.List.Last();

                // Each parameter's data type name selects the CLR value type of its description.
                // Integer and Set map to int, Float and quantity types to double, Boolean to bool,
                // String to string, and object types to MachineObjectReference.
                foreach (FormalParameterDeclaration fpd in proc.Heading.FormalParameterSection.FormalParameters.List)
                {
                    if (fpd.DataType == "Integer")
                    {
                        // The false argument makes the description use the bare parameter name as
                        // its key rather than a scope-prefixed name, because the entry procedure's
                        // scope is closed by now.
                        ScriptParameterDescription<int> pd = this.CreateFormalParameterDescription<int>(fpd, false);
                        this.Environment.ModuleEntryProcedure.Add(pd);
                    }
                    else if (fpd.DataType == "Float")
                    {
                        ScriptParameterDescription<double> pd = this.CreateFormalParameterDescription<double>(fpd, false);
                        this.Environment.ModuleEntryProcedure.Add(pd);
                    }
                    else if (fpd.DataType == "Boolean")
                    {
                        ScriptParameterDescription<bool> pd = this.CreateFormalParameterDescription<bool>(fpd, false);
                        this.Environment.ModuleEntryProcedure.Add(pd);
                    }
                    else if (fpd.DataType == "String")
                    {
                        ScriptParameterDescription<string> pd = this.CreateFormalParameterDescription<string>(fpd, false);
                        this.Environment.ModuleEntryProcedure.Add(pd);
                    }
                    else if (fpd.DataType == "Set")
                    {
                        // Set parameters are stored as int descriptions. Their options come from
                        // the set when CreateFormalParameterDescription builds the enumeration.
                        ScriptParameterDescription<int> pd = this.CreateFormalParameterDescription<int>(fpd, false);
                        this.Environment.ModuleEntryProcedure.Add(pd);
                    }
                    else if (fpd.DataType.IsQuantityType())
                    {
                        // Quantity parameters are held as double values.
                        // CreateFormalParameterDescription gives them the SI unit of their
                        // quantity family, or the initializer's unit if the initializer is a
                        // quantity.
                        ScriptParameterDescription<double> pd = this.CreateFormalParameterDescription<double>(fpd, false);
                        this.Environment.ModuleEntryProcedure.Add(pd);
                    }
                    else if (fpd.DataType.IsObjectType())
                    {
                        // Object-typed entry parameters become optional machine object
                        // descriptions whose accepted references come from the declared type or
                        // from a set of types.
                        ScriptParameterDescription<MachineObjectReference> pd = this.CreateMachineObjectParameterDescription(fpd, false);

                        this.Environment.ModuleEntryProcedure.Add(pd);                        
                    }
                    else
                    {
                        // An unsupported type is reported at the bounds of the procedure's type
                        // denoter, not at the parameter, and the loop continues with the next
                        // parameter.
                        this.Environment.CurrentErrorLogger.AddNotImplementedError(proc.TypeDenoter.Bounds, "Type not supported");
                    }
                }
            }

            // The module scope is closed only on the path that reaches here, and IsOverlappable is
            // then taken from the counts gathered over every procedure visited.
            this.Environment.IdentificationTable.CloseScope();
            this.Environment.IsOverlappable = DetermineOverlapping(OverlapInformation);

            return null;
        }

        /// <summary>
        /// Decides whether the visited code may run overlapped. The result is true when at least
        /// one WaitOverlap was seen, or when exactly one SetBusy was seen. For example, counts of 0
        /// WaitOverlap and 2 SetBusy give false, while 1 WaitOverlap gives true whatever the
        /// SetBusy count is.
        /// </summary>
        private static bool DetermineOverlapping(OverlapContextInformation overlapInformation) {
            // A null tracker is rejected at once instead of failing later on a property access.
            if (overlapInformation == null) { 
                throw new ArgumentNullException("overlapInformation");
            }
            
            if (overlapInformation.WaitOverlapCount >= 1) {
                return true;
            }

            if (overlapInformation.SetbusyCount == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Context check for a program.
        /// </summary>
        /// <param name="program">
        ///     program to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitProgram(Program program, object argument) {
            // The program name is entered in the enclosing scope before its own scope is opened. A
            // call to the program then resolves to the Program declaration, which VisitCall
            // rejects as not callable.
            this.Environment.IdentificationTable.TryEnter(program.Heading.Identifier.Token.String, program);
            this.Environment.IdentificationTable.OpenScope(program.Heading.Identifier.Token.String);
            // Visiting the heading inside the new scope enters the formal parameters there, and
            // their qualified names get the program's scope as prefix.
            program.Heading.Visit(this);

            // Declarations are visited before the statement body, so constants, variables and
            // procedures are in the table when the statements resolve identifiers.
            if (program.OptionalDeclarationSection != null) {
                program.OptionalDeclarationSection.Visit(this);
            }
            
            program.StatementBody.Visit(this);

            // The program goes through the same return statement rules as a procedure, because
            // CheckReturnStatement takes a ProcedureDeclaration.
            this.CheckReturnStatement(program);

            this.Environment.IdentificationTable.CloseScope();
            // The overlap flag is computed after the body is visited, so it reflects every
            // built-in overlap call in the program and in procedures visited before it.
            this.Environment.IsOverlappable = DetermineOverlapping(OverlapInformation);

            // After the whole body has been visited, any allocation depth other than zero is
            // reported as a missing release call at the program's bounds.
            if (this.OverlapInformation.AllocationDepth != 0) {
                this.Environment.CurrentErrorLogger.AddOverlapMissingReleaseCall(program.Bounds);
            }

            return null;
        }

        /// <summary>
        /// Gathers return statements depth-first in source order, descending only into the then and
        /// else branches of if statements. Returns inside other compound statements are not
        /// collected, and the last list entry is the textually last return found.
        /// </summary>
        private static void CollectReturnStatements(List<Statement> list, List<ReturnStatement> returnList) {
            foreach (Statement stmt in list) {
                if (stmt is IfStatement) {
                    IfStatement ifStmt = (IfStatement)stmt;
                    CollectReturnStatements(ifStmt.ThenStatements.List, returnList);
                    if (ifStmt.OptionalElseStatements != null) {
                        CollectReturnStatements(ifStmt.OptionalElseStatements.List, returnList);
                    }
                } else if (stmt is ReturnStatement) {
                    ReturnStatement retrStmt = (ReturnStatement)stmt;
                    returnList.Add(retrStmt);
                }
            }
        }

        /// <summary>
        /// Applies the return rules to a procedure. A function procedure needs at least one
        /// collected return, at most one is accepted, its last top-level statement must be a
        /// return, and the returned type must be assignable to the declared return type. Any other
        /// procedure may have no return at all.
        /// </summary>
        private void CheckReturnStatement(ProcedureDeclaration procedure) {
            List<ReturnStatement> returnStatements = new List<ReturnStatement>();

            // Only top-level statements and those nested in if branches are searched, following
            // CollectReturnStatements.
            CollectReturnStatements(procedure.StatementBody.Statements.List, returnStatements);

            if (procedure.IsFunctionProcedure) {
                // The return type denoter is visited here so its DataType name is resolved before
                // it is compared with the returned expression.
                procedure.Heading.FormalParameterSection.OptionalReturnType.Visit(this);
                string denoter = procedure.Heading.FormalParameterSection.OptionalReturnType.DataType;

                // Function procedure return statment count
                if (returnStatements.Count == 0) {
                    this.Environment.CurrentErrorLogger.AddMandatoryReturnStatementMissingError(procedure.StatementBody.Bounds);
                    return;
                } else if (returnStatements.Count > 1) {
                    // All returns except the last are flagged as excess. With three returns, the
                    // first two get an error and the third is kept for the type check below.
                    this.ComplainExcessReturnStatements(returnStatements, 1, true);
                }

                // Function procedure return type check
                IEnumerable<Statement> statementsWihtoutEmptyStatements =
                    procedure.StatementBody.Statements.List.Where(s => !(s is EmptyStatement));

                // The final top-level statement must itself be a return. A function whose only
                // return sits inside an if branch fails this check and gets the error at that last
                // statement.
                if (!(statementsWihtoutEmptyStatements.Last() is ReturnStatement)) {
                    this.Environment.CurrentErrorLogger.AddLastStatementIsNotAReturnStatementError(
                        statementsWihtoutEmptyStatements.Last().Bounds);

                    return;
                }

                // The type check uses the last collected return, which the earlier step left
                // unflagged.
                Expression returnValue = returnStatements.Last().Expression;

                // An expression already typed Error was reported when it was visited, so it is not
                // reported a second time as incompatible.
                if (returnValue.DataType != "Error") {
                    if (!OperationTypeChecker.IsAssignCompatible(denoter, returnValue.DataType)) {
                        this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                            returnValue.Bounds, denoter, returnValue.DataType);

                        return;
                    }
                }
            } else {
                // In a procedure that is not a function every return is an error, because the
                // allowed count passed is zero.
                if (returnStatements.Count > 0) {
                    this.ComplainExcessReturnStatements(returnStatements, 0, false);
                }
            }
        }

        /// <summary>
        /// Flags the first list.Count minus allowedReturnStatementsCount entries. With four returns
        /// and one allowed, entries 0 to 2 get the excess error. With none allowed, all four get
        /// the not-allowed error. The flag only chooses which of the two errors is logged.
        /// </summary>
        private void ComplainExcessReturnStatements(
            List<ReturnStatement> list, int allowedReturnStatementsCount, bool returnStatmentsAllowed) {
            for (int i = 0; i < list.Count - allowedReturnStatementsCount; i++) {
                if (returnStatmentsAllowed) {
                    this.Environment.CurrentErrorLogger.AddExcessReturnStatementFoundError(list[i].Bounds);
                } else {
                    this.Environment.CurrentErrorLogger.AddReturnStatementNotAllowedError(list[i].Bounds);
                }
            }
        }

        /// <summary>
        ///     Context check for a sample.
        /// </summary>
        /// <param name="sample">
        ///     sample to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitScriptSample(ScriptSample sample, object argument) {
            // Samples are not handled by this visitor, and reaching one throws.
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Context check for a script method.
        /// </summary>
        /// <param name="method">
        ///     script method to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitScriptMethod(ScriptMethod method, object argument) {
            // Script methods are not handled by this visitor, and reaching one throws.
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Context check for a cycle.
        /// </summary>
        /// <param name="cycle">
        ///     cycle to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitScriptCycle(ScriptCycle cycle, object argument) {
            // The heading is visited before the body so the cycle's parameters are in the table
            // when the body resolves names. No scope is opened here, so they go into the current
            // scope.
            cycle.Heading.Visit(this);
            cycle.CycleBody.Visit(this);

            return null;
        }

        /// <summary>
        ///     Context check for a heading.
        /// </summary>
        /// <param name="heading">
        ///     heading to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitHeading(Heading heading, object argument) {
            // Visiting the identifier does nothing in this visitor, so the real work is done by
            // the formal parameter section that follows.
            heading.Identifier.Visit(this);
            heading.FormalParameterSection.Visit(this);

            return null;
        }

        /// <summary>
        ///     Context check for a procedure declaration part.
        /// </summary>
        /// <param name="declaration">
        ///     procedure declaration part to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitProcedureDeclarationSection(ProcedureDeclarationSection declaration, object argument) {
            // Procedures are visited in declaration order. Each is entered in the table only when
            // reached, so a body can find through the table only procedures visited before it or
            // the procedure itself.
            foreach (ProcedureDeclaration element in declaration.ProcedureDeclarationList.List) {
                element.Visit(this);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a procedure declaration.
        /// </summary>
        /// <param name="procedure">
        ///     procedure declaration to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitProcedureDeclaration(ProcedureDeclaration procedure, object argument) {
            // A procedure name that starts with a lowercase letter only triggers a PascalCase
            // warning, and checking continues.
            if (char.IsLower(procedure.Heading.Identifier.Token.String[0])) {
                this.Environment.CurrentErrorLogger.AddPascalCaseWarning(
                    procedure.Heading.Identifier.Bounds, procedure.Heading.Identifier.Token.String);
            }

            // When the name cannot be entered, the duplicate is reported and the procedure's
            // heading and body are not checked at all.
            if (!this.Environment.IdentificationTable.TryEnter(procedure.Heading.Identifier.Token.String, procedure)) {
                this.Environment.CurrentErrorLogger.AddAlreadyDeclaredError(
                    procedure.Heading.Identifier.Bounds, procedure.Heading.Identifier.Token.String);

                return null;
            }

            // Each procedure gets its own scope named after it, which becomes the prefix of its
            // parameters' qualified names.
            this.Environment.IdentificationTable.OpenScope(procedure.Heading.Identifier.Token.String);

            // The heading enters the formal parameters into the new scope before the declarations
            // and the body are visited.
            procedure.Heading.Visit(this);

            if (procedure.OptionalDeclarationSection != null) {
                procedure.OptionalDeclarationSection.Visit(this);
            }

            procedure.StatementBody.Visit(this);

            // Return statements are checked after the body is visited, so the returned expressions
            // already have their data types.
            this.CheckReturnStatement(procedure);

            // For each top-level statement, global names whose declaration is not yet assigned
            // cause that statement's list of global names to be added to the procedure.
            // CallProcedure later checks these names at every call site. The cast assumes each
            // listed name resolves to a VariableDeclaration.
            foreach (Statement statement in procedure.StatementBody.Statements.List) {
                foreach (string variableName in statement.GlobalVariables) {
                    if (!((VariableDeclaration)this.Environment.IdentificationTable.Retrieve(variableName)).IsAssigned) {
                        procedure.GlobalVariables.AddRange(statement.GlobalVariables);
                    }
                }
            }

            // Closing the scope removes the parameters and local declarations from lookup, while
            // the procedure name stays in the enclosing scope.
            this.Environment.IdentificationTable.CloseScope();
            return null;
        }

        /// <summary>
        ///     Context check for a formal parameter list.
        /// </summary>
        /// <param name="parameterSection">
        ///     formal parameter list to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitFormalParameterSection(FormalParameterSection parameterSection, object argument) {
            // The return type is resolved first, so its DataType is known before the parameters
            // and the body are checked.
            if (parameterSection.IsFunctionProcedure) {
                parameterSection.OptionalReturnType.Visit(this);
            }

            // Parameters are visited in declaration order. A repeated name is caught when TryEnter
            // refuses it in VisitFormalParameterDeclaration.
            foreach (FormalParameterDeclaration element in parameterSection.FormalParameters.List) {
                element.Visit(this);
            }

            return null;
        }

        /// <summary>
        /// Builds the scope-prefixed name of a declaration. If the current scope name is "Main" and
        /// the declaration is "speed", the result is "Main.speed". If the scope name is empty, the
        /// bare name "speed" is returned with no leading dot.
        /// </summary>
        private string GetQualifiedName(StorageLocationDeclaration declaration) {
            string scope = this.Environment.IdentificationTable.GetQualifiedScopeName();
            StringBuilder sb = new StringBuilder();
            if (scope.Length > 0) {
                sb.Append(scope);
                sb.Append('.');
            }

            sb.Append(declaration.Name.Token.String);
            return sb.ToString();
        }

        /// <summary>
        /// Builds a mutable parameter description for a local variable and stores it on the
        /// declaration. The caller then registers it with the environment. The qualified name is
        /// used both as the factory's QualifiedName and as the key passed to Create.
        /// </summary>
        private void CreateVariableDescription<T>(StorageLocationDeclaration declaration) where T : IComparable<T>, IEquatable<T> {
            string qualifiedName = this.GetQualifiedName(declaration);

            ScriptParameterFactory<T> scriptParameterFactory = new ScriptParameterFactory<T>();
            scriptParameterFactory.BaseType = declaration.DataType;
            scriptParameterFactory.Attributes = ParameterAttributes.IsMutable;
            scriptParameterFactory.DisplayName = declaration.Name.Token.String;
            scriptParameterFactory.QualifiedName = qualifiedName;
            // Only quantity types get a unit family, equal to the type name, and an SI unit. All
            // other types get an empty family and a null unit.
            scriptParameterFactory.UnitFamily = declaration.DataType.IsQuantityType() ? declaration.DataType : string.Empty;
            scriptParameterFactory.Unit = declaration.DataType.IsQuantityType() ? Type.GetSIUnit(declaration.DataType) : null;
            ScriptParameterDescription<T> scriptParameterDescription = scriptParameterFactory.Create(qualifiedName);
            declaration.Description = scriptParameterDescription;
        }

        /// <summary>
        /// Builds the description for an object-typed formal parameter. It starts mutable and
        /// optional, and its accepted machine object references come either from the declared type
        /// or from a set of types given with the declaration.
        /// </summary>
        private ScriptParameterDescription<MachineObjectReference> CreateMachineObjectParameterDescription(
            FormalParameterDeclaration declaration, bool withQualifiedName) {
            // With withQualifiedName false, as for module entry parameters, the bare parameter
            // name becomes the description key.
            string qualifiedName = withQualifiedName ? this.GetQualifiedName(declaration) : declaration.Name.Token.String;

            ScriptMachineObjectParameterFactory scriptParameterFactory = new ScriptMachineObjectParameterFactory();
            scriptParameterFactory.BaseType = declaration.DataType;
            // Optional is the starting state. The set loop below clears it when the set holds any
            // element that is not a type.
            scriptParameterFactory.Attributes = ParameterAttributes.IsMutable | ParameterAttributes.IsOptional;

            // Accepted references are set only for a single-part type denoter. A multi-part
            // denoter yields a description with no accepted references set here.
            if (declaration.TypeDenoter.Denoter.List.Count == 1) {
                if (Type.IsObjectType(declaration.TypeDenoter.Denoter.List[0].Token.String) && declaration.OptionalSet != null) {
                    List<MachineObjectReference> referenceValues = new List<MachineObjectReference>();
                    foreach (var setElement in declaration.OptionalSet.Elements.List) {
                        if (setElement.IsType) {
                            object dotNetType = Type.ToDotNetType(setElement.Type.String);

                            if (dotNetType is CapabilityDescriptionData) {
                                referenceValues.Add(MachineObjectReference.FromCapability(((CapabilityDescriptionData)dotNetType).Name));
                            } else if (dotNetType is MachineObjectDescriptionData) {
                                referenceValues.Add(MachineObjectReference.FromDescription(((MachineObjectDescriptionData)dotNetType).Name));
                            } else {
                                // A descriptor of any other kind logs an internal error, and the
                                // element adds nothing to the accepted list.
                                Environment.CurrentErrorLogger.AddInternalError("Script parameter cannot be created, unknown descriptionType ");
                            }
                        } else {
                            // Any element that is not a type makes the parameter non-optional. The
                            // bitwise complement clears only the IsOptional bit and keeps
                            // IsMutable.
                            scriptParameterFactory.Attributes &= ~ParameterAttributes.IsOptional;
                        }
                    }

                    // The accepted values are exactly the references gathered from type elements.
                    // A set with no type elements passes an empty array.
                    scriptParameterFactory.Accept(referenceValues.ToArray());
                } else {
                    object dotNetType = Type.ToDotNetType(declaration.TypeDenoter.Denoter.List[0].Token.String);

                    if (dotNetType is CapabilityDescriptionData) {
                        scriptParameterFactory.Accept(new[] { MachineObjectReference.FromCapability(((CapabilityDescriptionData)dotNetType).Name) });
                    } else if (dotNetType is MachineObjectDescriptionData) {
                        scriptParameterFactory.Accept(new[] { MachineObjectReference.FromDescription(((MachineObjectDescriptionData)dotNetType).Name) });
                    } else {
                        Environment.CurrentErrorLogger.AddInternalError("Script parameter cannot be created, unknown descriptionType ");
                    }
                }
            }

            return scriptParameterFactory.Create(qualifiedName);
        }

        /// <summary>
        /// Gives an object-typed local variable an enumeration of two options: null labelled "none"
        /// and the given reference labelled with its description name. The variable can therefore
        /// hold nothing or an object of the declared type.
        /// </summary>
        private void CreateVariableDescription(VariableDeclaration declaration, MachineObjectReference mo) {
            string qualifiedName = this.GetQualifiedName(declaration);

            ScriptParameterFactory<MachineObjectReference> scriptParameterFactory =
                new ScriptParameterFactory<MachineObjectReference>();
            scriptParameterFactory.BaseType = declaration.DataType;
            scriptParameterFactory.Attributes = ParameterAttributes.IsMutable;
            scriptParameterFactory.DisplayName = declaration.Name.Token.String;
            scriptParameterFactory.QualifiedName = qualifiedName;
            scriptParameterFactory.Enumeration = new Enumeration<MachineObjectReference>(
                new MachineObjectReference[] { null, mo }, new[] { "none", mo.DescriptionName });
            ScriptParameterDescription<MachineObjectReference> scriptParameterDescription =
                scriptParameterFactory.Create(qualifiedName);
            declaration.Description = scriptParameterDescription;
        }

        /// <summary>
        /// Builds the description of a scalar formal parameter in fixed steps: base properties,
        /// options copied from an existing description, a unit taken from the initializer, then
        /// range, set and initializer. Later steps overwrite DefaultValue, so the initializer wins
        /// over the first set option, which wins over the range minimum.
        /// </summary>
        private ScriptParameterDescription<T> CreateFormalParameterDescription<T>(
            FormalParameterDeclaration declaration, bool withQualifiedName) where T : IComparable<T>, IEquatable<T> {
            string qualifiedName = withQualifiedName ? this.GetQualifiedName(declaration) : declaration.Name.Token.String;

            ScriptParameterFactory<T> scriptParameterFactory = new ScriptParameterFactory<T>();
            scriptParameterFactory.BaseType = declaration.DataType;
            scriptParameterFactory.Attributes = ParameterAttributes.IsMutable;
            scriptParameterFactory.DisplayName = declaration.Name.Token.String;
            scriptParameterFactory.UnitFamily = declaration.DataType.IsQuantityType() ? declaration.DataType : string.Empty;
            scriptParameterFactory.Unit = declaration.DataType.IsQuantityType() ? Type.GetSIUnit(declaration.DataType) : null;
            // QualifiedName comes from the declaration, which VisitFormalParameterDeclaration sets
            // first. The Create key is the qualifiedName computed above, so for module entry
            // parameters the key is the bare name.
            scriptParameterFactory.QualifiedName = declaration.QualifiedName;

            // An existing description's options are reused. At module entry the description was
            // created during the earlier visit, so its enumeration carries over unless a set
            // rebuilds it below.
            scriptParameterFactory.Enumeration = declaration.Description == null
                                                     ? null
                                                     : (Enumeration<T>)declaration.Description.EnumValues;

            // A quantity initializer replaces the SI unit with the unit written in the initializer
            // literal.
            if (declaration.OptionalInitializer != null && declaration.OptionalInitializer.DataType.IsQuantityType() &&
                declaration.OptionalInitializer.Value is Quantity) {
                scriptParameterFactory.Unit = ((Quantity)declaration.OptionalInitializer.Value).Unit;
            }

            //// Range definition
            if (declaration.OptionalRange != null) {
                // For quantity parameters, numeric range bounds are converted to T directly.
                // Quantity bounds are first turned into SI values, rounded to
                // OperationExecutor.FloatPrecision digits, and then converted to T.
                if (declaration.IsQuantityType()) {
                    if (Type.IsNumericType(declaration.OptionalRange.DataType)) {
                        scriptParameterFactory.MinValue =
                            (T)OperationTypeChecker.ToSuperSetValue(
                                typeof(T), declaration.OptionalRange.LowValue);
                        scriptParameterFactory.MaxValue =
                            (T)OperationTypeChecker.ToSuperSetValue(
                                typeof(T), declaration.OptionalRange.HighValue);
                        
                        // With only a range given, the default is its lower bound. A range of 1 to
                        // 5 gives MinValue 1, MaxValue 5 and DefaultValue 1.
                        scriptParameterFactory.DefaultValue = scriptParameterFactory.MinValue;
                    } else {
                        // Quantity bounds are stored in SI. A bound of 2 written in a unit worth
                        // 1000 SI units becomes 2000.
                        double min = ((Quantity)declaration.OptionalRange.LowValue).ValueSI;
                        double max =
                            ((Quantity)declaration.OptionalRange.HighValue).ValueSI;

                        scriptParameterFactory.MinValue =
                            (T)Convert.ChangeType(
                                Math.Round(min, OperationExecutor.FloatPrecision), typeof(T), null);
                        scriptParameterFactory.MaxValue =
                            (T)Convert.ChangeType(
                                Math.Round(max, OperationExecutor.FloatPrecision), typeof(T), null);
                        scriptParameterFactory.DefaultValue = scriptParameterFactory.MinValue;
                    }
                } else {
                    // Non-quantity ranges convert the folded bound values to T through
                    // ToSuperSetValue, so an Integer bound fits a double description.
                    scriptParameterFactory.MinValue =
                        (T)OperationTypeChecker.ToSuperSetValue(
                            typeof(T), declaration.OptionalRange.LowValue);
                    scriptParameterFactory.MaxValue =
                        (T)OperationTypeChecker.ToSuperSetValue(
                            typeof(T), declaration.OptionalRange.HighValue);
                    scriptParameterFactory.DefaultValue = scriptParameterFactory.MinValue;
                }
            }

            //// Set Definition
            if (declaration.OptionalSet != null) {
                // A set builds a fresh enumeration, replacing any options copied above. Each
                // element adds its value and its name, or an empty name when it has none.
                Set set = declaration.OptionalSet;
                scriptParameterFactory.Enumeration = new Enumeration<T>();
                foreach (var setElement in set.Elements.List) {
                    string optionName = setElement.OptionalName == null ? "" : (string)setElement.OptionalName.Value;

                    if (declaration.DataType.IsQuantityType()) {
                        // For quantity sets the unit becomes the SI unit of each element's unit,
                        // so the last element decides it, and each option stores the element's SI
                        // value.
                        scriptParameterFactory.Unit = ((Quantity)setElement.Expression.Value).Unit.SIUnit;
                        scriptParameterFactory.Enumeration.AddOption(
                            (T)OperationTypeChecker.ToSuperSetValue(typeof(T), ((Quantity)setElement.Expression.Value).ValueSI), optionName);
                    } else {
                        scriptParameterFactory.Enumeration.AddOption(
                            (T)OperationTypeChecker.ToSuperSetValue(typeof(T), setElement.Expression.Value), optionName);
                    }
                }

                // With a set, the default becomes the first option value, replacing any default
                // taken from the range.
                scriptParameterFactory.DefaultValue =
                    scriptParameterFactory.Enumeration.EnumValues.FirstOrDefault();
            }
           
            //// default value
            if (declaration.OptionalInitializer != null) { 
                // The initializer, when present, sets the default last. A quantity initializer
                // supplies its SI value unless the declaration is also numeric, in which case the
                // value is converted as it stands.
                if (declaration.IsQuantityType()) {
                    if (declaration.IsNumericType()) {
                        scriptParameterFactory.DefaultValue =
                            (T)OperationTypeChecker.ToSuperSetValue(typeof(T), declaration.OptionalInitializer.Value);
                    } else {
                        scriptParameterFactory.DefaultValue =
                               (T)Convert.ChangeType(((Quantity)declaration.OptionalInitializer.Value).ValueSI, typeof(T), null);
                    }
                }
                else
                {
                    // An enumeration initializer names a set option. The default is taken only
                    // when exactly one set element matches, and zero or several matches leave the
                    // earlier default in place.
                    if (declaration.OptionalInitializer.DataType == "Enumeration")
                    {
                        List<SetElement> elements = declaration.OptionalSet.FindAll(declaration.OptionalInitializer);

                        switch (elements.Count)
                        {
                            case 1: 
                                {
                                    scriptParameterFactory.DefaultValue = (T)OperationTypeChecker.ToSuperSetValue(typeof(T), elements[0].Expression.Value);
                                    break;
                                }
                        }

                       
                    }
                    else
                    {
                        scriptParameterFactory.DefaultValue =
                            (T)OperationTypeChecker.ToSuperSetValue(typeof(T), declaration.OptionalInitializer.Value);
                    }
                }
            }

            // The description is created under the key chosen at the top, after all the settings
            // above.
            return scriptParameterFactory.Create(qualifiedName);
        }

        /// <summary>
        ///     Context check for a formal parameter declaration.
        /// </summary>
        /// <param name="declaration">
        ///     formal parameter declaration to be visited.
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitFormalParameterDeclaration(FormalParameterDeclaration declaration, object argument) {
            // Parameter names are expected to start lowercase. An uppercase first letter only
            // triggers a camelCase warning.
            if (char.IsUpper(declaration.Name.Token.String[0])) {
                this.Environment.CurrentErrorLogger.AddCamelCaseWarning(
                    declaration.Name.Bounds, declaration.Name.Token.String);
            }

            // The type is resolved first. If it is unknown, VisitTypeDenoter has already logged
            // the error, and the parameter is not entered, so later uses of its name fail to
            // resolve.
            declaration.TypeDenoter.Visit(this);
            if (declaration.TypeDenoter.DataType == "Error") {
                return null;
            }

            declaration.DataType = declaration.TypeDenoter.DataType;

            // A parameter written with the same text as its type is rejected as a missing
            // identifier and marked Error before it is entered in the table.
            if (declaration.Name.String == declaration.TypeDenoter.String) {
                this.Environment.CurrentErrorLogger.AddIdentifierExpectedError(declaration.Name.Bounds);
                declaration.DataType = "Error";
                return null;
            }

            // When TryEnter refuses a repeated name, the parameter is reported and the remaining
            // checks are skipped, and its DataType stays the resolved type.
            if (!this.Environment.IdentificationTable.TryEnter(declaration.Name.Token.String, declaration)) {
                this.Environment.CurrentErrorLogger.AddAlreadyDeclaredError(
                    declaration.Name.Bounds, declaration.Name.Token.String);

                return null;
            }

            // Range definition
            if (declaration.OptionalRange != null) {
                Range optionalRange = declaration.OptionalRange;
                if (declaration.IsNumericType() || declaration.IsQuantityType()) {
                    optionalRange.Visit(this);
                    if (optionalRange.DataType == "Error") {
                        declaration.DataType = "Error";
                        return null;
                    }
                } else {
                    this.Environment.CurrentErrorLogger.AddInvalidRangeBaseType(
                        declaration.TypeDenoter.Bounds, declaration.TypeDenoter.String);

                    declaration.DataType = "Error";
                    return null;
                }

                // The declared type must accept the range's type. On failure only the range is
                // marked Error, and the check near the end of this method then stops before a
                // description is built.
                if (!OperationTypeChecker.IsAssignCompatible(declaration.DataType, optionalRange.DataType)) {
                    this.Environment.CurrentErrorLogger.AddInvalidSubtypeError(
                        optionalRange.Bounds, optionalRange.DataType);

                    optionalRange.DataType = "Error";
                }
            }

            //// Set Definition
            if (declaration.OptionalSet != null) {
                // CheckSet may replace DataType with Error or with the super set type name.
                this.CheckSet(declaration);

                if (declaration.DataType == "Error") {
                    return null;
                }
            }

            if (declaration.OptionalInitializer != null) {
                // The initializer is visited so its type and folded value are known. An Error
                // initializer also marks the declaration Error.
                declaration.OptionalInitializer.Visit(this);
                if (declaration.OptionalInitializer.DataType == "Error") {
                    declaration.DataType = "Error";
                }

                // Enumeration initializers skip the assignability check because they name a set
                // option. The set membership test below checks them instead.
                if (declaration.OptionalInitializer.DataType != "Enumeration") {
                    if (!OperationTypeChecker.IsAssignCompatible(
                        declaration.TypeDenoter.DataType, declaration.OptionalInitializer.DataType)) {
                        // An initializer already typed Error is not reported again as a wrong
                        // type.
                        if (declaration.OptionalInitializer.DataType != "Error") {
                            this.Environment.CurrentErrorLogger.AddWrongTypeError(declaration.OptionalInitializer.Bounds, declaration.OptionalInitializer.DataType, declaration.TypeDenoter.DataType);
                            declaration.DataType = "Error";
                            return null;
                        }
                    }
                }

                // Object-typed initializers are reported as an invalid default value, but checking
                // continues.
                if (declaration.OptionalInitializer.DataType.IsObjectType()) {
                    this.Environment.CurrentErrorLogger.AddDefaultValueError(
                        declaration.OptionalInitializer.Bounds, declaration.TypeDenoter.DataType);
                }

                // A non-constant initializer is reported without marking the declaration Error.
                if (!declaration.OptionalInitializer.IsConstantValue) {
                    this.Environment.CurrentErrorLogger.AddInitializerNotConstantError(
                        declaration.OptionalInitializer.Bounds);
                }

                // The range test runs only when the range is valid and the initializer folded to a
                // value. A non-constant default is therefore not range-checked here.
                if (declaration.OptionalRange != null && declaration.OptionalRange.DataType != "Error" &&
                    declaration.OptionalInitializer.Value != null && !declaration.IsInitializerValueInRange()) {
                    this.Environment.CurrentErrorLogger.AddDefaultValueOutOfRangeError(
                    declaration.OptionalInitializer.Bounds, declaration.OptionalInitializer.Value, 
                        declaration.OptionalRange.LowValue, declaration.OptionalRange.HighValue);

                    declaration.DataType = "Error";
                }

                // Any initializer must match a set element. On failure the error lists the set in
                // the form built by SetToString.
                if (declaration.OptionalSet != null && declaration.OptionalInitializer != null && 
                    !declaration.IsInitializerValueInSet()) 
                {
                    this.Environment.CurrentErrorLogger.AddValueNotInSetError(
                    declaration.OptionalInitializer.Bounds, 
                        declaration.OptionalInitializer.Value,
                        this.SetToString(declaration.OptionalSet.Elements.List));

                    declaration.DataType = "Error";
                }
            }

            // The three checks below stop before a description is built when the declaration, its
            // range or its initializer is marked Error. Such a parameter stays in the table
            // without a registered description.
            if (declaration.DataType == "Error") {
                return null;
            }

            if (declaration.OptionalRange != null) {
                if (declaration.OptionalRange.DataType == "Error") {
                    return null;
                }
            }

            if (declaration.OptionalInitializer != null) {
                if (declaration.OptionalInitializer.DataType == "Error") {
                    return null;
                }
            }

            // The qualified name is stored first because CreateFormalParameterDescription reads it
            // from the declaration.
            declaration.QualifiedName = this.GetQualifiedName(declaration);
            this.CreateFormalParameterInEnvironment(declaration);

            return null;
        }

        /// <summary>
        /// Formats set elements for error messages as "{ v1 = &lt;n1&gt;, v2 }". If ValueToString
        /// gives "1" and "low" for the first element and "2" for an unnamed second one, the text is
        /// "{ 1 = &lt;low&gt;, 2 }". An empty list gives "{  }".
        /// </summary>
        private string SetToString(List<SetElement> elements) {
            StringBuilder setValues = new StringBuilder();
            setValues.Append("{ ");
            int count = elements.Count();
            for (int i = 0; i < count; i++) {
                setValues.Append(elements[i].Expression.ValueToString());
                if (elements[i].OptionalName != null) {
                    setValues.Append(string.Format(" = <{0}>", elements[i].OptionalName.ValueToString()));
                }

                if (i < (count - 1)) {
                    setValues.Append(", ");
                }
            }

            setValues.Append(" }");

            return setValues.ToString();
        }

        /// <summary>Facade method to resolve the contextual checks of a given formal parameters set declaration.</summary>
        /// <param name="declaration">The formal parameters declaration which might contain a set
        ///     <see cref="FormalParameterDeclaration.OptionalSet"/> thus it is optional.</param>
        /// <remarks>NOTE: This method modifies the <see cref="FormalParameterDeclaration.DataType"/> to "Error" in case of membership 
        ///     detection of the provided set. As in Pascal all legal elements of a (numeric-base) set have to have one single type. 
        ///     Moreover, the visitor returns nothing in that case.</remarks>
        private void CheckSet(FormalParameterDeclaration declaration) {
            // The set must support the declared type. Otherwise the invalid set base type is
            // reported at the type denoter and the declaration is marked Error.
            if (declaration.OptionalSet.Supports(declaration.DataType)) {
                // Each element is checked until one marks the declaration Error. After that the
                // remaining elements are skipped.
                foreach (SetElement element in declaration.OptionalSet.Elements.List) {
                    if (declaration.DataType != "Error") {
                        this.CheckSetElement(element, declaration);
                    }
                }

                if (declaration.DataType == "Error") {
                    return;
                }

                // A local copy is passed by reference so the style and uniqueness checks can
                // change it to Error without touching the declaration until the end.
                string dataType = declaration.DataType;

                // The style is fixed first because the duplicate checks depend on it.
                this.CheckSetStyle(declaration.OptionalSet, declaration.OptionalSet.Bounds, ref dataType);

                if (dataType != "Error") {
                    // Constant sets check for repeated values and a lone None. Named sets check
                    // for repeated values and repeated names. Type sets check for repeated type
                    // names. An Erroneous style cannot reach here, because CheckSetStyle sets
                    // dataType to Error whenever it assigns that style.
                    switch (declaration.OptionalSet.SetStyle) {
                        case Set.Style.Constant:
                            this.CheckSetConstantStyleUniqueness(declaration.OptionalSet, ref dataType);
                            this.CheckNoneWithoutType(declaration.OptionalSet, ref dataType);
                            break;
                        case Set.Style.NamedConstant:
                            this.CheckSetConstantStyleUniqueness(declaration.OptionalSet, ref dataType);
                            this.CheckSetNamedConstantStyleUniqueness(declaration.OptionalSet, ref dataType);
                            break;
                        case Set.Style.Type:
                            this.CheckSetTypeStyleUniqueness(declaration.OptionalSet, ref dataType);
                            break;
                        default:
                            this.Environment.CurrentErrorLogger.AddInternalError(
                                string.Format(
                                    culture,
                                    "'{0}' not supported",
                                    declaration.OptionalSet.SetStyle));
                            break;
                    }
                }

                // assign the super set data type name
                declaration.DataType = dataType;
                // Returns after the local type copy has been written back to the declaration.
                return;
            }

            this.Environment.CurrentErrorLogger.AddInvalidSetBaseType(
                    declaration.TypeDenoter.Bounds, declaration.TypeDenoter.String);

            declaration.DataType = "Error";
        }

        /// <summary>
        /// Sorts a set by the kinds of element it holds. A set with no named elements and no type
        /// elements is Constant style, and a set whose elements are all named is NamedConstant
        /// style. A set with only some named elements is reported and marked Erroneous, and the
        /// caller's data type becomes Error.
        /// </summary>
        private void CheckSetStyle(Set set, SourceBounds setBounds, ref string dataTypeCorrection) {
            IEnumerable<SetElement> namedPart = set.Elements.List.Where(p => p.OptionalName != null);

            if (namedPart.Count() == 0) {
                IEnumerable<SetElement> typePart = set.Elements.List.Where(p => p.IsType);

                if (typePart.Count() == 0) {
                    // A plain set of values such as { 1, 2 } ends up here.
                    set.SetStyle = Set.Style.Constant;
                    return;
                }

                if (typePart.Count() == set.Elements.List.Where(p => p.IsType).Count()) {
                    set.SetStyle = Set.Style.Type;
                    return;
                }

                this.Environment.CurrentErrorLogger.AddNoneOrAllSetMembersWithIdentifierError(setBounds);
                set.SetStyle = Set.Style.Erroneous;
                dataTypeCorrection = "Error";
                return;
            }

            // A fully named set such as { 1 = <a>, 2 = <b> } is NamedConstant. A set with some
            // named elements, such as { 1 = <a>, 2 }, falls through to the error below.
            if (namedPart.Count() == set.Elements.List.Count) {
                set.SetStyle = Set.Style.NamedConstant;
                return;
            }

            this.Environment.CurrentErrorLogger.AddNoneOrAllSetMembersWithIdentifierError(setBounds);
            set.SetStyle = Set.Style.Erroneous;
            dataTypeCorrection = "Error";
        }

        /// <summary>
        /// Groups elements by their folded Value and flags every element after the first in each
        /// group. In { 1, 2, 1, 1 } the second and third 1 are flagged. Grouping uses object
        /// equality, so a boxed int 1 and a boxed double 1.0 fall into different groups.
        /// </summary>
        private void CheckSetConstantStyleUniqueness(Set set, ref string dataTypeCorrection) {
            IEnumerable<IEnumerable<SetElement>> duplicateString =
                set.Elements.List.GroupBy(p => p.Expression.Value).Where(p => p.Count() > 1).Select(
                    s => s.Skip(1));

            foreach (IEnumerable<SetElement> duplicate in duplicateString) {
                foreach (SetElement element in duplicate) {
                    this.Environment.CurrentErrorLogger.AddDuplicateSetElementError(element.Expression.Bounds);
                    dataTypeCorrection = "Error";
                }
            }
        }

        /// <summary>
        /// A set made of a single None expression is reported. The reference parameter is not
        /// changed, so the declaration keeps its type.
        /// </summary>
        private void CheckNoneWithoutType(Set set, ref string dataTypeCorrection) {
            if (set.Elements.List.Count == 1 && set.Elements.List[0].IsExpression
                && set.Elements.List[0].Expression.DataType == "None") {
                this.Environment.CurrentErrorLogger.AddNoneWithoutTypeError(set.Bounds);
            }
        }

        /// <summary>
        /// Named elements are grouped by their name value, and every repeat after the first is
        /// flagged at the name's bounds.
        /// </summary>
        private void CheckSetNamedConstantStyleUniqueness(Set set, ref string dataTypeCorrection) {
            IEnumerable<IEnumerable<SetElement>> duplicateNames =
                set.Elements.List.Where(p => p.OptionalName != null).GroupBy(
                    p => p.OptionalName.Value).Where(p => p.Count() > 1).Select(s => s.Skip(1));

            foreach (IEnumerable<SetElement> duplicate in duplicateNames) {
                foreach (SetElement element in duplicate) {
                    this.Environment.CurrentErrorLogger.AddDuplicateSetElementError(element.OptionalName.Bounds);
                    dataTypeCorrection = "Error";
                }
            }
        }

        /// <summary>
        /// Type elements are grouped by the exact text of the type name, so two spellings that
        /// differ only in case count as different types.
        /// </summary>
        private void CheckSetTypeStyleUniqueness(Set set, ref string dataTypeCorrection) {
            IEnumerable<IEnumerable<SetElement>> duplicatedNames =
                set.Elements.List.Where(p => p.IsType).GroupBy(p => p.Type.String)
                    .Where(p => p.Count() > 1).Select(
                        s => s.Skip(1));

            foreach (IEnumerable<SetElement> duplicate in duplicatedNames) {
                foreach (SetElement element in duplicate) {
                    this.Environment.CurrentErrorLogger.AddDuplicateSetElementError(element.Type.Bounds);
                    dataTypeCorrection = "Error";
                }
            }
        }

        /// <summary>
        ///     Context check for a set element.
        /// </summary>
        /// <param name="element">
        ///     set element to be visited
        /// </param>
        /// <param name="declaration">
        ///     This parameter holds the current declaration information
        /// </param>
        public void CheckSetElement(SetElement element, StorageLocationDeclaration declaration) {
            // Expression elements are visited so their type and value are known, and then checked
            // for constancy, name and type fit. Type elements are checked for validity and for
            // fitting the declared object type.
            if (element.IsExpression) {
                element.Expression.Visit(this);

                // An element whose folded value is a declaration is reported as missing its
                // preceding keyword.
                if (element.Expression.Value is Declaration) {
                    this.Environment.CurrentErrorLogger.AddPrecedingKeywordExpectedError(element.Expression.Bounds);
                    declaration.DataType = "Error";
                    return;
                }

                // An object-typed parameter cannot list object-valued expressions in its set. Only
                // type elements are accepted for it.
                if (declaration.DataType.IsObjectType() && element.Expression.DataType.IsObjectType()) {
                    this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                        element.Expression.Bounds, declaration.DataType, element.Expression.DataType);
                    declaration.DataType = "Error";
                    return;
                }

                // A non-constant element marks Error but does not return, so the name and type
                // checks below still log their own errors.
                if (!element.Expression.IsConstantValue) {
                    this.Environment.CurrentErrorLogger.AddConstantValueExpectedError(element.Expression.Bounds);
                    declaration.DataType = "Error";
                }

                // An element name must be an enumeration literal. A name that is already Error is
                // not reported twice.
                if (element.OptionalName != null) {
                    element.OptionalName.Visit(this);
                    if (element.OptionalName.DataType != "Enumeration" && element.OptionalName.DataType != "Error") {
                        this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                            element.OptionalName.Bounds, "Enumeration", element.OptionalName.DataType);
                        declaration.DataType = "Error";
                    }
                } 

                // The element fits when the super set of its type and the declared type is the
                // declared type. If the super set of Integer and Float is Float, an Integer
                // element passes under Float, but a Float element under Integer fails.
                if (declaration.DataType != OperationTypeChecker.DetermineSuperSetType(
                        element.Expression.DataType, declaration.DataType)) {
                    this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                        element.Expression.Bounds, declaration.DataType, element.Expression.DataType);

                    declaration.DataType = "Error";
                    return;
                }
            } else if (element.IsType) {
                // For a type element, both the element's type name and the declared type must be
                // known types, and the element must be a compatible object type.
                if (!Type.IsValidType(element.Type.String)) {
                    this.Environment.CurrentErrorLogger.AddUnknownDataTypeError(element.Type.Bounds, element.Type.String);
                    declaration.DataType = "Error";
                    return;
                }

                if (!Type.IsValidType(declaration.DataType))
                {
                    this.Environment.CurrentErrorLogger.AddUnknownDataTypeError(declaration.TypeDenoter.Bounds, declaration.DataType);
                    declaration.DataType = "Error";
                    return;
                }
                
                if (!Type.IsObjectTypeCompatible(declaration.DataType, element.Type.String)) {
                    this.Environment.CurrentErrorLogger.AddTypeIncompatibleWithTypeError(
                        element.Bounds, declaration.DataType, element.Type.String);
                    declaration.DataType = "Error";
                    return;
                }
            } else {
                this.Environment.CurrentErrorLogger.AddInternalError("Unknown type of SetElement");
            }
        }

        /// <summary>
        ///     Context check for a range.
        /// </summary>
        /// <param name="range">
        ///     range to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitRange(Range range, object argument) {
            // Both bounds are visited first so their types and folded values are available.
            range.LeftBound.Visit(this);
            range.RightBound.Visit(this);

            // Numeric bounds take their super set type, and the left bound must be strictly less
            // than the right. A range of 5..5 is rejected just like 7..5.
            if (range.LeftBound.IsNumeric() && range.RightBound.IsNumeric()) {
                range.DataType = OperationTypeChecker.DetermineSuperSetType(range.LeftBound.DataType, range.RightBound.DataType);

                if (!(bool)OperationExecutor.Do(Operation.LessThan, range.LeftBound.Value, range.RightBound.Value)) {
                    this.Environment.CurrentErrorLogger.AddInvalidRangeBoundsError(
                        range.Bounds, range.LeftBound.Value, range.RightBound.Value);

                    range.DataType = "Error";
                    return null;
                }

                // LowValue and HighValue are recorded only for valid ranges. Later range checks
                // read them.
                range.LowValue = range.LeftBound.Value;
                range.HighValue = range.RightBound.Value;
            } else if (range.LeftBound.IsQuantity() && range.RightBound.IsQuantity()) {
                // For quantity bounds the range takes the right bound's type, and the comparison
                // is between the two Quantity values.
                range.DataType = range.RightBound.DataType;
                if (!(bool)OperationExecutor.Do(Operation.LessThan, (Quantity)range.LeftBound.Value, (Quantity)range.RightBound.Value)) {
                    this.Environment.CurrentErrorLogger.AddInvalidRangeBoundsError(
                        range.Bounds, range.LeftBound.Value, range.RightBound.Value);

                    range.DataType = "Error";
                    return null;
                }

                range.LowValue = range.LeftBound.Value;
                range.HighValue = range.RightBound.Value;
            }else {
                // Mixed bounds, such as a number with a quantity, or any other types are reported
                // together with both types.
                this.Environment.CurrentErrorLogger.AddRangeBoundTypeError(
                    range.Bounds, range.LeftBound.DataType, range.RightBound.DataType);

                range.DataType = "Error";
                return null;
            }

            return null;
        }

        /// <summary>
        ///     Context check for sets.
        /// </summary>
        /// <param name="set">
        ///     set to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitSet(Set set, object argument) {
            // Sets are checked through CheckSet from their owning declaration, so visiting a Set
            // node does nothing.
            return null;
        }

        /// <summary>
        ///     Context check for a set element.
        /// </summary>
        /// <param name="element">
        ///     set element to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitSetElement(SetElement element, object argument) {
            // Set elements are checked by CheckSetElement, which is given the declaration, so this
            // visit does nothing.
            return null;
        }

        /// <summary>
        ///     Context check for a variable structure.
        /// </summary>
        /// <param name="variableStructure">
        ///     variable structure to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitVariableStructure(VariableStructure variableStructure, object argument) {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Context check for a cycle body.
        /// </summary>
        /// <param name="cycle">
        ///     cycle body to be visited.
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitCycle(ScriptCycle cycle, object argument) {
            // Only the body is visited here. VisitScriptCycle also visits the heading.
            cycle.CycleBody.Visit(this);

            return null;
        }

        /// <summary>
        ///     Context check for a cycle body.
        /// </summary>
        /// <param name="body">
        ///     cycle body to be visited</param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitCycleBody(CycleBody body, object argument) {
            // Local declarations come before the statements so the statements can resolve them.
            if (body.DeclarationSection != null) {
                body.DeclarationSection.Visit(this);
            }

            body.StatementBody.Visit(this);
            return null;
        }

        /// <summary>
        ///     Context check for a type declaration.
        /// </summary>
        /// <param name="declaration">
        ///     type declaration part to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitTypeDeclaration(TypeDeclaration declaration, object argument) {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Context check for a constant declaration part.
        /// </summary>
        /// <param name="declaration">
        ///     constant declaration part to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitConstantDeclarationSection(ConstantDeclarationSection declaration, object argument) {
            // Constants are visited in order, so a constant can refer only to constants declared
            // before it.
            foreach (ConstantDeclaration element in declaration.ConstantDeclarations.List) {
                element.Visit(this);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a constant declaration.
        /// </summary>
        /// <param name="declaration">
        ///     constant declaration to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitConstantDeclaration(ConstantDeclaration declaration, object argument) {
            // Constant names are expected to start uppercase. A lowercase start only triggers a
            // PascalCase warning.
            if (char.IsLower(declaration.Name.Token.String[0])) {
                this.Environment.CurrentErrorLogger.AddPascalCaseWarning(declaration.Name.Bounds, declaration.Name.Token.String);
            }

            // An unknown type was already reported when the type denoter was visited, and the
            // constant is then neither entered nor given a value.
            declaration.TypeDenoter.Visit(this);
            if (declaration.TypeDenoter.DataType == "Error") {
                return null;
            }

            if (declaration.Name.String == declaration.TypeDenoter.String) {
                this.Environment.CurrentErrorLogger.AddIdentifierExpectedError(declaration.Name.Bounds);
                declaration.DataType = "Error";
                return null;
            }

            // A name TryEnter refuses is reported and marked Error, and its initializer is never
            // visited.
            if (!this.Environment.IdentificationTable.TryEnter(declaration.Name.Token.String, declaration)) {
                this.Environment.CurrentErrorLogger.AddAlreadyDeclaredError(
                    declaration.Name.Bounds, declaration.Name.Token.String);

                declaration.DataType = "Error";
                return null;
            }

            declaration.DataType = declaration.TypeDenoter.DataType;
            // The initializer is visited after the name is entered, so its type and folded value
            // are known for the checks below.
            declaration.Initializer.Visit(this);
            if (declaration.Initializer.DataType == "Error") {
                declaration.DataType = "Error";
                return null;
            }

            // With an incompatible initializer the method returns before Value is set, so
            // identifiers that use this constant get no folded value.
            if (!OperationTypeChecker.IsAssignCompatible(declaration.TypeDenoter.DataType, declaration.Initializer.DataType)) {
                this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                    declaration.Initializer.Bounds, 
                    declaration.TypeDenoter.DataType, 
                    declaration.Initializer.DataType);

                return null;
            }

            // A non-constant initializer is reported, but its value is still copied below.
            if (!declaration.Initializer.IsConstantValue) {
                this.Environment.CurrentErrorLogger.AddInitializerNotConstantError(declaration.Initializer.Bounds);
            }

            // The folded value stored here is what VisitIdentifierExpression copies into
            // expressions that reference the constant.
            declaration.Value = declaration.Initializer.Value;
            declaration.QualifiedName = this.GetQualifiedName(declaration);

            return null;
        }

        /// <summary>
        ///     Context check for a variable declaration part.
        /// </summary>
        /// <param name="declaration">
        ///     variable declarationpart to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitVariableDeclarationSection(VariableDeclarationSection declaration, object argument) {
            // Groups are visited in order, and each group enters its variables into the current
            // scope.
            foreach (VariableDeclarationGroup group in declaration.VariableDeclarations.List) {
                group.Visit(this);
            }

            return null;
        }

        /// <summary>
        ///     Context check for variable declaration groups.
        /// </summary>
        /// <param name="declarationGroup">
        ///     variable declarationgroup to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitVariableDeclarationGroup(VariableDeclarationGroup declarationGroup, object argument) {
            // The type denoter is resolved once for the whole group. Every variable of the group
            // shares this same TypeDenoter object.
            declarationGroup.TypeDenoter.Visit(this); // get the actual data type
            if (declarationGroup.TypeDenoter.DataType == "Error") {
                return null;
            }

            foreach (Identifier variable in declarationGroup.Variables.List) {
                // A variable written with the same text as the type is reported and skipped, and
                // the group continues with its next variable.
                if (variable.String == declarationGroup.TypeDenoter.String) {
                    this.Environment.CurrentErrorLogger.AddIdentifierExpectedError(variable.Bounds);
                    continue;
                }

                // Variable names are expected to start lowercase. An uppercase start only triggers
                // a camelCase warning.
                if (char.IsUpper(variable.Token.String[0])) {
                    this.Environment.CurrentErrorLogger.AddCamelCaseWarning(variable.Bounds, variable.Token.String);
                }

                VariableDeclaration variableDeclaration = new VariableDeclaration(
                    variable, declarationGroup.TypeDenoter, variable.Bounds);
                // When TryEnter refuses a name, the error is logged and the method returns, so the
                // variables after it in the same group are not entered.
                if (!this.Environment.IdentificationTable.TryEnter(variable.Token.String, variableDeclaration)) {
                    this.Environment.CurrentErrorLogger.AddAlreadyDeclaredError(variable.Bounds, variable.Token.String);
                    return null;
                }

                // DataType and the qualified name are set after the entry succeeds, because
                // description creation reads both.
                variableDeclaration.DataType = declarationGroup.TypeDenoter.DataType;
                variableDeclaration.QualifiedName = this.GetQualifiedName(variableDeclaration);

                this.CreateVariableInEnvironment(variableDeclaration);
            }

            return null;
        }

        /// <summary>
        /// Maps a variable's data type name to the kind of description it gets and registers that
        /// description with the environment. Integer maps to int, Float and quantity types to
        /// double, Boolean to bool and String to string. Object types get a none-or-reference
        /// enumeration, while Error and other types are reported.
        /// </summary>
        private void CreateVariableInEnvironment(VariableDeclaration declaration) {
            if (declaration.DataType == "Integer") {
                this.CreateVariableDescription<int>(declaration);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType == "Float") {
                this.CreateVariableDescription<double>(declaration);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType == "Boolean") {
                this.CreateVariableDescription<bool>(declaration);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType == "String") {
                this.CreateVariableDescription<string>(declaration);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType.IsQuantityType()) {
                this.CreateVariableDescription<double>(declaration);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType == "Error") {
                // A type that resolved to Error is reported here as unknown, at the bounds of the
                // type denoter.
                this.Environment.CurrentErrorLogger.AddUnknownDataTypeError(
                    declaration.TypeDenoter.Bounds, declaration.TypeDenoter.String);
            } else if (declaration.DataType.IsObjectType()) {
                // Only single-part object type names are supported. A qualified type name is
                // reported as not implemented.
                if (declaration.TypeDenoter.Denoter.List.Count == 1) {
                    string type = declaration.TypeDenoter.Denoter.List[0].Token.String;
                    // The descriptor returned for the type name decides the reference kind. A
                    // capability descriptor yields a capability reference, and a machine object
                    // description descriptor yields a description reference.
                    object dotNetType = Type.ToDotNetType(type);
                    MachineObjectReference mo;

                    if (dotNetType is CapabilityDescriptionData) {
                        mo = ((CapabilityDescriptionData)dotNetType).GetReference();
                        this.CreateVariableDescription(declaration, mo);
                        if (declaration.Description != null) {
                            this.Environment.AddVariableDescription(declaration.Description);
                        }
                    } else if (dotNetType is MachineObjectDescriptionData) {
                        mo = ((MachineObjectDescriptionData)dotNetType).GetReference();
                        this.CreateVariableDescription(declaration, mo);
                        if (declaration.Description != null) {
                            this.Environment.AddVariableDescription(declaration.Description);
                        }
                    } else {
                        this.Environment.CurrentErrorLogger.AddUnknownDataTypeError(
                    declaration.TypeDenoter.Bounds, declaration.TypeDenoter.String);
                    }
                } else {
                    this.Environment.CurrentErrorLogger.AddNotImplementedError(
                declaration.TypeDenoter.Bounds, "Qualified type");
                }
            } else {
                this.Environment.CurrentErrorLogger.AddNotImplementedError(
                    declaration.TypeDenoter.Bounds, declaration.DataType);
            }
        }

        /// <summary>
        /// Prefixes the type name with "I", so "Vial" becomes "IVial".
        /// </summary>
        private static string ConvertToDotNetType(Identifier denoter) {
            return "I" + denoter.Token.String;
        }

        /// <summary>
        /// Formal parameters get scope-qualified descriptions, through the true argument, and these
        /// are registered with the environment. Integer and Set share the int description, while
        /// object types use the machine object builder.
        /// </summary>
        private void CreateFormalParameterInEnvironment(FormalParameterDeclaration declaration) {
            if (declaration.DataType == "Integer" || declaration.DataType == "Set") {
                declaration.Description = this.CreateFormalParameterDescription<int>(declaration, true);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType == "Float") {
                declaration.Description = this.CreateFormalParameterDescription<double>(declaration, true);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType == "Boolean") {
                declaration.Description = this.CreateFormalParameterDescription<bool>(declaration, true);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType == "String") {
                declaration.Description = this.CreateFormalParameterDescription<string>(declaration, true);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType.IsQuantityType()) {
                declaration.Description = this.CreateFormalParameterDescription<double>(declaration, true);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else if (declaration.DataType.IsObjectType()) {
                declaration.Description = this.CreateMachineObjectParameterDescription(declaration, true);
                if (declaration.Description != null) {
                    this.Environment.AddVariableDescription(declaration.Description);
                }
            } else {
                this.Environment.CurrentErrorLogger.AddNotImplementedError(
                    declaration.TypeDenoter.Bounds, "Type not supported");
            }
        }
        
        /// <summary>
        ///     Context check for a variable declaration.
        /// </summary>
        /// <param name="declaration">
        ///     variable declaration to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitVariableDeclaration(VariableDeclaration declaration, object argument) {
            // A single variable declaration follows the group path without the
            // identifier-equals-type check. It also assigns no QualifiedName, so the description's
            // name comes from GetQualifiedName inside CreateVariableDescription.
            if (char.IsUpper(declaration.Name.Token.String[0])) {
                this.Environment.CurrentErrorLogger.AddCamelCaseWarning(
                    declaration.Name.Bounds, declaration.Name.Token.String);
            }

            // An unknown type stops the declaration before it is entered, and the type denoter
            // visit has already reported it.
            declaration.TypeDenoter.Visit(this);
            if (declaration.TypeDenoter.DataType == "Error") {
                return null;
            }

            // When TryEnter refuses the name, the error is logged and no description is created.
            if (!this.Environment.IdentificationTable.TryEnter(declaration.Name.Token.String, declaration)) {
                this.Environment.CurrentErrorLogger.AddAlreadyDeclaredError(
                    declaration.Name.Bounds, declaration.Name.Token.String);

                return null;
            }

            declaration.DataType = declaration.TypeDenoter.DataType;

            this.CreateVariableInEnvironment(declaration);
            return null;
        }

        /// <summary>
        ///     Context check for a declaration part.
        /// </summary>
        /// <param name="declaration">
        ///     declaration part constant to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitDeclarationSection(DeclarationSection declaration, object argument) {
            // Constants come first, then variables, then procedures, so procedure bodies can use
            // both.
            if (declaration.OptionalConstantSection != null) {
                declaration.OptionalConstantSection.Visit(this);
            }

            if (declaration.OptionalVariableSection != null) {
                declaration.OptionalVariableSection.Visit(this);
            }

            if (declaration.OptionalProcedureSection != null) {
                declaration.OptionalProcedureSection.Visit(this);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a single call.
        /// </summary>
        /// <param name="body">
        ///     single call to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitSingleCallStatementBody(SingleCallStatementBody body, object argument) {
            // Single-call statement bodies are not handled by this visitor, and reaching one
            // throws.
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Context check for a statement list.
        /// </summary>
        /// <param name="body">statement list to be visited</param>
        /// <param name="argument">None</param>
        /// <returns>None</returns>
        public object VisitStatementBody(StatementBody body, object argument) {
            // Each statement is visited in order. A call statement whose type carries the Function
            // flag gets a warning that its return value is unused.
            foreach (Statement statement in body.Statements.List) {
                statement.Visit(this);

                if (statement is Call) {
                    Call call = (Call)statement;

                    if ((call.Type & CallType.Function) == CallType.Function) {
                        this.Environment.CurrentErrorLogger.AddReturnValueUnusedWarning(call.Bounds, call.Identifier.String);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a procedure of the module by exact name in ThermoProcedureList. A null list
        /// returns false at once. First throws InvalidOperationException when nothing matches, and
        /// that is caught and turned into false with a null result.
        /// </summary>
        private bool IsProcedure(string identifier, ref ProcedureDeclaration procedureDeclaration)
        {
            try 
            {
                if (Environment.ThermoProcedureList == null)
                {
                    procedureDeclaration = null;
                    return false;
                }

                procedureDeclaration = Environment.ThermoProcedureList.First(c => c.Heading.Identifier.Token.String == identifier);
                
                return true;
            }
            catch (InvalidOperationException)
            {
                procedureDeclaration = null;
                return false;
            }
        }

        /// <summary>
        /// Matches named arguments against a procedure's formal parameters. Unmatched names sit in
        /// inClone, matched ones move to outClone. With parameters a and b and arguments a, a, c,
        /// the second a is reported as used twice and c as unknown. If b is mandatory, its absence
        /// is reported at the end.
        /// </summary>
        private void CallProcedure(Call call) {
            ListNode<FormalParameterDeclaration> formalParameterNodes = call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters;

            var inClone = new List<string>();

            foreach (FormalParameterDeclaration fpd in formalParameterNodes.List) { 
                inClone.Add(fpd.Name.Token.String);
            }

            List<string> outClone = new List<string>();

            foreach (Argument argument in call.Arguments.List) {
                // Positional arguments are rejected and skipped, so they are never matched or
                // type-checked.
                if (!argument.IsNamedArgument()) {
                    this.Environment.CurrentErrorLogger.AddNamedArgumentExpectedError(argument.Bounds);
                    continue;
                }

                // Argument names follow the same lowercase-first convention as parameters, and a
                // violation only triggers a warning.
                if (char.IsUpper(argument.ParameterName.Token.String[0])) {
                    this.Environment.CurrentErrorLogger.AddCamelCaseWarning(argument.ParameterName.Bounds, argument.ParameterName.Token.String);
                }

                if (inClone.Contains(argument.ParameterName.Token.String)) {
                    inClone.Remove(argument.ParameterName.Token.String);
                    outClone.Add(argument.ParameterName.Token.String);
                } else {
                    if (outClone.Contains(argument.ParameterName.Token.String)) {
                        this.Environment.CurrentErrorLogger.AddMultipleUsedParameterError(argument.ParameterName.Bounds, argument.ParameterName.Token.String);
                        continue;
                    }
                    this.Environment.CurrentErrorLogger.AddNoSuchParameterError(
                            argument.ParameterName.Bounds, call.Identifier.Token.String, argument.ParameterName.Token.String);
                    continue;
                }

                // The formal parameter is found by exact name. The earlier move from inClone
                // guarantees that the name exists in this list.
                argument.Parameter =
                    call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List.First(
                        p => p.Name.Token.String == argument.ParameterName.Token.String);

                if (argument.Parameter == null) {
                    continue;
                }

                // The argument expression is visited only after it has been matched to a
                // parameter, so unknown or repeated arguments are never type-checked.
                argument.ArgumentExpression.Visit(this);

                // Further checks are skipped when the parameter or argument is already Error, or
                // when the argument is Polymorphic, whose object is known only at run time.
                if (argument.Parameter.DataType == "Error" || argument.ArgumentExpression.DataType == "Error"
                        || argument.ArgumentExpression.DataType == "Polymorphic") {
                    continue;
                }

                // An argument that names a type instead of a value is reported and marked Error.
                if (argument.ArgumentExpression is IdentifierExpression
                        && ((IdentifierExpression)argument.ArgumentExpression).Declaration is TypeDeclaration) {
                    this.Environment.CurrentErrorLogger.AddExpressionExpectedError(argument.ArgumentExpression.Bounds);
                    argument.ArgumentExpression.DataType = "Error";
                    continue;
                }

                // An incompatible argument may still pass in two ways. An enumeration literal
                // passes if the parameter's set has an element with that name. A plain number
                // passed to a quantity parameter passes with only a warning naming the SI unit it
                // will be read in.
                if (!OperationTypeChecker.IsAssignCompatible(argument.Parameter.DataType, argument.ArgumentExpression.DataType)) {
                    if (argument.ArgumentExpression.DataType == "Enumeration" && argument.Parameter.OptionalSet != null) {
                        SetElement element = argument.Parameter.OptionalSet.Elements.List.Find(s => s.OptionalName != null && (string)s.OptionalName.Value == (string)argument.ArgumentExpression.Value);
                        if (element == null) {
                            this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(argument.ArgumentExpression.Bounds, argument.Parameter.DataType, argument.ArgumentExpression.DataType);
                        }
                    } else {
                        if (argument.Parameter.DataType.IsQuantityType() && argument.ArgumentExpression.DataType.IsNumericType()) {
                            this.Environment.CurrentErrorLogger.AddUnitUsedImplicitlyWarning(argument.ArgumentExpression.Bounds, Type.GetSIUnit(argument.Parameter.DataType).UnitSymbol);
                        } else {
                            this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(argument.ArgumentExpression.Bounds, argument.Parameter.DataType, argument.ArgumentExpression.DataType);
                            continue;
                        }
                    }
                }

                // A constant None argument is allowed only when the parameter has a set that
                // contains a None expression element.
                if (argument.ArgumentExpression.DataType == "None" &&
                    argument.ArgumentExpression.IsConstantValue &&
                    argument.Parameter.OptionalSet == null) {
                    this.Environment.CurrentErrorLogger.AddValueNoneNotAllowed(argument.Bounds, argument.ParameterName.String);
                    continue;
                } else if (argument.ArgumentExpression.DataType == "None" && argument.ArgumentExpression.IsConstantValue
                        && argument.Parameter.OptionalSet != null) {
                    if (argument.Parameter.OptionalSet.Elements.List.Count(
                        p => p.IsExpression && p.Expression.DataType == "None") == 0) {
                        this.Environment.CurrentErrorLogger.AddValueNoneNotAllowed(argument.Bounds, argument.ParameterName.String);
                        continue;
                    }
                }

                if (argument.Parameter == null) {
                    this.Environment.CurrentErrorLogger.AddNoSuchParameterError(
                            argument.ParameterName.Bounds, call.Identifier.Token.String, argument.ParameterName.Token.String);
                    continue;
                }

                // A valid argument is then checked against the parameter's range or set.
                if (argument.Parameter.DataType != "Error") {
                    this.IsArgumentInProcedureParameterSubset(
                        argument, call.Identifier.String);
                }
            }

            // Every global variable the called procedure reads while unassigned must be assigned
            // at this call point. The cast assumes each name resolves to a VariableDeclaration.
            foreach (string identifier in call.ProcedureDeclaration.GlobalVariables) {
                VariableDeclaration variableDeclaration = (VariableDeclaration)this.Environment.IdentificationTable.Retrieve(identifier);

                if (!variableDeclaration.IsAssigned) {
                    this.Environment.CurrentErrorLogger.AddUseOfUnassignedVariableError(call.Bounds, variableDeclaration.Name.Token.String);
                }
            }

            // Mandatory parameters that no named argument reached are reported at the call's
            // identifier.
            foreach (FormalParameterDeclaration parameter in call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List) {
                if (parameter.IsMandatory && !outClone.Contains(parameter.Name.Token.String))
                {
                    this.Environment.CurrentErrorLogger.AddNoArgumentForMandatoryParameterError(
                        call.Identifier.Bounds, call.Identifier.Token.String, parameter.Name.Token.String);
                }
            }
        }

        /// <summary>
        /// Turns accepted references into type names for error messages. Null entries, meaning the
        /// none option, are skipped. Capability references give their capability name, and
        /// description references give their script type denoter.
        /// </summary>
        private static IEnumerable<string> ExtractTypes(IEnumerable<object> list) {
            var result = new List<string>();

            foreach (object item in list)
            {
                if (item != null)
                {
                    MachineObjectReference mr = (MachineObjectReference)item;

                    if (mr.IsCapabilityReference)
                    {
                        result.Add(mr.CapabilityName);
                    }
                    else
                    {
                        result.Add(Type.GetScriptObjectTypeDenoter(mr.DescriptionName));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks an argument against an object parameter's accepted references. None, Unknown and
        /// Polymorphic arguments pass unchecked. The first accepted reference that fits returns at
        /// once, and if none fits, the error lists all accepted types.
        /// </summary>
        private void CheckObjectTypeCompatibility(IParameterDescription parameterDescription, Argument source) {
            string sourceType = source.ArgumentExpression.DataType;

            if (sourceType == "None")
            {
                return;
            }

            if (sourceType == "Unknown")
            {
                return;
            }

            if (sourceType == "Polymorphic")
            {
                return;
            }

            foreach (MachineObjectReference mr in parameterDescription.EnumValues.EnumValues)
            {
                if (mr == null)
                {
                    continue;
                }

                // For a capability reference the source type may be a capability that implements
                // it. Otherwise the source type plus "Description" is looked up as a machine
                // object description, which must have that capability.
                if (mr.IsCapabilityReference)
                {
                    ICapabilityDescriptionData capability = this.machineDataServiceWrapper.GetCapabilityDescription(sourceType);

                    if (capability != null)
                    {
                        if (!capability.Implements(mr.CapabilityName))
                        {
                            continue;
                        }

                        return;
                    }

                    IMachineObjectDescriptionData description = this.machineDataServiceWrapper.GetMachineObjectDescription(sourceType + "Description");

                    if (description == null || !description.HasCapability(mr.CapabilityName))
                    {
                        continue;
                    }

                    return;
                }

                // A description reference fits only when the source type is not a capability and
                // the reference's script type denoter equals the source type exactly.
                ICapabilityDescriptionData cp = this.machineDataServiceWrapper.GetCapabilityDescription(sourceType);

                if (cp == null && Type.GetScriptObjectTypeDenoter(mr.DescriptionName) == sourceType)
                {
                    return;
                }
            }

            this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                source.Bounds, ExtractTypes(parameterDescription.EnumValues.EnumValues), sourceType);
        }

        /// <summary>
        /// Checks the named arguments of an activity call against its parameter descriptions,
        /// following the matching pattern of CallProcedure and adding unit, set and range checks.
        /// The call must already carry its activity description, or this throws.
        /// </summary>
        private void CallActivity(Call call) {
            if (call.ActivityDescription == null) {
                throw new InvalidOperationException("call.ActivityDescription");
            }

            // Activities with the IUtilityActivity capability may not be called from a script, and
            // no argument checks follow.
            if (call.ActivityDescription.HasCapability("IUtilityActivity")) {
                this.Environment.CurrentErrorLogger.AddUtilityActivityError(call.Identifier.Bounds);
                return;
            }

            var inClone = new List<string>();
            // Description names are converted with ToLowerFirstLetter before matching, so
            // arguments are compared against that form.
            foreach (IParameterDescription desc in call.ActivityDescription.ParameterDescriptions) {
                inClone.Add(desc.Name.ToLowerFirstLetter());
            }

            List<string> outClone = new List<string>();
            foreach (Argument argument in call.Arguments.List) {
                if (!argument.IsNamedArgument()) {
                    this.Environment.CurrentErrorLogger.AddNamedArgumentExpectedError(argument.Bounds);
                    continue;
                }

                if (char.IsUpper(argument.ParameterName.Token.String[0])) {
                    this.Environment.CurrentErrorLogger.AddCamelCaseWarning(argument.ParameterName.Bounds, argument.ParameterName.Token.String);
                }

                if (inClone.Contains(argument.ParameterName.Token.String)) {
                    inClone.Remove(argument.ParameterName.Token.String);
                    outClone.Add(argument.ParameterName.Token.String);
                } else {
                    if (outClone.Contains(argument.ParameterName.Token.String)) {
                        this.Environment.CurrentErrorLogger.AddMultipleUsedParameterError(argument.ParameterName.Bounds, argument.ParameterName.Token.String);
                        continue;
                    }
                    this.Environment.CurrentErrorLogger.AddNoSuchParameterError(
                            argument.ParameterName.Bounds, call.Identifier.Token.String, argument.ParameterName.Token.String);
                    continue;
                }

                // The argument's script spelling is used to fetch its parameter description.
                var pd = call.ActivityDescription.GetParameterDescription(argument.ParameterName.Token.String);

                // Only In parameters accept arguments, and any other direction is reported as no
                // such parameter.
                if (pd.Direction != ParameterDirection.In) {
                    this.Environment.CurrentErrorLogger.AddNoSuchParameterError(
                            argument.ParameterName.Bounds, call.Identifier.Token.String, argument.ParameterName.Token.String);
                    continue;
                }

                // The argument is visited here to fix its type and folded value, and an Error
                // result skips the remaining checks.
                argument.ArgumentExpression.Visit(this);
                if (argument.ArgumentExpression.DataType == "Error") {
                    continue;
                }

                // An argument that names a type instead of a value is reported and marked Error.
                if (argument.ArgumentExpression is IdentifierExpression
                        && ((IdentifierExpression)argument.ArgumentExpression).Declaration is TypeDeclaration) {
                    this.Environment.CurrentErrorLogger.AddExpressionExpectedError(argument.ArgumentExpression.Bounds);
                    argument.ArgumentExpression.DataType = "Error";
                    continue;
                }

                string argType = argument.ArgumentExpression.DataType;

                if (argType == "Error" || argType == "Polymorphic")
                {
                    continue;
                }

                // The parameter's type name comes from its description. Error means the
                // description's type has no script equivalent, and Polymorphic sends the argument
                // to the object compatibility check.
                string paramType = Type.ToDataType(call.ActivityDescription.GetParameterDescription(argument.ParameterName.Token.String));

                if (paramType == "Error") {
                    this.Environment.CurrentErrorLogger.AddNotImplementedError(
                        argument.ParameterName.Bounds, argument.ParameterName.Token.String);

                    continue;
                } else if (paramType == "Polymorphic") {
                    this.CheckObjectTypeCompatibility(pd, argument);
                    continue;
                }

                // On a type mismatch, a parameter with a unit accepts a quantity argument whose
                // unit is compatible. It also accepts a plain number. A Float parameter accepts
                // any argument whose super set type is Float.
                if (paramType != argType) {
                    if (pd.HasUnit && argType.IsQuantityType()) {
                        paramType = Type.GetQuantityDataType(pd.Unit.UnitSymbol);

                        if (!pd.Unit.IsUnitCompatible(Type.GetSIUnit(argType))) {
                            this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                                argument.Bounds, paramType, argType);
                            continue;
                        }
                    } else {
                        if (!(pd.HasUnit && argType.IsNumericType()) && !(paramType == "Float" && paramType == OperationTypeChecker.GetSuperSetType(argType))) {
                            // Set parameters are checked by the description's value type. For int,
                            // double and bool, a string value must be an option name, and any
                            // other value must match the type and be among the options. For
                            // string, the value must be an option name. Every set path continues,
                            // so the range checks below do not run.
                            if (paramType == "Set") {
                                try {
                                    if (pd.ValueType.Equals(typeof(int))) {
                                        if (argument.ArgumentExpression.Value is string) {
                                            pd.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                                        } else {
                                            string argType2 = Type.ToDataType(pd.ValueType);
                                            if (argument.ArgumentExpression.DataType != argType2) {
                                                this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(argument.Bounds, argType2, argument.ArgumentExpression.DataType);
                                                continue;
                                            } else {
                                                if (argument.ArgumentExpression.Value != null) {
                                                    if (!pd.EnumValues.EnumValues.Contains(argument.ArgumentExpression.Value)) {
                                                        this.Environment.CurrentErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (pd.ValueType.Equals(typeof(double))) {
                                        if (argument.ArgumentExpression.Value is string) {
                                            pd.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                                        } else {
                                            string argType2 = Type.ToDataType(pd.ValueType);
                                            if (argument.ArgumentExpression.DataType != argType2) {
                                                this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(argument.Bounds, argType2, argument.ArgumentExpression.DataType);
                                                continue;
                                            } else {
                                                if (argument.ArgumentExpression.Value != null) {
                                                    if (!pd.EnumValues.EnumValues.Contains(argument.ArgumentExpression.Value)) {
                                                        this.Environment.CurrentErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (pd.ValueType.Equals(typeof(bool))) {
                                        if (argument.ArgumentExpression.Value is string) {
                                            pd.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                                        } else {
                                            string argType2 = Type.ToDataType(pd.ValueType);
                                            if (argument.ArgumentExpression.DataType != argType2) {
                                                this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(argument.Bounds, argType2, argument.ArgumentExpression.DataType);
                                                continue;
                                            } else {
                                                if (argument.ArgumentExpression.Value != null) {
                                                    if (!pd.EnumValues.EnumValues.Contains(argument.ArgumentExpression.Value)) {
                                                        this.Environment.CurrentErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (pd.ValueType.Equals(typeof(string))) {
                                        pd.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                                    }

                                    continue;
                                } catch (ArgumentException) {
                                    // GetValueByOptionName signals an unknown option name with
                                    // ArgumentException, which is reported as not in set.
                                    this.Environment.CurrentErrorLogger.AddNotInSetError(argument.Bounds, (string)argument.ArgumentExpression.Value);
                                    continue;
                                }
                            }

                            // Any other mismatch is reported as incompatible, and the argument's
                            // remaining checks are skipped.
                            this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(argument.Bounds, paramType, argType);
                            continue;
                        }
                    }
                }

                // For an Integer parameter with options, only a constant string argument is
                // checked as an option name. Without options the folded value is converted to int
                // and checked against the description's bounds.
                if (paramType == "Integer") {
                    if (argument.ArgumentExpression.Value != null) {
                        if (pd.EnumValues != null)
                        {
                            if (argument.ArgumentExpression.IsConstantValue)
                            {
                                try
                                {
                                    if (argument.ArgumentExpression.DataType == "String")
                                    {
                                        pd.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                                    }
                                }
                                catch (ArgumentException)
                                {
                                    this.Environment.CurrentErrorLogger.AddNotInSetError(
                                                argument.Bounds,
                                                (string)argument.ArgumentExpression.Value);
                                }
                            }
                        } else { 
                            this.CheckParameterRange(
                                    true,
                                    call.Identifier.Token.String,
                                    argument.ParameterName.Token.String,
                                    paramType,
                                    pd,
                                    argument.ArgumentExpression.Bounds,
                                    Convert.ToInt32(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
                        }
                    }
                } else if (paramType == "Float") {
                    // For a Float parameter, both int and double values are range-checked. An int
                    // uses the int overload, which compares it as a double under the Float case.
                    if (argument.ArgumentExpression.Value != null) {
                        if (argument.ArgumentExpression.Value is int) {
                            this.CheckParameterRange(
                                 true,
                                 call.Identifier.Token.String,
                                 argument.ParameterName.Token.String,
                                 paramType,
                                 pd,
                                 argument.ArgumentExpression.Bounds,
                                 (int)argument.ArgumentExpression.Value);
                        }

                        if (argument.ArgumentExpression.Value is double) {
                            this.CheckParameterRange(
                                   true,
                                   call.Identifier.Token.String,
                                   argument.ParameterName.Token.String,
                                   pd,
                                   argument.ArgumentExpression.Bounds,
                                   (double)argument.ArgumentExpression.Value);
                        }
                    }
                } else if (paramType.IsQuantityType()) {
                    // For a quantity parameter, a plain number is widened to double and compared
                    // as an SI value. A Quantity is compared through its SI value, and the error
                    // shows the bounds in the argument's unit.
                    if (argument.ArgumentExpression.Value != null) {
                        if (argument.ArgumentExpression.Value is int || argument.ArgumentExpression.Value is double) {
                            this.CheckParameterRange(
                                    true,
                                    call.Identifier.Token.String,
                                    argument.ParameterName.Token.String,
                                    pd,
                                    argument.ArgumentExpression.Bounds,
                                    (double)OperationTypeChecker.ToSuperSetValue(typeof(double), argument.ArgumentExpression.Value));
                        } else if (argument.ArgumentExpression.Value is Quantity) {
                            this.CheckParameterRange(
                                    true,
                                    call.Identifier.Token.String,
                                    argument.ParameterName.Token.String,
                                    pd,
                                    argument.ArgumentExpression.Bounds,
                                    (Quantity)argument.ArgumentExpression.Value);
                        }
                    }
                } else if (paramType == "Polymorphic") {
                    if (argument.ArgumentExpression.Value != null) {
                        string descriptionName =
                                ((MachineObjectReference)argument.ArgumentExpression.Value).DescriptionName;
                        IMachineObjectDescriptionData mod =
                            this.machineDataServiceWrapper.GetMachineObjectDescription(descriptionName);
                        if (!IsObjectOrObjectTypeCompatible(
                                call.ActivityDescription.GetParameterDescription<MachineObjectReference>(argument.ParameterName.Token.String), mod)) {
                            this.Environment.CurrentErrorLogger.AddIncompatibleObjectError(
                                argument.ArgumentExpression.Bounds,
                                call.Identifier.Token.String,
                                argument.ArgumentExpression.String);
                        }
                    }
                }
            }

            // Mandatory In parameters without a matching argument are reported, and the name in
            // the message is the lowercased-first form.
            foreach (var desc in call.ActivityDescription.ParameterDescriptions) {
                var argName = desc.Name.ToLowerFirstLetter();
                if (desc.Direction == ParameterDirection.In && desc.IsMandatory && !outClone.Contains(argName)) {
                    this.Environment.CurrentErrorLogger.AddNoArgumentForMandatoryParameterError(
                        call.Identifier.Bounds, call.Identifier.Token.String, argName);
                }
            }
        }

        /// <summary>
        /// An object is compatible when it has any accepted capability or its description name
        /// equals an accepted description reference. Null entries are skipped, and no match returns
        /// false.
        /// </summary>
        private static bool IsObjectOrObjectTypeCompatible(
            IParameterDescription<MachineObjectReference> parameterDescription,
            IMachineObjectDescriptionData candidate) {
            foreach (MachineObjectReference mr in parameterDescription.EnumValues.EnumValues) {
                if (mr == null) {
                    continue;
                }

                if (mr.IsCapabilityReference) {
                    if (!candidate.HasCapability(mr.CapabilityName)) {
                        continue;
                    }

                    return true;
                }

                if (mr.IsDescriptionReference && candidate.Name == mr.DescriptionName) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        ///     Context check for a procedure call.
        /// </summary>
        /// <param name="call">
        ///     procedure call to be visited
        /// </param>
        /// <param name="statement">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitCall(Call call, object statement) {
            // Built-in names are matched before the table lookup, so a procedure declared with one
            // of these names is never reached from a call.
            if (call.Identifier.Token.String == "SetStatus") {
                call.Type = CallType.BuiltIn;
                return this.VisitSetStatus(call, statement);
            }

            // IsDo is checked by the same rules as SetStatus.
            if (call.Identifier.Token.String == "IsDo") {
                call.Type = CallType.BuiltIn;
                return this.VisitSetStatus(call, statement);
            }

            if (call.Identifier.Token.String == "WaitOverlap") {
                call.Type = CallType.BuiltIn;
                return this.VisitWaitoverlap(call, statement);
            }

            if (call.Identifier.Token.String == "SetBusy") {
                call.Type = CallType.BuiltIn;
                return this.VisitSetbusy(call, statement);
            }

            // Allocate is a function built-in. Its return type is Integer when VisitAllocate
            // succeeds and Error otherwise, and VisitFunctionCall reads that type.
            if (call.Identifier.Token.String == "Allocate") {
                call.Type = CallType.BuiltIn | CallType.Function;
                if ((bool)this.VisitAllocate(call, statement)) {
                    call.ReturnDataType = "Integer";
                } else {
                    call.ReturnDataType = "Error";
                }

                return null;
            }
            if (call.Identifier.Token.String == "Release")
            {
                call.Type = CallType.BuiltIn;
                return this.VisitRelease(call, statement);
            }

            if (call.Identifier.Token.String == "WaitForCdsReady") {
                call.Type = CallType.BuiltIn;
                return this.VisitWaitForCdsReady(call, statement);
            }

            // A name that resolves to something other than a procedure, such as a variable, is
            // rejected as not a statement.
            Declaration basicdefinition = this.Environment.IdentificationTable.Retrieve(call.Identifier.Token.String);
            if (basicdefinition != null && !(basicdefinition is ProcedureDeclaration)) {
                this.Environment.CurrentErrorLogger.AddStatementRequiredError(call.Identifier.Bounds);
                return null;
            }

            call.ProcedureDeclaration = (ProcedureDeclaration)basicdefinition;
            // The activity lookup includes unavailable activities, so a call can be checked
            // against an activity that exists but is unavailable.
            call.ActivityDescription =
                this.machineDataServiceWrapper.GetActivityDescriptionInclusiveUnavailable(
                    call.Identifier.Token.String);
            // A name that is neither a declaration nor an activity cannot be resolved, and a name
            // that is both is reported as ambiguous.
            if (call.ActivityDescription == null && basicdefinition == null) {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(
                    call.Identifier.Bounds, call.Identifier.Token.String);
                return null;
            }

            if (call.ActivityDescription != null && basicdefinition != null) {
                this.Environment.CurrentErrorLogger.AddActivityAndProcedureExistError(call.Identifier.Bounds);
                return null;
            }

            // An activity that the stricter lookup does not return as available only triggers a
            // warning, and checking continues.
            if (call.IsActivity) {
                IActivityDescriptionData description = this.machineDataServiceWrapper.GetActivityDescription(call.Identifier.Token.String);
                if (description == null) {
                    this.Environment.CurrentErrorLogger.AddActivityUnavailableWarning(call.Identifier.Bounds, call.Identifier.Token.String);
                }
            }

            // Programs are entered in the table but cannot be called.
            if (basicdefinition is Program) {
                this.Environment.CurrentErrorLogger.AddProgramNotCallableError(call.Identifier.Bounds);
                return null;
            }

            // The call type gets the Function flag when the target returns a value, and the
            // matching argument check follows.
            if (basicdefinition != null) {
                call.Type = call.IsFunctionProcedure ? CallType.Procedure | CallType.Function : CallType.Procedure;
                this.CallProcedure(call);
            } else {
                call.Type = call.IsFunctionActivity ? CallType.Activity | CallType.Function : CallType.Activity;
                this.CallActivity(call);
            }

            return null;
        }

        /// <summary>
        /// Requires exactly one argument named "key" as the first argument, with a String type. The
        /// remaining arguments must be positional, and each must be Integer, Float, Boolean, String
        /// or a quantity.
        /// </summary>
        private object VisitSetStatus(Call call, object statement) {
            List<Argument> keyArguments = call.Arguments.List.FindAll(p => p.IsNamedArgument() && p.ParameterName.String == "key");
            if (call.Arguments.List.Count == 0 || keyArguments.Count == 0) {
                this.Environment.CurrentErrorLogger.AddNoArgumentForMandatoryParameterError(
                    call.Identifier.Bounds, call.Identifier.String, "key");

                return null;
            } else if (keyArguments.Count > 1) {
                // Every "key" argument after the first is reported as a duplicate, and no other
                // checks run.
                for (int i = 1; i < keyArguments.Count; i++) {
                    this.Environment.CurrentErrorLogger.AddDuplicateNamedArgumentError(keyArguments[i].Bounds);
                }

                return null;
            }

            // The key must also be the first argument. If the first argument is positional, it is
            // reported even though a key exists elsewhere.
            Argument keyArgument = call.Arguments.List[0];
            if (!keyArgument.IsNamedArgument()) {
                this.Environment.CurrentErrorLogger.AddNamedArgumentExpectedError(keyArgument.Bounds);
                return null;
            }

            if (keyArgument.ArgumentExpression.DataType != "String") {
                this.Environment.CurrentErrorLogger.AddWrongTypeError(
                    keyArgument.Bounds, keyArgument.ArgumentExpression.DataType, "String");

                return null;
            }

            keyArgument.ArgumentExpression.Visit(this);

            // Extra arguments that are named get a warning that a positional argument was
            // expected, but their type is still checked.
            for (int i = 1; i < call.Arguments.List.Count; i++) {
                Argument argument = call.Arguments.List[i];
                if (argument.IsNamedArgument()) {
                    this.Environment.CurrentErrorLogger.AddPositionalArgumentExpectedError(argument.Bounds);
                }

                argument.ArgumentExpression.Visit(this);
                if (argument.ArgumentExpression.DataType != "Integer"
                    && argument.ArgumentExpression.DataType != "Float"
                    && argument.ArgumentExpression.DataType != "Boolean"
                    && argument.ArgumentExpression.DataType != "String"
                    && !argument.ArgumentExpression.DataType.IsQuantityType()) {
                    this.Environment.CurrentErrorLogger.AddWrongTypeError(
                        argument.ArgumentExpression.Bounds,
                        argument.ArgumentExpression.DataType,
                        "Integer",
                        "Float",
                        "Boolean",
                        "String");
                }

                argument.ArgumentExpression.Visit(this);
            }

            return null;
        }

        /// <summary>
        /// WaitForCdsReady takes no arguments, and any argument is reported as an activity context
        /// error.
        /// </summary>
        private object VisitWaitForCdsReady(Call call, object statement) {
            if (call.Arguments.List.Count != 0) {
                this.Environment.CurrentErrorLogger.AddActivityContextError(
                    call.Bounds, call.Identifier.Token.String, "No parameters defined for this activity");
            }

            return null;
        }

        /// <summary>
        /// Release marks the call as a release and lowers the shared allocation depth before any
        /// checks, so the depth drops even when a check below fails.
        /// </summary>
        private object VisitRelease(Call call, object statement) {
            call.OverlappingInformation = new OverlappingInformation();
            call.OverlappingInformation.IsRelease = true;

                    OverlapInformation.AllocationDepth -= 1;

            List<Argument> arguments = call.Arguments.List;

            // Passed arguments type check (.DataType = neither typeDenoter, nor none)
            foreach (Argument argument in arguments) {
                // Every argument is visited first, and the first one typed Error stops the method.
                argument.ArgumentExpression.Visit(this);
                if (argument.ArgumentExpression.DataType == "Error") {
                    return null;
                }
            }

            // Exactly one argument named "position" is required.
            IEnumerable<Argument> positionArguments = call.Arguments.List.Where(p => p.ParameterName.Token.String == "position");
            if (positionArguments.Count() != 1) {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(call.Bounds, "position");
                return false;
            }

            Argument argument1 = null;
            // The resource argument is required. A resource without a folded value stops here with
            // no further error, because DetermineStringParameterValue has already warned about it.
            if (this.DetermineStringParameterValue(call, "resource", true, out argument1)) {
                if (argument1.ArgumentExpression.Value == null) {
                    return null;
                }

                MachineObjectReference moRef = (MachineObjectReference)argument1.ArgumentExpression.Value;
                // The resource reference is resolved through the environment's cache, and if no
                // object is found the remaining checks are skipped.
                IMachineObjectData overlappingTarget = this.Environment.GetCachedMachineObjectData(moRef);
                if (overlappingTarget == null) {
                    return null;
                }

                // The resource must have the IOverlappingTarget capability, just as Allocate
                // requires.
                if (!overlappingTarget.MachineObjectDescription.HasCapability("IOverlappingTarget")) {
                    this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                            argument1.Bounds, 
                            "IOverlappingTarget", 
                            Type.GetScriptObjectTypeDenoter(overlappingTarget.MachineObjectDescription.Name));

                    return false;
                }

                // The resource must be one that an earlier Allocate recorded, so Allocate must be
                // visited before the matching Release.
                if (OverlapInformation.InvolvedIncubators.FirstOrDefault(p => p == overlappingTarget.Name) == null) {
                    this.Environment.CurrentErrorLogger.AddOverlapWrongIncubator(argument1.Bounds, overlappingTarget.Name);
                    return null;
                }
            }

            // A negative depth means more Release calls than Allocate calls have been visited so
            // far.
            if (OverlapInformation.AllocationDepth < 0) {
                this.Environment.CurrentErrorLogger.AddOverlapMissingAllocationError(call.Bounds);
            }

            // When the depth returns to zero and no SetBusy has been seen yet, a missing SetBusy
            // is reported.
            if (OverlapInformation.AllocationDepth == 0) {
                if (OverlapInformation.SetbusyCount == 0) {
                    this.Environment.CurrentErrorLogger.AddOverlapMissingSetBusyError(call.Bounds);
                }
            }

            return null;
        }

        /// <summary>
        /// Allocate raises the shared depth first, then checks its resource and records the
        /// resource's name for Release. It returns false only when a resource value is found and
        /// fails a check.
        /// </summary>
        private object VisitAllocate(Call call, object statement) {
            call.OverlappingInformation = new OverlappingInformation();
            call.OverlappingInformation.IsAllocate = true;

                    OverlapInformation.AllocationDepth += 1;

            Argument argument1 = null;
            if (this.DetermineStringParameterValue(call, "resource", true, out argument1)) {
                if (argument1.ArgumentExpression.Value == null) {
                    return false;
                }

                MachineObjectReference moRef = (MachineObjectReference)argument1.ArgumentExpression.Value;

                // The resource reference is resolved through the environment's cache, and an
                // unresolved object makes Allocate return false.
                IMachineObjectData overlappingTarget = this.Environment.GetCachedMachineObjectData(moRef);
                if (overlappingTarget == null) {
                    return false;
                }

                // The allocated resource must have the IOverlappingTarget capability.
                if (!overlappingTarget.MachineObjectDescription.HasCapability("IOverlappingTarget")) {
                    this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                            argument1.Bounds,
                            "IOverlappingTarget",
                            Type.GetScriptObjectTypeDenoter(overlappingTarget.MachineObjectDescription.Name));

                    return false;
                } 

                // The name recorded here is what VisitRelease compares its own resource against.
                OverlapInformation.InvolvedIncubators.Add(overlappingTarget.Name); 
            }

            return true;
        }

        /// <summary>
        /// SetBusy raises its counter first, then checks the time argument, the resource and an
        /// optional ready signal. If Allocate has been seen but no WaitOverlap, a missing
        /// WaitOverlap is reported. Allocate then SetBusy gives that error, while Allocate,
        /// WaitOverlap, SetBusy does not.
        /// </summary>
        private object VisitSetbusy(Call call, object statement) {
            call.OverlappingInformation = new OverlappingInformation();
            call.OverlappingInformation.IsSetbusy = true;

            OverlapInformation.SetbusyCount += 1;

            string time = null;
            if (!this.CheckTimeArgument(call, "time", out time)) {
                return null;
            }

            // The name of the time variable, if the time argument is one, is kept on the call's
            // overlap information.
            call.OverlappingInformation.AnalyzeTimeVariableName = time;

            Argument resourceArgument = null;
            // The resource is required and must be an object with the IInjector capability.
            if (this.DetermineStringParameterValue(call, "resource", true, out resourceArgument)) {
                if (resourceArgument.ArgumentExpression.Value == null) {
                    return null;
                }

                MachineObjectReference moRef = (MachineObjectReference)resourceArgument.ArgumentExpression.Value;
                IMachineObjectData overlappingTarget = this.Environment.GetCachedMachineObjectData(moRef);
                if (overlappingTarget == null) {
                    return null;
                }

                if (!overlappingTarget.MachineObjectDescription.HasCapability("IInjector")) {
                    this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                            resourceArgument.ArgumentExpression.Bounds,
                            "IInjector",
                            Type.GetScriptObjectTypeDenoter(overlappingTarget.MachineObjectDescription.Name));

                    return false;
                }
            }

            Argument readysignalArgument = null;
            // The readySignal argument is optional, and when given it must be an object whose
            // description is InputSignalDescription.
            if (this.DetermineStringParameterValue(call, "readySignal", false, out readysignalArgument)) {
                if (readysignalArgument.ArgumentExpression.Value == null) {
                    return null;
                }

                MachineObjectReference moRef = (MachineObjectReference)readysignalArgument.ArgumentExpression.Value;
                IMachineObjectData inputSignal = this.Environment.GetCachedMachineObjectData(moRef);
                if (inputSignal == null) {
                    return null;
                }

                if (inputSignal.MachineObjectDescription.Name != "InputSignalDescription") {
                    this.Environment.CurrentErrorLogger.AddIncompatibleObjectError(
                            readysignalArgument.ArgumentExpression.Bounds,
                            call.Identifier.Token.String,
                            inputSignal.Name);
                }
            }

            // More than one SetBusy is reported, and DetermineOverlapping also returns true only
            // for exactly one when no WaitOverlap was seen.
            if (OverlapInformation.SetbusyCount > 1) {
                this.Environment.CurrentErrorLogger.AddOverlapTooManySetBusy(call.Bounds);
            }

            if (OverlapInformation.AllocationDepth != 0 || OverlapInformation.WaitOverlapCount != 0) {
                if (OverlapInformation.WaitOverlapCount == 0) {
                    this.Environment.CurrentErrorLogger.AddOverlapMissingWaitOverlapError(call.Bounds);
                }
            }

            return null;
        }

        /// <summary>
        /// Requires exactly one argument with the given name. A non-identifier Integer, Float or
        /// Time quantity argument is accepted without a variable name. An identifier is accepted
        /// and its name returned, and any other expression is reported.
        /// </summary>
        private bool CheckTimeArgument(Call call, string parameterName, out string variableName) {
            variableName = null;
            var timeArgs = call.Arguments.List.Where(p => p.ParameterName.Token.String == parameterName);
            if (timeArgs.Count() != 1) {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(call.Bounds, parameterName);
                return false;
            }

            Expression timeArgExpression = timeArgs.ElementAt(0).ArgumentExpression;
            timeArgExpression.Visit(this);

            // Literals and computed numeric values pass here. Identifiers never do, so their names
            // are always captured below.
            if (!(timeArgExpression is IdentifierExpression) && (timeArgExpression.DataType == "Integer"
                || timeArgExpression.DataType == "Float" || (timeArgExpression.IsQuantity() && timeArgExpression.DataType == "Time"))) {
                return true;
            }

            // An identifier argument provides the variable name the caller stores, whatever the
            // identifier's type is.
            IdentifierExpression expression = timeArgs.ElementAt(0).ArgumentExpression as IdentifierExpression;
            if (expression != null) {
                expression.Visit(this);
                variableName = expression.Literal.Token.String;
            }

            if (variableName == null) {
                this.Environment.CurrentErrorLogger.AddOverlapParameterIsExpression(
                    timeArgs.ElementAt(0).ArgumentExpression.Bounds, call.Identifier.Token.String);

                return false;
            }

            return true;
        }

        /// <summary>
        /// WaitOverlap raises its counter first and records its time variable name on the call.
        /// Only the time argument is checked.
        /// </summary>
        private object VisitWaitoverlap(Call call, object statement) {
            call.OverlappingInformation = new OverlappingInformation();
            call.OverlappingInformation.IsWaitoverlap = true;

            OverlapInformation.WaitOverlapCount += 1;

            string time = null;
            if (!this.CheckTimeArgument(call, "time", out time)) {
                return null;
            }

            call.OverlappingInformation.IncubationTimeVariableName = time;

            return null;
        }

        /// <summary>
        /// Finds the first argument with the given name and requires it to fold to a value. A
        /// missing argument is reported only if mandatory. A valid type without a folded value
        /// gives a warning that it cannot be checked now, and the method returns false. On success
        /// the argument is returned through the out parameter.
        /// </summary>
        private bool DetermineStringParameterValue(
            Call call, String argumentName, bool parameterIsMandatory, out Argument argumentToDetermine) {
            argumentToDetermine = null;

            Argument arg = call.Arguments.List.FirstOrDefault(p => p.ParameterName.Token.String == argumentName);

            if (arg == null) {
                if (parameterIsMandatory) {
                    this.Environment.CurrentErrorLogger.AddNoArgumentForMandatoryParameterError(
                    call.Bounds, call.Identifier.Token.String, argumentName);
                }

                return false;
            }

            arg.ArgumentExpression.Visit(this);

            if (arg.ArgumentExpression.DataType == "Error") {
                return false;
            }

            if (arg.ArgumentExpression.DataType.IsValidType() && arg.ArgumentExpression.Value == null) {
                this.Environment.CurrentErrorLogger.AddValidatingNodeWarning(
                    arg.ArgumentExpression.Bounds,
                    "Not a constant: No check possible at validation time, errors may result in run time failure.");

                return false;
            }

            argumentToDetermine = arg;
            return true;
        }

        /// <summary>
        /// Checks an argument's folded value against the parameter's range and set. Because
        /// &amp;&amp; binds tighter than ||, it returns true when the parameter has neither a range
        /// nor a set, or when the argument has no folded value.
        /// </summary>
        private bool IsArgumentInProcedureParameterSubset(Argument argument, string procedureName) {
            if (argument.Parameter.OptionalRange == null && argument.Parameter.OptionalSet == null || argument.ArgumentExpression.Value == null) {
                //// no problem
                return true;
            }

            if (argument.Parameter.OptionalRange != null) {
                Range range = argument.Parameter.OptionalRange;
                // The bounds are inclusive. With a range of 1 to 10, an argument of 0 is reported
                // and 10 passes.
                if ((bool)OperationExecutor.Do(Operation.LessThan, argument.ArgumentExpression.Value, range.LowValue)
                    || (bool)OperationExecutor.Do(Operation.GreaterThan, argument.ArgumentExpression.Value, range.HighValue)) {
                    // Out-of-range values are reported only for numeric or quantity parameters.
                    if (argument.Parameter.DataType.IsNumericType() || argument.Parameter.DataType.IsQuantityType()) {
                        this.Environment.CurrentErrorLogger.AddArgumentOutOfRangeError(
                            argument.ArgumentExpression.Bounds, false, procedureName,
                            argument.ParameterName.String,
                            argument.ArgumentExpression.Value, range.LowValue, range.HighValue);

                        return false;
                    }
                }
            }

            if (argument.Parameter.OptionalSet != null) {
                Set set = argument.Parameter.OptionalSet;

                // The set test uses the set's own FindAll, and no match is reported only for
                // numeric or quantity parameters.
                if (set.FindAll(argument.ArgumentExpression).Count == 0) {
                    if (argument.Parameter.DataType.IsNumericType() || argument.Parameter.DataType.IsQuantityType()) {
                        this.Environment.CurrentErrorLogger.AddValueNotInSetError(
                            argument.ArgumentExpression.Bounds,
                            argument.ArgumentExpression.ValueToString(),
                            this.SetToString(set.Elements.List));

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Range check for int values, skipped when the description has no bounds. The Integer case
        /// compares against int bounds, so bounds 0 to 100 report 150. The Float case compares the
        /// int against double bounds, and any other type is reported as not implemented.
        /// </summary>
        private void CheckParameterRange(
            bool isActivity,
            string activityName,
            string parameterName,
            string parameterType,
            IParameterDescription parameterDescription,
            SourceBounds bounds,
            int currentValue) {
            if (!parameterDescription.HasBounds) {
                return;
            }

            switch (parameterType) {
                case "Integer":
                {
                    int min = (int)parameterDescription.MinValue;
                    int max = (int)parameterDescription.MaxValue;
                    if (currentValue < min || currentValue > max) {
                        this.Environment.CurrentErrorLogger.AddArgumentOutOfRangeError(
                            bounds, isActivity, activityName, parameterName, currentValue, min, max);
                    }

                    break;
                }

                case "Float":
                {
                    double min = (double)parameterDescription.MinValue;
                    double max = (double)parameterDescription.MaxValue;
                    if (currentValue < min || currentValue > max) {
                        this.Environment.CurrentErrorLogger.AddArgumentOutOfRangeError(
                            bounds, isActivity, activityName, parameterName, currentValue, min, max);
                    }

                    break;
                }

                default:
                    this.Environment.CurrentErrorLogger.AddNotImplementedError(bounds, "Type not supported");
                    break;
            }
        }

        /// <summary>
        /// Range check for double values against double bounds, skipped when the description has no
        /// bounds.
        /// </summary>
        private void CheckParameterRange(
            bool isActivity,
            string activityOrProcedureName,
            string parameterName,
            IParameterDescription parameterDescription,
            SourceBounds bounds,
            double currentValue) {

            if (!parameterDescription.HasBounds) {
                return;
            }

            double min = (double)parameterDescription.MinValue;
            double max = (double)parameterDescription.MaxValue;
            if (currentValue < min || currentValue > max) {
                this.Environment.CurrentErrorLogger.AddArgumentOutOfRangeError(
                    bounds, isActivity, activityOrProcedureName, parameterName, currentValue, min, max);
            }
        }

        /// <summary>
        /// Compares the quantity's SI value against the description's bounds, which are read as SI
        /// values. qmin and qmax convert those bounds back into the argument's unit for the
        /// message. If one unit of the argument is 0.001 SI, SI bounds of 0 to 1 are shown as 0 to
        /// 1000.
        /// </summary>
        private void CheckParameterRange(
            bool isActivity,
            string activityOrProcedureName,
            string parameterName,
            IParameterDescription parameterDescription,
            SourceBounds bounds,
            Quantity currentValue) {

            if (!parameterDescription.HasBounds) {
                return;
            }

            double min = (double)parameterDescription.MinValue;
            double max = (double)parameterDescription.MaxValue;

            Quantity qmin = new Quantity(
                UnitPool.GetUnit(currentValue.Unit.UnitSymbol).ConvertFromSI((double)parameterDescription.MinValue),
                currentValue.Unit.UnitSymbol);

            Quantity qmax = new Quantity(
                UnitPool.GetUnit(currentValue.Unit.UnitSymbol).ConvertFromSI((double)parameterDescription.MaxValue),
                currentValue.Unit.UnitSymbol);

            if (currentValue.ValueSI < min || currentValue.ValueSI > max) {
                this.Environment.CurrentErrorLogger.AddArgumentOutOfRangeError(
                    bounds, isActivity, activityOrProcedureName, parameterName, currentValue, qmin, qmax);
            }
        }

        /// <summary>
        ///     Context check for a for statement.
        /// </summary>
        /// <param name="forStatement">
        ///     for statement to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitForStatement(ForStatement forStatement, object argument) {
            // The start assignment is visited first, so the loop variable is resolved and marked
            // assigned, and its start value must be assignable to Integer.
            forStatement.Assignement.Visit(this);
            if (!OperationTypeChecker.IsAssignCompatible("Integer", forStatement.Assignement.Expression.DataType) && forStatement.Assignement.Expression.DataType != "Error")  {
                this.Environment.CurrentErrorLogger.AddWrongTypeError(
                    forStatement.Assignement.Expression.Bounds, forStatement.Assignement.Expression.DataType, "Integer");
            }

            // The upper bound must also be assignable to Integer, and an Error type is not
            // reported again.
            forStatement.HighExpression.Visit(this);
            if (!OperationTypeChecker.IsAssignCompatible("Integer", forStatement.HighExpression.DataType) && forStatement.HighExpression.DataType != "Error")  {
                this.Environment.CurrentErrorLogger.AddWrongTypeError(
                    forStatement.HighExpression.Bounds, forStatement.HighExpression.DataType, "Integer");
            }

            // A step must be a constant Integer. A constant step of zero is reported, and a
            // non-constant step is reported as needing a constant.
            if (forStatement.OptionalStepExpression != null) {
                forStatement.OptionalStepExpression.Visit(this);
                if (forStatement.OptionalStepExpression.DataType == "Integer") {
                    if (forStatement.OptionalStepExpression.IsConstantValue) {
                        if (forStatement.OptionalStepExpression.Value != null && (int)forStatement.OptionalStepExpression.Value == 0)  {
                            this.Environment.CurrentErrorLogger.AddForLoopStepValueZeroError(
                                forStatement.OptionalStepExpression.Bounds);
                        }
                    } else {
                        this.Environment.CurrentErrorLogger.AddConstantValueExpectedError(
                            forStatement.OptionalStepExpression.Bounds);
                    }
                } else if (forStatement.OptionalStepExpression.DataType != "Error") {
                    this.Environment.CurrentErrorLogger.AddWrongTypeError(
                        forStatement.OptionalStepExpression.Bounds, forStatement.OptionalStepExpression.DataType, "Integer");
                }
            }

            // When the start, the end and the step are all constant, a loop that cannot run gets a
            // warning. For example, 5 to 1 with the default step of 1 is warned, while 5 to 1 with
            // step -1 is not. A non-constant step skips this test.
            if (forStatement.Assignement.Expression.DataType == "Integer"
                && forStatement.HighExpression.DataType == "Integer" && forStatement.Assignement.Expression.Value != null 
                && forStatement.HighExpression.Value != null) {
                int lowvalue = (int)forStatement.Assignement.Expression.Value;
                int highvalue = (int)forStatement.HighExpression.Value;
                int? stepvalue = new Nullable<int>();
                if (forStatement.OptionalStepExpression == null) {
                    stepvalue = 1;
                } else {
                    if (forStatement.OptionalStepExpression.Value != null) {
                        stepvalue = (int)forStatement.OptionalStepExpression.Value;
                    }
                }

                if (stepvalue != null) {
                    if (stepvalue > 0 && stepvalue != null) {
                        if (lowvalue > highvalue) {
                            this.Environment.CurrentErrorLogger.AddForLoopNonExecutionWarning(
                            forStatement.Assignement.Variable.Bounds,
                            forStatement.LowLiteral,
                            forStatement.HighLiteral,
                            forStatement.StepLiteral);
                        }
                    } else if (stepvalue < 0 && stepvalue != null) {
                        if (lowvalue < highvalue) {
                            this.Environment.CurrentErrorLogger.AddForLoopNonExecutionWarning(
                            forStatement.Assignement.Variable.Bounds,
                            forStatement.LowLiteral,
                            forStatement.HighLiteral,
                            forStatement.StepLiteral);
                        }
                    }
                }
            }

            // Loop body statements are visited directly, without opening a new scope.
            if (forStatement.Statements != null) {
                foreach (Statement stmt in forStatement.Statements.List) {
                    stmt.Visit(this);
                }
            }
            return null;
        }

        /// <summary>
        ///     Context check for an if statement.
        /// </summary>
        /// <param name="ifStatement">
        ///     if statement to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitIfStatement(IfStatement ifStatement, object argument) {
            // The guard must be Boolean. On any other type the error is logged and neither branch
            // is visited.
            ifStatement.GuardExpression.Visit(this);
            if (ifStatement.GuardExpression.DataType != "Boolean" && ifStatement.GuardExpression.DataType != "Error") {
                this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                    ifStatement.GuardExpression.Bounds, "Boolean", ifStatement.GuardExpression.DataType);

                return null;
            }

            ifStatement.ThenStatements.Visit(this);

            if (ifStatement.OptionalElseStatements != null) {
                ifStatement.OptionalElseStatements.Visit(this);
            }

            return null;
        }

        /// <summary>
        ///     Context check for an assignment.
        /// </summary>
        /// <param name="assignment">
        ///     assignment to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitAssignement(Assignment assignment, object argument) {
            // The assignment target must resolve and must not be read-only. The cast to
            // VariableDeclaration assumes that a writable declaration is a variable.
            Declaration ds = this.Environment.IdentificationTable.Retrieve(assignment.Variable.Name.Token.String);
            if (ds == null) {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(
                    assignment.Variable.Name.Bounds, assignment.Variable.Name.Token.String);
                return null;
            }

            if (ds.IsReadOnly) {
                this.Environment.CurrentErrorLogger.AddCannotBeUsedAsAnAssignmentTargetError(
                    assignment.Variable.Name.Bounds, assignment.Variable.Name.Token.String);
                return null;
            }

            assignment.Variable.Declaration = (VariableDeclaration)ds;
            // The target is marked assigned before the right side is visited.
            assignment.Variable.Declaration.IsAssigned = true;

            assignment.Expression.Visit(this);
            if (assignment.Expression.DataType == "Error") {
                // An expression typed Error loses its folded value, so nothing later uses a
                // partial result.
                assignment.Expression.Value = null;
                return null;
            }

            string formalVarType = assignment.Variable.Declaration.TypeDenoter.DataType;
            string actualVarType = assignment.Expression.DataType;
            // An incompatible object literal is still accepted when its first accepted type equals
            // the target type. Qualified identifier expressions are never reported here, because
            // their object is known only at run time.
            if (!OperationTypeChecker.IsAssignCompatible(formalVarType, actualVarType)) {
                if (assignment.Expression is ObjectLiteralExpression) {
                    string firstAcceptedType = ExtractTypes(((ObjectLiteralExpression)assignment.Expression).ObjectParameterDescription.EnumValues.EnumValues).FirstOrDefault();
                    if (formalVarType != firstAcceptedType)
                    {
                        this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                            assignment.Expression.Bounds,
                            assignment.Variable.Declaration.TypeDenoter.DataType,
                            assignment.Expression.DataType);
                    }
                } else if (!(assignment.Expression is QualifiedIdentifierExpression)) {
                    this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                        assignment.Expression.Bounds,
                        assignment.Variable.Declaration.TypeDenoter.DataType,
                        assignment.Expression.DataType);
                }
            }

            if (formalVarType == "IVial") {
                assignment.Variable.Declaration.IsAssigned = true;
            }

            // Variables from outside the current scope are collected on the assignment for the
            // procedure's global list. Variables in scope must already be assigned, and each one
            // that is marks the target assigned.
            foreach (string variableName in assignment.Expression.GlobalVariables) {
                if (!this.Environment.IdentificationTable.IsInCurrentScope(variableName)) {
                    assignment.GlobalVariables.Add(variableName);
                } else {
                    VariableDeclaration variableDeclaration =
                        (VariableDeclaration)this.Environment.IdentificationTable.Retrieve(variableName);

                    if (variableDeclaration.IsAssigned) {
                        ((VariableDeclaration)ds).IsAssigned = true;
                    } else {
                        this.Environment.CurrentErrorLogger.AddUseOfUnassignedVariableError(assignment.Bounds, variableName);
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///     Context check for a return statement.
        /// </summary>
        /// <param name="returnStatement">
        ///     return statement to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitReturnStatement(ReturnStatement returnStatement, object argument) {
            returnStatement.Expression.Visit(this);

            return null;
        }

        /// <summary>
        ///     Context check for a raise statement.
        /// </summary>
        /// <param name="raiseStatement">
        ///     raise statement to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitRaiseStatement(RaiseStatement raiseStatement, object argument) {
            // Only names in the catchable exception list can be raised.
            if (!this.catchableExceptions.Contains(raiseStatement.Identifier.String)) {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(
                    raiseStatement.Identifier.Bounds, raiseStatement.Identifier.String);
            }

            return null;
        }

        /// <summary>
        ///     Context check for an empty statement.
        /// </summary>
        /// <param name="emptyStatement">
        ///     empty statement to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitEmptyStatement(EmptyStatement emptyStatement, object argument) {
            return null;
        }

        /// <summary>
        ///     Context check for a argument.
        /// </summary>
        /// <param name="singleArgument">
        ///     single argument to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitArgument(Argument singleArgument, object argument) {
            return null;
        }

        /// <summary>
        ///     Context check for a variable.
        /// </summary>
        /// <param name="variable">
        ///     actual parameter to be visited
        /// </param>
        /// <param name="arguement">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     the data type of the variable
        /// </returns>
        public object VisitVariable(Variable variable, object arguement) {
            // The type comes from the environment's parameter description. It is written onto the
            // declaration's shared type denoter, so every variable of the same declaration group
            // sees the new type.
            variable.Declaration.TypeDenoter.DataType = this.GetTypeOfVariable(variable.Name);
            return variable.Declaration.TypeDenoter.DataType;
        }

        /// <summary>
        ///     Context check for the begin and end statement.
        /// </summary>
        /// <param name="blockStatement">
        ///     begin and end statement to be visited
        /// </param>
        /// <param name="arguement">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitBlockStatement(BlockStatement blockStatement, object arguement) {
            // Statements are visited first, then the specific handlers, then the common handler if
            // there is one.
            foreach (Statement statement in blockStatement.Statements.List) {
                statement.Visit(this);
            }

            blockStatement.ExceptionHandlers.Visit(this);

            if (blockStatement.CommonExceptionHandler != null) {
                blockStatement.CommonExceptionHandler.Visit(this);
            }

            return null;
        }

        /// <summary>
        ///     Context check for an exeption handler.
        /// </summary>
        /// <param name="handler">
        ///     exception handler to be visited
        /// </param>
        /// <param name="arguement">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitExceptionHandler(ExceptionHandler handler, object arguement) {
            // A common handler's statements are visited once. In a specific handler the statements
            // are visited once for each listed exception name, so a handler naming two exceptions
            // has its body checked twice.
            if (handler.IsCommonExceptionHandler) {
                foreach (Statement statement in handler.Statements.List) {
                    statement.Visit(this);
                }
            } else {
                foreach (Identifier identifier in handler.Identifiers.List) {
                    if (!this.catchableExceptions.Contains(identifier.String)) {
                        this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(identifier.Bounds, identifier.String);
                    }

                    foreach (Statement statement in handler.Statements.List) {
                        statement.Visit(this);
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///     Context check for identifier expression.
        /// </summary>
        /// <param name="expression">
        ///     idenfifier expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitIdentifierExpression(IdentifierExpression expression, object argument) {
            // Resolves the name in the table, and an unknown name is reported and typed Error.
            expression.Declaration = this.Environment.IdentificationTable.Retrieve(expression.Literal.Token.String);
            if (expression.Declaration == null) {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(expression.Bounds, expression.Literal.Token.String);
                expression.DataType = "Error";
                return null;
            }

            // Constant declarations pass their folded value to the expression, and this is how
            // constants fold into larger expressions.
            if (expression.Declaration.IsConstantValue)
            {
                expression.Value = expression.Declaration.Value;
            }

            if (expression.Declaration is VariableDeclaration) {
                // Every variable reference is recorded as a global variable use. Assignments and
                // procedures later decide which of these really come from outside the current
                // scope.
                expression.GlobalVariables.Add(expression.Literal.Token.String);
            }

            expression.IsConstantValue = expression.Declaration.IsConstantValue;
            expression.DataType = expression.Declaration.TypeDenoter.DataType;

            return null;
        }

        public object VisitQualifiedIdentifierExpression(QualifiedIdentifierExpression expression, object argument) {
            // A two-part name on an object constant resolves its child by name and takes the
            // child's reference as the expression value. Storage locations give only Unknown or
            // Polymorphic, since their object is chosen at run time.
            expression.Declaration = this.Environment.IdentificationTable.Retrieve(expression.IdentifierList.List[0].Token.String);
            // An unknown first part is reported and typed Error.
            if (expression.Declaration == null) {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(
                    expression.Bounds,
                    expression.IdentifierList.List[0].Token.String);
                expression.DataType = "Error";
                return null;
            }

            // A storage location whose type already failed makes the expression Error without
            // another report.
            if (expression.Declaration is StorageLocationDeclaration && ((StorageLocationDeclaration)expression.Declaration).DataType == "Error") {
                expression.DataType = "Error";
                return null;
            }

            if (expression.Declaration is StorageLocationDeclaration) {
                if (!(((StorageLocationDeclaration)expression.Declaration).Description is ScriptParameterDescription<MachineObjectReference>)) {
                    expression.DataType = "Unknown";
                    return null;
                } else {
                    expression.DataType = "Polymorphic";
                    return null;
                }
            } else {
                if (expression.Declaration.Value is MachineObjectReference)
                {
                    MachineObjectReference mr = (MachineObjectReference)expression.Declaration.Value;

                    // Only object references are looked up further. Other references, such as
                    // capability references, return leaving the DataType as it was.
                    if (mr.IsObjectReference)
                    {
                        IMachineObjectData data = this.Environment.GetCachedMachineObjectData(mr);

                        // The child is found by the second identifier only, matched by exact
                        // object name. Any further parts of the name are not looked at.
                        MachineObjectReference child = data.Children.FirstOrDefault(c => c.ObjectName == expression.IdentifierList.List[1].Token.String);
                        if (child != null)
                        {
                            expression.DataType = Type.GetScriptObjectTypeDenoter(child.DescriptionName);
                            expression.Value = child;
                        }
                        else
                        {
                            this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(
                                expression.IdentifierList.List[1].Bounds,
                                expression.IdentifierList.List[1].Token.String);

                            expression.DataType = "Error";
                            return null;
                        }
                    }

                    return null;
                }

                // A constant whose value is not a machine object reference cannot be qualified,
                // and this throws.
                throw new NotImplementedException("Type not implemented");
            }
        }

        /// <summary>
        ///     Context check for integer literal expression.
        /// </summary>
        /// <param name="expression">
        ///     integer literal expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitIntegerLiteralExpression(IntegerLiteralExpression expression, object argument) {
            try {
                // The literal is parsed with invariant culture. On overflow the error is logged
                // and the expression keeps no value.
                expression.Value = int.Parse(expression.Literal.String, CultureInfo.InvariantCulture);
            } catch (OverflowException) {
                this.Environment.CurrentErrorLogger.AddOverflowError(
                    expression.Bounds, expression.Literal.String, int.MinValue + 1, int.MaxValue);
            }

            return null;
        }

        /// <summary>
        ///     Context check for float literal expression.
        /// </summary>
        /// <param name="expression">
        ///     float literal expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitFloatLiteralExpression(FloatLiteralExpression expression, object argument) {
            try {
                // Float literals are parsed with invariant culture. An overflow is reported
                // against the full double range, and no value is set.
                expression.Value = double.Parse(expression.Literal.String, CultureInfo.InvariantCulture);
            } catch (OverflowException) {
                this.Environment.CurrentErrorLogger.AddOverflowError(
                    expression.Bounds, expression.Literal.String, double.MinValue, double.MaxValue);
            }

            return null;
        }

        /// <summary>
        ///     Context check for boolean literal expression.
        /// </summary>
        /// <param name="expression">
        ///     boolean literal expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitBooleanLiteralExpression(BooleanLiteralExpression expression, object argument) {
            try {
                // bool.Parse accepts "true" and "false" in any letter case. Any other text is
                // logged as an internal error.
                expression.Value = bool.Parse(expression.Literal.String);
            } catch (FormatException) {
                this.Environment.CurrentErrorLogger.AddInternalError(
                    string.Format(CultureInfo.InvariantCulture, "Boolean literal '{0}' not parsable", expression.Literal));
            }

            return null;
        }

        /// <summary>
        ///     Context check for enumeration literal expression.
        /// </summary>
        /// <param name="expression">
        ///     enumeration literal expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitEnumerationLiteralExpression(EnumerationLiteralExpression expression, object argument) {
            string literal = expression.Literal.String;
            // Drops the first and last characters of the literal, its delimiters, so a
            // five-character literal gives its middle three characters.
            expression.Value = new StringBuilder().Append(literal).ToString(1, literal.Length - 2);

            return null;
        }

        /// <summary>
        ///     Context check for quantity literal expression.
        /// </summary>
        /// <param name="expression">
        ///     quantity literal expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitQuantityLiteralExpression(QuantityLiteralExpression expression, object argument) {
            try {
                // The number is parsed with invariant culture and paired with the unit text to
                // make a Quantity. On overflow the expression keeps no value.
                double val = double.Parse(expression.Literal.String, CultureInfo.InvariantCulture);
                expression.Value =
                    new Quantity(
                        (double)OperationTypeChecker.ToSuperSetValue(typeof(double), val),
                        expression.PhysicalUnit.String);
            } catch (OverflowException) {
                this.Environment.CurrentErrorLogger.AddOverflowError(
                    expression.Bounds, expression.Literal.String, double.MinValue, double.MaxValue);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a machine object literal expression.
        /// </summary>
        /// <param name="expression">
        ///     machine object literal expression to be visited
        /// </param>
        /// <param name="argument">
        ///     None
        /// </param>
        /// <returns>
        ///     None
        /// </returns>
        public object VisitObjectLiteralExpression(ObjectLiteralExpression expression, object argument) {
            // The none literal has type None and no folded value.
            if (expression.IsNone) {
                expression.DataType = "None";
                return null;
            }

            // The first part must match exactly one machine object by name, and GetUniqueObject
            // reports a missing or ambiguous name.
            IMachineObjectData mod = this.GetUniqueObject(expression.Literal[0]);
            if (mod == null) {
                expression.DataType = "Error";
                return null;
            }

            expression.Value = mod.GetReference();
            expression.DataType =
                Type.GetScriptObjectTypeDenoter(mod.MachineObjectDescription.Name);

            // Each further part is first looked up as a child object, which becomes the new
            // parent. If no child matches, it is looked up as a parameter of the current object,
            // and the expression becomes an object parameter with no folded value. The parent is
            // not advanced in that case.
            foreach (Identifier child in expression.Literal.Skip(1)) {
                IMachineObjectData childMod = this.GetUniqueObject(mod, child);

                if (childMod == null) {
                    expression.ObjectParameterDescription = GetParameterDescription(mod, child);
                    if (expression.ObjectParameterDescription == null) {
                        expression.DataType = "Error";
                        return null;
                    }
                    
                    expression.Value = null;

                    expression.IsObjectParameter = true;
                    expression.ObjectData = mod;
                    expression.DataType = Type.ToDataType(expression.ObjectParameterDescription);
                } else {
                    expression.IsObjectParameter = false;
                    expression.Value = childMod.GetReference();
                    expression.DataType =
                        Type.GetScriptObjectTypeDenoter(childMod.MachineObjectDescription.Name);

                    mod = childMod;
                }
            }

            // An object with the ITool capability may be named only by its own single-part name,
            // and a multi-part path to it is reported.
            if (mod.MachineObjectDescription.Capabilities.Contains("ITool")) {
                if (expression.Literal.Count > 1)
                {
                    this.Environment.CurrentErrorLogger.AddAbsolutePathForToolsNotAllowedError(expression.Bounds);
                }
            }

            return null;
        }

        /// <summary>
        /// Script names write spaces as "%20", which is turned back into a space before the lookup.
        /// Zero matches is reported as no such object and several as ambiguous, and both return
        /// null.
        /// </summary>
        private IMachineObjectData GetUniqueObject(Identifier identifier) {
            string moName = identifier.String.Replace(EscapedSpaceCharacter, " ");

            var mos = this.machineDataServiceWrapper.GetMachineObjectByName(moName);
            int count = mos.Count();

            switch (count) {
                case 1:
                    return mos.FirstOrDefault();
                case 0:
                    this.Environment.CurrentErrorLogger.AddNoSuchMachineObjectError(
                        identifier.Bounds, identifier.String);
                    return null;
                default:
                    this.Environment.CurrentErrorLogger.AddAmbiguousMachineObjectError(
                        identifier.Bounds, identifier.String);
                    return null;
            }
        }

        /// <summary>
        /// Only child entries that are object references count. No match is reported only when the
        /// parent has at least one child. The caller then tries the name as a parameter.
        /// </summary>
        private IMachineObjectData GetUniqueObject(IMachineObjectData mod, Identifier identifier) {
            string moName = identifier.String.Replace(EscapedSpaceCharacter, " ");

            var mos = mod.Children.Where((p => p.IsObjectReference && p.ObjectName == moName));
            int count = mos.Count();

            switch (count) {
                case 1:
                    // The single matching reference is resolved through the environment's cache to
                    // full object data.
                    return this.Environment.GetCachedMachineObjectData(mos.FirstOrDefault());
                case 0:
                    if (mod.Children.Count() > 0) {
                        this.Environment.CurrentErrorLogger.AddNoSuchMachineObjectError(
                            identifier.Bounds, identifier.String);
                    }

                    return null;
                default:
                    this.Environment.CurrentErrorLogger.AddAmbiguousMachineObjectError(
                        identifier.Bounds, identifier.String);
                    return null;
            }
        }

        /// <summary>
        /// Returns the parameter description whose name matches exactly once, after the same "%20"
        /// conversion, and null when there are none or several.
        /// </summary>
        private static IParameterDescription GetParameterDescription(IMachineObjectData mod, Identifier identifier) {
            string moName = identifier.String.Replace(EscapedSpaceCharacter, " ");

            var pds = mod.MachineObjectDescription.ParameterDescriptions.Where((p => p.Name == moName));
            int count = pds.Count();

            switch (count) {
                case 1:
                    return pds.FirstOrDefault();
                case 0:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gives a type name only when the parameter's options hold exactly one machine object
        /// reference, and null otherwise.
        /// </summary>
        private static string GetParameterType(IParameterDescription pd, SourceBounds bounds) {
            var pds = pd.EnumValues.EnumValues.Where(p => p is MachineObjectReference);
            int count = pds.Count();

            string typeDenoter;

            switch (count)
            {
                case 1:
                    typeDenoter = Type.GetScriptObjectTypeDenoter(((MachineObjectReference)pds.FirstOrDefault()).DescriptionName);
                    return Type.ToDataType(typeDenoter);
                case 0:
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        ///     Context check for string literal expression.
        /// </summary>
        /// <param name="expression">
        ///     string literal expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitStringLiteralExpression(StringLiteralExpression expression, object argument) {
            string literal = expression.Literal.String;
            // Drops the surrounding quote characters and turns each backslash-quote pair into a
            // plain quote. A literal written as "a\"b" yields a"b.
            expression.Value =
                new StringBuilder().Append(literal).ToString(1, literal.Length - 2).Replace("\\\"", "\"");
            return null;
        }

        /// <summary>
        /// Folds an evaluable expression in place. Integer division by zero and overflow are
        /// reported as validation errors. A double or quantity result of infinity, as when a
        /// nonzero double is divided by 0.0, is also reported as division by zero, and the folded
        /// value is cleared.
        /// </summary>
        private void EvaluateExpression(Expression expression) {
            if (!(expression is IEvaluable)) {
                return;
            }

            try {
                ((IEvaluable)expression).EvaluateValue();
            } catch (DivideByZeroException) {
                this.Environment.CurrentErrorLogger.AddDivisionByConstantZeroError(expression.Bounds);
                return;
            } catch (OverflowException) {
                this.Environment.CurrentErrorLogger.AddOperationOverflowsAtValidationTimeError(expression.Bounds);
                return;
            }

            if ((expression.Value is double && double.IsInfinity((double)expression.Value)) ||
                (expression.Value is Quantity && double.IsInfinity(((Quantity)expression.Value).ValueSI))) {
                this.Environment.CurrentErrorLogger.AddDivisionByConstantZeroError(expression.Bounds);
                expression.Value = null;
            }
        }

        /// <summary>
        ///     Context check for a binary expression.
        /// </summary>
        /// <param name="expression">
        ///     binary expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitBinaryExpression(BinaryExpression expression, object argument) {
            // Both operands are visited before any check, and an Error in either makes the whole
            // expression Error without another report.
            expression.LeftOperand.Visit(this);
            expression.RightOperand.Visit(this);

            if (expression.LeftOperand.DataType == "Error" || expression.RightOperand.DataType == "Error")
            {
                expression.DataType = "Error";
                return null;
            }

            // An operand that names a type gets the pseudo type "DataType", which the Is operator
            // expects on its right side.
            string rightType = expression.RightOperand is IdentifierExpression && ((IdentifierExpression)expression.RightOperand).Declaration is TypeDeclaration ? "DataType" : expression.RightOperand.DataType;
            string leftType = expression.LeftOperand is IdentifierExpression && ((IdentifierExpression)expression.LeftOperand).Declaration is TypeDeclaration ? "DataType" : expression.LeftOperand.DataType;

            // When the left operand is a set-restricted parameter and the right is an enumeration
            // literal, the right type becomes the type of the named set element. With a set {1 =
            // <low>}, comparing against low uses Integer.
            if (expression.LeftOperand is IdentifierExpression && expression.RightOperand.DataType == "Enumeration")
            {
                Declaration ds = ((IdentifierExpression)expression.LeftOperand).Declaration;
                if (ds is FormalParameterDeclaration) {
                    FormalParameterDeclaration fpd = (FormalParameterDeclaration)ds;
                    if (fpd.OptionalSet != null)
                    {
                        SetElement element = fpd.OptionalSet.Elements.List.Find(s => s.OptionalName != null && (string)s.OptionalName.Value == (string)expression.RightOperand.Value);
                        if (element != null)
                        {
                            rightType = element.Expression.DataType;
                        }
                        
                    }
                }
                
            }

            expression.DataType = OperationTypeChecker.GetExpectedResultType(
                expression.Operation, leftType, rightType);

            // For Is, a type name on the left is reported as expression expected, and a value on
            // the right as type expected. Other operators report an operator that does not apply
            // to the two types.
            if (expression.DataType == "Error") 
            {
                if (expression.Operation == Operation.Is) {
                if (leftType == "DataType") {
                    this.Environment.CurrentErrorLogger.AddExpressionExpectedError(expression.Bounds);
                }

                if (rightType != "DataType") {
                    this.Environment.CurrentErrorLogger.AddTypeExpectedError(expression.Bounds);
                }
                } else {
                    this.Environment.CurrentErrorLogger.AddOperatorNotApplicableError(
                        expression.Bounds, expression.OperatorLiteral,
                        expression.LeftOperand.DataType, rightType);
                }

                return null;
            }

            // Global variable uses of both operands are merged. The result is constant only if
            // both operands are, and it is folded only when both also have values.
            expression.GlobalVariables.AddRange(expression.LeftOperand.GlobalVariables);
            expression.GlobalVariables.AddRange(expression.RightOperand.GlobalVariables);
            expression.IsConstantValue = expression.LeftOperand.IsConstantValue && expression.RightOperand.IsConstantValue;
            if (expression.IsConstantValue && expression.LeftOperand.Value != null && expression.RightOperand.Value != null)
            {
                this.EvaluateExpression(expression);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a unary expression.
        /// </summary>
        /// <param name="expression">
        ///     unary xpression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitUnaryExpression(UnaryExpression expression, object argument) {
            // An Error operand makes the whole expression Error without another report.
            expression.Operand.Visit(this);
            if (expression.Operand.DataType == "Error") {
                expression.DataType = "Error";
                return null;
            }

            // The result type depends on the operator and the operand type, and Error means the
            // operator does not apply.
            expression.DataType = OperationTypeChecker.GetExpectedResultType(expression.Operation, expression.Operand.DataType);

            if (expression.DataType == "Error") {
                this.Environment.CurrentErrorLogger.AddOperatorNotApplicableError(
                expression.Bounds, expression.OperatorLiteral, expression.Operand.DataType);
                return null;
            }

            // Global uses and constancy carry over from the operand, and a constant operand with a
            // value is folded.
            expression.GlobalVariables.AddRange(expression.Operand.GlobalVariables);
            expression.IsConstantValue = expression.Operand.IsConstantValue;
            if (expression.IsConstantValue && expression.Operand.Value != null) {
                this.EvaluateExpression(expression);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a primary expression.
        /// </summary>
        /// <param name="expression">
        ///     primary expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitPrimaryExpression(PrimaryExpression expression, object argument) {
            // A primary expression takes its inner expression's type, value and constancy
            // unchanged.
            expression.Expression.Visit(this);
            expression.DataType = expression.Expression.DataType;
            expression.Value = expression.Expression.Value;
            expression.IsConstantValue = expression.Expression.IsConstantValue;
            return null;
        }

        /// <summary>
        ///     Context check for a variable expression.
        /// </summary>
        /// <param name="expression">
        ///     variable expression to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     None
        /// </returns>
        public object VisitVariableExpression(VariableExpression expression, object argument) {
            // Variable expressions are not handled by this visitor, and reaching one throws.
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Context check for a array element expression.
        /// </summary>
        /// <param name="expression">arrayelement expression to be visited</param>
        /// <param name="argument">None</param>
        /// <returns>null</returns>
        public object VisitArrayElementExpression(ArrayElementExpression expression, object argument) {
            // The index must be Integer, and a constant index is kept for the bounds check at the
            // end.
            expression.IndexExpression.Visit(this);

            int? x = null;

            if (expression.IndexExpression.DataType == "Integer")
            {
                if (expression.IndexExpression.Value != null)
                {
                    x = (int)expression.IndexExpression.Value;
                }
            }
            else if (expression.IndexExpression.DataType != "Error")
            {
                this.Environment.CurrentErrorLogger.AddIncompatibleTypesError(
                    expression.IndexExpression.Bounds, "Integer",
                    expression.IndexExpression.DataType);
            }

            expression.Array.Visit(this);
            MachineObjectReference capability = null;

            // The indexed part may be an object literal, which gives the reference and type
            // directly, or an identifier resolved through the table. Any other node is reported as
            // a wrong indexing type.
            if (expression.Array is ObjectLiteralExpression) {
                ObjectLiteralExpression x1 = (ObjectLiteralExpression)expression.Array; 
                capability = (MachineObjectReference)x1.Value;
                expression.DataType = x1.DataType;
            } else if (expression.Array is Identifier) {
                Identifier identifier1 = (Identifier)expression.Array;
                expression.ArrayDeclaration = this.Environment.IdentificationTable.Retrieve(identifier1.Token.String);
                if (expression.ArrayDeclaration != null) {
                    if (expression.ArrayDeclaration.TypeDenoter.DataType.IsObjectType()) {
                        capability = (MachineObjectReference)expression.ArrayDeclaration.Value;
                        expression.DataType = expression.ArrayDeclaration.TypeDenoter.DataType;
                    } else {
                        expression.DataType = "Error";
                        this.Environment.CurrentErrorLogger.AddWrongIndexingType(
                            expression.Array.Bounds, expression.ArrayDeclaration.TypeDenoter.DataType);
                    }
                } else {
                    expression.DataType = "Error";
                    this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(
                        identifier1.Bounds, identifier1.Token.String);
                }
            } else {
                this.Environment.CurrentErrorLogger.AddWrongIndexingType(
                    expression.Array.Bounds, expression.DataType);

                expression.DataType = "Error";
                return null;
            }

            // Only object types go on to the indexability test, and an Error or non-object type
            // stops here.
            if (expression.DataType == "Error" || !Type.IsObjectType(expression.DataType)) {
                return null;
            }

            // The type's descriptor gives a capability or description reference, which is then
            // looked up in machine data.
            object dotNetType = Type.ToDotNetType(expression.DataType);
            MachineObjectReference mr = null;

            if (dotNetType is CapabilityDescriptionData) {
                mr = ((CapabilityDescriptionData)dotNetType).GetReference();
            } else if (dotNetType is MachineObjectDescriptionData) {
                mr = ((MachineObjectDescriptionData)dotNetType).GetReference();
            }

            if (mr.IsCapabilityReference) {
                ICapabilityDescriptionData cp = this.machineDataServiceWrapper.GetCapabilityDescription(mr.CapabilityName);
                // An object is indexable when it implements IIndexableComposite,
                // IVolatileVialFactory or IVolatileObjectFactory, and the element then gets the
                // type Vial.
                if (cp.Implements("IIndexableComposite") || cp.Implements("IVolatileVialFactory") || cp.Implements("IVolatileObjectFactory")) {
                    expression.DataType = "Vial";
                } else {
                    this.Environment.CurrentErrorLogger.AddNotAnIndexableType(expression.Bounds, expression.DataType);
                    expression.DataType = "Error";
                    return null;
                }
            } else {
                IMachineObjectDescriptionData mo = this.machineDataServiceWrapper.GetMachineObjectDescription(mr.DescriptionName);
                if (mo.HasCapability("IIndexableComposite") || mo.HasCapability("IVolatileVialFactory") || mo.HasCapability("IVolatileObjectFactory")) {
                    expression.DataType = "Vial";
                } else {
                    this.Environment.CurrentErrorLogger.AddNotAnIndexableType(expression.Bounds, expression.DataType);
                    expression.DataType = "Error";
                    return null;
                }
            }

            // A constant index is checked against the range 1 to 10000 only when the indexed part
            // supplied a reference value.
            if (x.HasValue && capability != null) {
                if (x < 1 || x > 10000) {
                    this.Environment.CurrentErrorLogger.AddArrayIndexOutOfRangeError(
                        expression.Bounds, x.ToString(), 1, 10000);
                }
            }

            return null;
        }

        /// <summary>
        ///     Context check for function Call.
        /// </summary>
        /// <param name="expression">
        ///     function call to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitFunctionCall(FunctionCallExpression expression, object argument) {
            // The inner call is visited first and sets the call type. An Error call type makes the
            // expression Error.
            expression.Call.Visit(this);

            if (expression.Call.Type == CallType.Error) {
                expression.DataType = "Error";
                return null;
            }

            // An activity used as a value needs exactly one output parameter, whose value type
            // becomes the expression type. No outputs means no value, and several are reported as
            // not implemented.
            if ((expression.Call.Type & CallType.Activity) == CallType.Activity) {
                switch (expression.Call.ActivityDescription.OutputParameterDescriptions.Count()) {
                    case 0:
                        expression.DataType = "Error";
                        this.Environment.CurrentErrorLogger.AddDoesNotReturnAValue(expression.Call.Bounds);
                        break;
                    case 1:
                        expression.Call.Type |= CallType.Function;
                        System.Type type = expression.Call.ActivityDescription.OutputParameterDescriptions.FirstOrDefault().ValueType;

                        expression.DataType = Type.ToDataType(type);

                        if (expression.DataType == "Error") {
                            this.Environment.CurrentErrorLogger.AddNotImplementedError(expression.Call.Bounds, type.ToString());
                        }

                        break;
                    default:
                        expression.DataType = "Error";
                        this.Environment.CurrentErrorLogger.AddNotImplementedError(expression.Call.Bounds, "Too many return values");
                        break;
                }

                return null;
            } else if ((expression.Call.Type & CallType.BuiltIn) == CallType.BuiltIn) {
                // Built-ins supply their return type from the call, so Allocate gives Integer or
                // Error.
                expression.Value = expression.Call.ReturnValue;
                expression.DataType = expression.Call.ReturnDataType;
                return null;
            } else if ((expression.Call.Type & CallType.Procedure) == CallType.Procedure) {
                // A procedure used as a value must declare a return type, which becomes the
                // expression type, and the call gets the Function flag.
                if (expression.Call.ProcedureDeclaration.Heading.FormalParameterSection.OptionalReturnType == null) {
                    expression.DataType = "Error";
                    this.Environment.CurrentErrorLogger.AddDoesNotReturnAValue(expression.Call.Bounds);
                } else {
                    expression.Call.Type |= CallType.Function;
                    expression.DataType =
                        expression.Call.ProcedureDeclaration.Heading.FormalParameterSection.OptionalReturnType.DataType;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        ///     Context check for a norm literal.
        /// </summary>
        /// <param name="literal">
        ///     norm literal to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitIdentifier(Identifier literal, object argument) {
            return null;
        }

        /// <summary>
        ///     Context check for a enumeration literal.
        /// </summary>
        /// <param name="literal">
        ///     enumeration literal to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitEnumerationLiteral(EnumerationLiteral literal, object argument) {
            return null;
        }

        /// <summary>
        ///     Context check for a physical unit literal.
        /// </summary>
        /// <param name="literal">
        ///     physical unit literal to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitPhysicalUnit(PhysicalUnit literal, object argument) {
            return null;
        }

        /// <summary>
        ///     Context check for a Type denoter
        /// </summary>
        /// <param name="type">
        ///     Type denoter to be visited
        /// </param>
        /// <param name="argument">
        ///     No function intended
        /// </param>
        /// <returns>
        ///     Null
        /// </returns>
        public object VisitTypeDenoter(TypeDenoter type, object argument)
        {
            // Only the first part of the denoter decides the type, and an unknown name is reported
            // and typed Error.
            type.DataType = Type.ToDataType(type.Denoter.List[0].Token.String);
            if (type.DataType == "Error") {
                this.Environment.CurrentErrorLogger.AddUnknownDataTypeError(type.Bounds, type.String);
            }

            return null;
        }

        /// <summary>
        ///     Context check for a Physical unit literal in range
        /// </summary>
        /// <param name="literal">
        ///     Physical unit literal to be visited
        /// </param>
        /// <param name="argument">
        ///     optional argument
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public object VisitPhysicalUnitLiteral(PhysicalUnit literal, object argument) {
            return null;
        }

        /// <summary>
        /// Maps CLR types to script type names: int to Integer, double to Float, bool to Boolean,
        /// string to String, Enumeration of string to Set, MachineObjectReference to Object, and
        /// Vector to Vector. Any other type throws.
        /// </summary>
        private static string GetDataTypeFromType(System.Type type) {
            if (type.Equals(typeof(int))) {
                return "Integer";
            }

            if (type.Equals(typeof(double))) {
                return "Float";
            }

            if (type.Equals(typeof(bool))) {
                return "Boolean";
            }

            if (type.Equals(typeof(string))) {
                return "String";
            }

            if (type.Equals(typeof(Enumeration<string>))) {
                return "Set";
            }

            if (type.Equals(typeof(MachineObjectReference))) {
                return "Object";
            }

            if (type.Equals(typeof(Telbezo.Palplus.Base.Mathematics.Vector))) {
                return "Vector";
            }

            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "Unsupported data type: {0}", type));
        }

        /// <summary>
        /// Looks the name up as an environment parameter under its qualified name and converts the
        /// description to a type name. An unknown name is reported and gets "Unresolvable", and a
        /// description with no script type is reported as not implemented.
        /// </summary>
        private string GetTypeOfVariable(Identifier name) {
            string dataType;
            string qualifiedName = Scope.CreateQualified(name.Token.String);
            if (this.Environment.HasParameter(qualifiedName)) {
                IParameterDescription pd = this.Environment.GetParameterDescription(qualifiedName);
                dataType = Type.ToDataType(pd);
                if (dataType == "Error") {
                    this.Environment.CurrentErrorLogger.AddNotImplementedError(name.Bounds, pd.Name);
                }
            } else {
                this.Environment.CurrentErrorLogger.AddCannotResolveSymbolError(name.Bounds, name.Token.String);
                dataType = "Unresolvable";
            }

            return dataType;
        }

        /// <summary>
        ///     This enumeration represents the elements,
        ///     that contain a description of the current set element, and can be checked.
        /// </summary>
        private enum SetElementCheck {
            /// <summary>represents a description of what a value has to fulfill.</summary>
            Value,

            /// <summary>represents a description of what a name has to fulfill.</summary>
            Name,
        }

        #endregion
    }
}
