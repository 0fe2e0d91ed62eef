/*
 * Turns an abstract syntax tree back into script text by walking it as an IVisitor and writing
 * each construct to a TextWriter. Each Visit method writes its own keywords, visits child nodes
 * with a null argument and returns null, so the output order is simply the order of those writes
 * and child visits. The only state shared across calls is indentationLevel, which every method
 * that raises it lowers again before it returns. Line breaks go through WriteNewLine and
 * WriteOnNewLine, which add the current indentation after the break. The writer is not flushed or
 * closed here; that is left to the caller.
 */
#region using

using System;
using System.Globalization;
using System.IO;

using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.Implementation;

#endregion

namespace Telbezo.Palplus.SampleLibrary.Visitors
    {
    /// <summary>
    /// Visits an abstract syntax tree and generates a script
    /// </summary>
    internal sealed class PrinterVisitor: IVisitor
        {
        #region Constants section
        /// <summary>
        /// Blanks per indentation level; IndentationBlanks multiplies it by indentationLevel, so
        /// level 2 gives 6 blanks.
        /// </summary>
        private const int numberOfIndentationBlanks = 3;
        #endregion

        #region Private data members
        /// <summary>
        /// Target of every write; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly TextWriter stream;
        /// <summary>
        /// Current nesting depth. It must never go below zero, because IndentationBlanks would then
        /// pass a negative count to the string constructor and throw.
        /// </summary>
        private int indentationLevel;
        #endregion

        #region Properties section
        public TextWriter Stream
            {
            get { return stream; }
            }
        #endregion

        #region Constructors section
        /// <summary>
        /// Initializes a new instance of the <see cref="PrinterVisitor"/> class.
        /// </summary>
        /// <param name="stream">The stream.</param>
        public PrinterVisitor(TextWriter stream)
            {
            this.stream = stream;
            }
        #endregion

        #region IVisitor Members

        public ParserEnvironment Environment
            {
            get { throw new NotImplementedException("Not implemented for this visitor by intention"); }
            }

        /// <summary>
        /// Prints the elements one after another with no separator. Methods that need commas or
        /// line breaks between elements walk the list themselves instead of calling this.
        /// </summary>
        public object VisitListNode<TElement>(ListNode<TElement> list, object argument) where TElement : Node
            {
            foreach (TElement element in list.List)
                {
                element.Visit(this, null);
                }
            return null;
            }

        /// <summary>
        /// Writes "module", the name and a line break, then the procedure declarations one level
        /// deeper. The level is lowered before "end", so "end" lines up under "module".
        /// </summary>
        public object VisitModule(Module module, object argument)
            {
            Write("module ");
            module.Identifier.Visit(this, null);
            WriteNewLine();

            indentationLevel++;
            module.ProcedureDeclarationList.Visit(this, null);
            indentationLevel--;

            WriteOnNewLine("end");
            return null;
            }

        /// <summary>
        /// The declaration section is optional. When it is present, the level is raised before the
        /// first line break so those declarations are indented, and lowered before the second, so
        /// the statement body starts at the program's own level. The heading's parameter section
        /// has already ended its line.
        /// </summary>
        public object VisitProgram(Program program, object argument)
            {
            Write("program ");
            program.Heading.Visit(this, null);

            if (program.OptionalDeclarationSection != null)
                {
                indentationLevel++;
                WriteNewLine();

                program.OptionalDeclarationSection.Visit(this, null);

                indentationLevel--;
                WriteNewLine();
                }

            program.StatementBody.Visit(this, null);

            return null;
            }

        /// <summary>
        /// The heading ends with a line break (see VisitFormalParameterSection), so "begin" of the
        /// body starts on its own line. A final break follows "end".
        /// </summary>
        public object VisitScriptSample(ScriptSample sample, object argument)
            {
            Write("sample ");
            sample.Heading.Visit(this, null);
            sample.StatementBody.Visit(this, null);

            WriteNewLine();

            return null;
            }

        public object VisitScriptMethod(ScriptMethod method, object argument)
            {
            Write("method ");
            method.Heading.Visit(this, null);
            method.StatementBody.Visit(this, null);

            WriteNewLine();

            return null;
            }

        /// <summary>
        /// Unlike sample and method, no line break is written after the cycle body.
        /// </summary>
        public object VisitScriptCycle(ScriptCycle cycle, object argument)
            {
            Write("cycle ");
            cycle.Heading.Visit(this, null);
            cycle.CycleBody.Visit(this, null);

            return null;
            }

        /// <summary>
        /// The name is taken from the identifier's token text directly rather than by visiting the
        /// identifier node. The parameter section that follows always ends the line.
        /// </summary>
        public object VisitHeading(Heading heading, object argument)
            {
            Write(heading.Identifier.Token.String);
            heading.FormalParameterSection.Visit(this, null);

            return null;
            }

        /// <summary>
        /// Procedures are separated by a break, a dashed comment line and two more breaks, but only
        /// between them: with three procedures the separator appears twice, and with none nothing
        /// is written.
        /// </summary>
        public object VisitProcedureDeclarationSection(ProcedureDeclarationSection declaration, object argument)
            {
            int count = declaration.ProcedureDeclarationList.List.Count;
            for (int i = 0; i < count; i++)
                {
                declaration.ProcedureDeclarationList.List[i].Visit(this, null);

                if (i < count - 1)
                    {
                    WriteNewLine();

                    WriteOnNewLine("//------------------");
                    WriteNewLine();
                    WriteNewLine();
                    }
                }

            return null;
            }

        /// <summary>
        /// Ends every procedure with two line breaks. Together with the separator in
        /// VisitProcedureDeclarationSection, this leaves blank lines between procedures.
        /// </summary>
        public object VisitProcedureDeclaration(ProcedureDeclaration procedure, object argument)
            {
            Write("procedure ");
            procedure.Heading.Visit(this, null);

            if (procedure.OptionalDeclarationSection != null)
                {
                procedure.OptionalDeclarationSection.Visit(this, null);
                }

            procedure.StatementBody.Visit(this, null);

            WriteNewLine();
            WriteNewLine();

            return null;
            }

        /// <summary>
        /// Prints either "()" right after the name or a parenthesised list. In the list, "(" is on
        /// its own line and each parameter is on its own line one level deeper, with a comma after
        /// every parameter but the last. The level is lowered before ")", so ")" returns to the
        /// heading's level. The optional return type follows as ": type", and the closing line
        /// break lets the body begin on a fresh line.
        /// </summary>
        public object VisitFormalParameterSection(FormalParameterSection parameterSection, object argument)
            {
            if (parameterSection.FormalParameters.List.Count > 0)
                {
                WriteOnNewLine("(");
                indentationLevel++;
                WriteNewLine();

                int count = parameterSection.FormalParameters.List.Count;
                for (int i = 0; i < count; i++)
                    {
                    parameterSection.FormalParameters.List[i].Visit(this, null);
                    if (i < count - 1)
                        {
                        Write(",");
                        WriteNewLine();
                        }
                    }

                indentationLevel--;
                WriteOnNewLine(")");
                }
            else
                {
                Write("()");
                }

            if (parameterSection.OptionalReturnType != null)
                {
                Write(string.Format(CultureInfo.InvariantCulture, ": {0}", parameterSection.OptionalReturnType.String));
                }

            WriteNewLine();

            return null;
            }

        /// <summary>
        /// Writes "name: type". An optional range is printed in preference to a set, and only one
        /// of the two is printed. An initializer follows as " = value".
        /// </summary>
        public object VisitFormalParameterDeclaration(FormalParameterDeclaration declaration, object argument)
            {
            Write(declaration.Name.Token.String);
            Write(": ");
            declaration.TypeDenoter.Visit(this, null);

            if (declaration.OptionalRange != null)
                {
                Write(" ");
                declaration.OptionalRange.Visit(this, null);
                }
            else if (declaration.OptionalSet != null)
                {
                Write(" ");
                declaration.OptionalSet.Visit(this, null);
                }

            if (declaration.OptionalInitializer != null)
                {
                Write(" = ");
                declaration.OptionalInitializer.Visit(this, null);
                }

            return null;
            }

        /// <summary>
        /// Prints "[low .. high]" with a leading blank of its own, so after the blank written by
        /// VisitFormalParameterDeclaration there are two blanks between the type and "[".
        /// </summary>
        public object VisitRange(Range subset, object argument)
            {
            Write(" [");
            subset.LeftBound.Visit(this, null);
            Write(" .. ");
            subset.RightBound.Visit(this, null);
            Write("]");

            return null;
            }

        /// <summary>
        /// Prints the elements between "{ " and " }", separated by commas, for example "{ a, b }"
        /// for two elements, and then starts a new line.
        /// </summary>
        public object VisitSet(Set set, object argument)
            {
            Write("{ ");
            int count = set.Elements.List.Count;
            for (int i = 0; i < count; i++)
                {
                set.Elements.List[i].Visit(this, null);

                if (i < count - 1)
                    {
                    Write(", ");
                    }
                }

            Write(" }");

            WriteNewLine();

            return null;
            }

        /// <summary>
        /// An element that is a type prints as "all" followed by the type. Otherwise it prints the
        /// expression, followed by " = name" when a name is given.
        /// </summary>
        public object VisitSetElement(SetElement element, object argument)
            {
            if (element.IsType)
                {
                Write("all ");
                element.Type.Visit(this, null);
                }
            else
                {
                element.Expression.Visit(this, null);

                if (element.OptionalName != null)
                    {
                    Write(" = ");
                    element.OptionalName.Visit(this, null);
                    }
                }

            return null;
            }

        public object VisitVariableStructure(VariableStructure variableStructure, object argument)
            {
            throw new NotImplementedException();
            }

        /// <summary>
        /// The declaration section is optional and comes before the statement body.
        /// </summary>
        public object VisitCycleBody(CycleBody body, object argument)
            {
            if (body.DeclarationSection != null)
                {
                body.DeclarationSection.Visit(this, null);
                }

            body.StatementBody.Visit(this, null);

            return null;
            }

        public object VisitTypeDeclaration(TypeDeclaration declaration, object argument)
            {
            return null;
            }

        /// <summary>
        /// Writes "const", then each constant on its own line one level deeper. The level is
        /// lowered before the closing break, so the next output starts at the outer level.
        /// </summary>
        public object VisitConstantDeclarationSection(ConstantDeclarationSection declaration, object argument)
            {
            Write("const");
            indentationLevel++;
            WriteNewLine();

            int count = declaration.ConstantDeclarations.List.Count;
            for (int i = 0; i < count; i++)
                {
                declaration.ConstantDeclarations.List[i].Visit(this, null);

                if (i < count - 1)
                    {
                    WriteNewLine();
                    }
                }

            indentationLevel--;
            WriteNewLine();

            return null;
            }

        /// <summary>
        /// The type is written from the denoter's String rather than by visiting the denoter node.
        /// </summary>
        public object VisitConstantDeclaration(ConstantDeclaration declaration, object argument)
            {
            declaration.Name.Visit(this, null);
            Write(": ");
            Write(declaration.TypeDenoter.String);
            Write(" = ");
            declaration.Initializer.Visit(this, null);

            return null;
            }

        /// <summary>
        /// Same layout as the constant section: "var", then one declaration per line one level
        /// deeper, then a break back to the outer level.
        /// </summary>
        public object VisitVariableDeclarationSection(VariableDeclarationSection declaration, object argument)
            {
            Write("var");
            indentationLevel++;
            WriteNewLine();

            int count = declaration.VariableDeclarations.List.Count;
            for (int i = 0; i < count; i++)
                {
                declaration.VariableDeclarations.List[i].Visit(this, null);
                if (i < count - 1)
                    {
                    WriteNewLine();
                    }
                }

            indentationLevel--;
            WriteNewLine();

            return null;
            }

        /// <summary>
        /// Writes the whole group as a single line: its variables, a colon, and the type's String.
        /// </summary>
        public object VisitVariableDeclarationGroup(VariableDeclarationGroup declaration, object argument)
            {
            Write(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", declaration.Variables.ToString(", "), declaration.TypeDenoter.String));

            return null;
            }

        /// <summary>
        /// The name is placed by string formatting, so its ToString text is what appears.
        /// </summary>
        public object VisitVariableDeclaration(VariableDeclaration declaration, object argument)
            {
            Write(string.Format(CultureInfo.InvariantCulture, "{0}: ", declaration.Name));
            declaration.TypeDenoter.Visit(this, null);

            return null;
            }

        /// <summary>
        /// The order is constants, then variables, then procedures. Each section present is
        /// followed by a line break, and missing sections add nothing.
        /// </summary>
        public object VisitDeclarationSection(DeclarationSection declaration, object argument)
            {
            if (declaration.OptionalConstantSection != null)
                {
                declaration.OptionalConstantSection.Visit(this, null);
                WriteNewLine();
                }

            if (declaration.OptionalVariableSection != null)
                {
                declaration.OptionalVariableSection.Visit(this, null);
                WriteNewLine();
                }

            if (declaration.OptionalProcedureSection != null)
                {
                declaration.OptionalProcedureSection.Visit(this, null);
                WriteNewLine();
                }

            return null;
            }

        /// <summary>
        /// The single call sits one level deeper on its own line between "begin" and "end".
        /// </summary>
        public object VisitSingleCallStatementBody(SingleCallStatementBody body, object argument)
            {
            Write("begin");
            indentationLevel++;
            WriteNewLine();

            body.Call.Visit(this, null);

            indentationLevel--;
            WriteOnNewLine("end");

            return null;
            }

        /// <summary>
        /// The level is raised only when there are statements. An empty body therefore prints
        /// "begin" and, on the next line at the same level, "end". Otherwise the statements are
        /// printed one per line, indented, and "end" returns to the outer level.
        /// </summary>
        public object VisitStatementBody(StatementBody body, object argument)
            {
            Write("begin");

            if (body.Statements.List.Count > 0)
                {
                indentationLevel++;
                WriteNewLine();
                }

            int count = body.Statements.List.Count;
            for (int i = 0; i < count; i++)
                {
                body.Statements.List[i].Visit(this, null);

                if (i < count - 1)
                    {
                    WriteNewLine();
                    }
                }

            if (body.Statements.List.Count > 0)
                {
                indentationLevel--;
                }

            WriteOnNewLine("end");

            return null;
            }

        /// <summary>
        /// Prints the callee name and its arguments in parentheses, separated by ", ". A call with
        /// no arguments prints "name()".
        /// </summary>
        public object VisitCall(Call call, object argument)
            {
            call.Identifier.Visit(this, null);
            Write("(");

            int count = call.Arguments.List.Count;
            for (int i = 0; i < count; i++)
                {
                call.Arguments.List[i].Visit(this, null);

                if (i < count - 1)
                    {
                    Write(", ");
                    }
                }

            Write(")");

            return null;
            }

        /// <summary>
        /// Prints "for v = start to high", then " step s" only when a step expression exists, then
        /// " do". The loop body is indented one level. When Statements is null, "do" is followed
        /// directly by "end" on the next line.
        /// </summary>
        public object VisitForStatement(ForStatement forStatement, object argument)
            {
            Write("for ");
            forStatement.Assignement.Variable.Visit(this, null);
            Write(" = ");
            forStatement.Assignement.Expression.Visit(this, null);
            Write(" to ");
            forStatement.HighExpression.Visit(this, null);
            if (forStatement.OptionalStepExpression != null)
                {
                Write(" step ");
                forStatement.OptionalStepExpression.Visit(this, null);
                }
            Write(" do");
            indentationLevel++;
            WriteNewLine();

            if (forStatement.Statements != null)
                {
                int count = forStatement.Statements.List.Count;
                for (int i = 0; i < count; i++)
                    {
                    forStatement.Statements.List[i].Visit(this, null);
                    if (i < count - 1)
                        {
                        WriteNewLine();
                        }
                    }
                }

            indentationLevel--;

            WriteOnNewLine("end");

            return null;
            }

        /// <summary>
        /// The then branch is indented one level. "else" and "end" are written after the level has
        /// been lowered, so they line up with "if". The else branch is written only when it exists.
        /// </summary>
        public object VisitIfStatement(IfStatement ifStatement, object argument)
            {
            Write("if ");
            ifStatement.GuardExpression.Visit(this, null);
            Write(" then");
            indentationLevel++;
            WriteNewLine();

            ifStatement.ThenStatements.Visit(this, null);

            indentationLevel--;

            if (ifStatement.OptionalElseStatements != null)
                {
                WriteOnNewLine("else");
                indentationLevel++;
                WriteNewLine();

                ifStatement.OptionalElseStatements.Visit(this, null);

                indentationLevel--;
                }

            WriteOnNewLine("end");

            return null;
            }

        /// <summary>
        /// Variable and expression are separated by " = "; the same form is used for the for-loop
        /// start value.
        /// </summary>
        public object VisitAssignement(Assignment assignement, object argument)
            {
            assignement.Variable.Visit(this, null);
            Write(" = ");
            assignement.Expression.Visit(this, null);

            return null;
            }

        public object VisitReturnStatement(ReturnStatement returnStatement, object argument)
            {
            Write("return ");
            returnStatement.Expression.Visit(this, null);

            return null;
            }

        /// <summary>
        /// The exception name and the optional message are written from their token text as stored
        /// on the node.
        /// </summary>
        public object VisitRaiseStatement(RaiseStatement raiseStatement, object argument)
            {
            Write(string.Format(CultureInfo.InvariantCulture, "raise {0}", raiseStatement.Identifier.String));
            if (raiseStatement.Message != null)
                {
                Write(string.Format(CultureInfo.InvariantCulture, " with {0}", raiseStatement.Message.String));
                }

            return null;
            }

        public object VisitEmptyStatement(EmptyStatement emptyStatement, object argument)
            {
            Write(";");

            return null;
            }

        /// <summary>
        /// A named argument prints as "name = expression"; an unnamed one prints only the
        /// expression.
        /// </summary>
        public object VisitArgument(Argument singleArgument, object argument)
            {
            if (singleArgument.ParameterName != null)
                {
                Write(singleArgument.ParameterName.Token.String);
                Write(" = ");
                }

            singleArgument.ArgumentExpression.Visit(this, null);

            return null;
            }

        public object VisitVariable(Variable variable, object arguement)
            {
            Write(variable.Name.Token.String);

            return null;
            }

        /// <summary>
        /// The block's statements are indented under "do". The level is lowered before the handlers
        /// are printed, so each "on" clause, which starts its own line, lines up with "do". The
        /// common handler, if any, is printed after the specific ones, and "end" closes the block
        /// at the outer level.
        /// </summary>
        public object VisitBlockStatement(BlockStatement blockStatement, object arguement)
            {
            Write("do");
            indentationLevel++;
            WriteNewLine();

            int statementCount = blockStatement.Statements.List.Count;
            for (int i = 0; i < statementCount; i++)
                {
                blockStatement.Statements.List[i].Visit(this, null);
                if (i < statementCount - 1)
                    {
                    WriteNewLine();
                    }
                }

            indentationLevel--;

            blockStatement.ExceptionHandlers.Visit(this, null);
            if (blockStatement.CommonExceptionHandler != null)
                {
                blockStatement.CommonExceptionHandler.Visit(this, null);
                }

            WriteOnNewLine("end");

            return null;
            }

        /// <summary>
        /// Starts a new line with "on", followed by either "exception" for the common handler or
        /// the comma-separated identifiers, then " do". The statements are indented one level. The
        /// level is lowered without a line break, so the next WriteOnNewLine call, either another
        /// handler or the block's "end", lands at the outer level.
        /// </summary>
        public object VisitExceptionHandler(ExceptionHandler handler, object arguement)
            {
            WriteOnNewLine("on ");

            if (handler.IsCommonExceptionHandler)
                {
                Write("exception");
                }
            else
                {
                int numberOfIdentifiers = handler.Identifiers.List.Count;
                for (int i = 0; i < numberOfIdentifiers; i++)
                    {
                    handler.Identifiers.List[i].Visit(this, null);

                    if (i < numberOfIdentifiers - 1)
                        {
                        Write(", ");
                        }
                    }
                }

            Write(" do");
            indentationLevel++;
            WriteNewLine();

            int statementCount = handler.Statements.List.Count;
            for (int i = 0; i < statementCount; i++)
                {
                handler.Statements.List[i].Visit(this, null);

                if (i < statementCount - 1)
                    {
                    WriteNewLine();
                    }
                }

            indentationLevel--;
            return null;
            }

        public object VisitIdentifierExpression(IdentifierExpression expression, object argument)
            {
            expression.Literal.Visit(this, null);

            return null;
            }

        /// <summary>
        /// Joins the identifiers with dots, so the list a, b, c prints as "a.b.c".
        /// </summary>
        public object VisitQualifiedIdentifierExpression(QualifiedIdentifierExpression expression, object argument)
            {
            int count = expression.IdentifierList.List.Count;
            for (int i = 0; i < count; i++)
                {
                expression.IdentifierList.List[i].Visit(this, null);

                if (i < count - 1)
                    {
                    Write(".");
                    }
                }

            return null;
            }

        /// <summary>
        /// This and the following literal visits write the text stored on the node exactly as it
        /// is; this visitor adds no quotes, units or number formatting of its own.
        /// </summary>
        public object VisitIntegerLiteralExpression(IntegerLiteralExpression expression, object argument)
            {
            Write(expression.Literal.String);

            return null;
            }

        public object VisitFloatLiteralExpression(FloatLiteralExpression expression, object argument)
            {
            Write(expression.String);

            return null;
            }

        public object VisitStringLiteralExpression(StringLiteralExpression expression, object argument)
            {
            Write(expression.String);

            return null;
            }

        public object VisitEnumerationLiteralExpression(EnumerationLiteralExpression expression, object argument)
            {
            Write(expression.String);

            return null;
            }

        public object VisitBooleanLiteralExpression(BooleanLiteralExpression expression, object argument)
            {
            Write(expression.String);

            return null;
            }

        public object VisitQuantityLiteralExpression(QuantityLiteralExpression expression, object argument)
            {
            Write(expression.String);

            return null;
            }

        public object VisitObjectLiteralExpression(ObjectLiteralExpression expression, object argument)
            {
            Write(expression.String);

            return null;
            }

        public object VisitBinaryExpression(BinaryExpression expression, object argument)
            {
            WriteBinaryExpression(expression);

            return null;
            }

        /// <summary>
        /// The operator literal comes first. Only for LogicalNot is a blank written between the
        /// operator and the operand; all other unary operators are written directly against the
        /// operand.
        /// </summary>
        public object VisitUnaryExpression(UnaryExpression expression, object argument)
            {
            Write(expression.OperatorLiteral);

            if (expression.Operation == Operation.LogicalNot)
                {
                Write(" ");
                }

            expression.Operand.Visit(this, null);

            return null;
            }

        /// <summary>
        /// Parentheses in the output come only from these nodes, because binary expressions are
        /// printed without adding any.
        /// </summary>
        public object VisitPrimaryExpression(PrimaryExpression expression, object argument)
            {
            Write("(");
            expression.Expression.Visit(this, null);
            Write(")");

            return null;
            }

        public object VisitVariableExpression(VariableExpression expression, object argument)
            {
            throw new NotImplementedException();
            }

        /// <summary>
        /// Prints the array, then the index in square brackets, for example "a[i]".
        /// </summary>
        public object VisitArrayElementExpression(ArrayElementExpression expression, object argument)
            {
            expression.Array.Visit(this, null);
            Write("[");
            expression.IndexExpression.Visit(this, null);
            Write("]");

            return null;
            }

        public object VisitFunctionCall(FunctionCallExpression expression, object argument)
            {
            expression.Call.Visit(this, null);

            return null;
            }

        public object VisitIdentifier(Identifier literal, object argument)
            {
            Write(literal.Token.String);

            return null;
            }

        public object VisitEnumerationLiteral(EnumerationLiteral literal, object argument)
            {
            Write(literal.Token.String);

            return null;
            }

        public object VisitPhysicalUnit(PhysicalUnit literal, object argument)
            {
            return null;
            }

        public object VisitTypeDenoter(TypeDenoter type, object argument)
            {
            Write(type.String);

            return null;
            }
        #endregion

        #region private/protected methods
        /// <summary>
        /// Builds the leading blanks for the current level; level 0 gives an empty string.
        /// </summary>
        private string IndentationBlanks()
            {
            return new string(' ', indentationLevel * numberOfIndentationBlanks);
            }

        private void Write(string text)
            {
            stream.Write(text);
            }

        /// <summary>
        /// The indentation is written right after the break, so indentationLevel has to be changed
        /// before this call for the new line to use the new depth.
        /// </summary>
        private void WriteNewLine()
            {
            stream.WriteLine();
            stream.Write(IndentationBlanks());
            }

        /// <summary>
        /// Like WriteNewLine, but the text follows the indentation on the same new line. This is
        /// how "end", "else", "on" and ")" are placed at the current level.
        /// </summary>
        private void WriteOnNewLine(string text)
            {
            stream.WriteLine();
            stream.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1}", IndentationBlanks(), text));
            }

        /// <summary>
        /// Prints the left operand, the operator with one blank on each side, and the right
        /// operand, for example "a + b". Nested binary expressions are printed without parentheses,
        /// so grouping appears only where the tree contains primary expressions.
        /// </summary>
        private void WriteBinaryExpression(BinaryExpression expression)
            {
            expression.LeftOperand.Visit(this, null);
            Write(string.Format(CultureInfo.InvariantCulture, " {0} ", expression.OperatorLiteral));
            expression.RightOperand.Visit(this, null);
            }
        #endregion
        }
    }
