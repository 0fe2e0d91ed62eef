/*
 * Runs a parsed script by walking its syntax tree as a visitor. Expressions are evaluated in
 * place: visiting a node stores its result in that node's Value, and the statements that own the
 * node read it from there. A call either binds arguments to a script procedure's formal parameters
 * and walks the procedure body, or converts its arguments onto a machine activity's data object
 * and hands that object to an execution hook. Derived runners supply status handling, handling of
 * null assignments, volatile-object registration and optional hooks around programs, activities
 * and overlapping calls. Variable values, the current activity, the abort and exception-handling
 * flags and the loggers are shared through the ParserEnvironment.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Visitors;
using Telbezo.Palplus.PalPlusApi;
using CallType = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.CallType;
using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

namespace Telbezo.Palplus.SampleLibrary.Execution
{
	/// <summary>
	/// The visit methods here return null and report results through node Value properties. The
	/// exceptions are VisitIdentifier and VisitEnumerationLiteral, which return the node's string.
	/// Visiting declaration-level nodes throws NotImplementedException, so only executable parts of
	/// a tree may be passed to this visitor.
	/// </summary>
	internal abstract class ScriptRunner : IVisitor
	{
		/// <summary>
		/// The parser environment is read once from the context and cached. Both properties have
		/// private setters and are assigned only here, so they stay fixed for the runner's
		/// lifetime.
		/// </summary>
		protected ScriptRunner(ISampleContext sampleContext)
		{
		    SampleContext = sampleContext;
			Environment = sampleContext.ParserEnvironment;
		}

        protected ISampleContext SampleContext { get; private set; }
        protected ParserEnvironment Environment { get; private set; }

        public object VisitHeading(Heading heading, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitProcedureDeclarationSection(ProcedureDeclarationSection declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitProcedureDeclaration(ProcedureDeclaration procedure, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitFormalParameterSection(FormalParameterSection parameterSection, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitFormalParameterDeclaration(FormalParameterDeclaration declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitRange(Range range, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitSet(Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Set set, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitSetElement(SetElement element, object argument)
		{
			throw new NotImplementedException();
		}

        public object VisitVariableStructure(VariableStructure variableStructure, object argument)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Visits elements in list order with no argument. Statement lists therefore run top to
        /// bottom, and an exception from one element stops the remaining elements.
        /// </summary>
        public object VisitListNode<TElement>(ListNode<TElement> list, object argument) where TElement : Node
		{
		    foreach (var element in list.List)
		    {
		        element.Visit(this);
		    }

		    return null;
		}

		/// <summary>
		/// Only the procedure declaration list is walked. Nothing is executed here; the procedure
		/// bodies run later, when VisitCall reaches a call to them.
		/// </summary>
		public object VisitModule(Module module, object argument)
		{
			module.ProcedureDeclarationList.Visit(this);
			return null;
		}

		/// <summary>
		/// The begin hook runs before the body, and the end hook runs only if the body completes
		/// without throwing.
		/// </summary>
		public object VisitProgram(Program program, object argument)
		{
		    DoBeginExecuteProgram();
			program.StatementBody.Visit(this);
		    if (program.IsFunctionProcedure)
		    {
		        // A function procedure's result is read from the expression of its final
		        // statement, which VisitReturnStatement has already evaluated. The body's last
		        // top-level statement therefore has to be a ReturnStatement, or the as-cast yields
		        // null.
		        var lastStatement = program.StatementBody.Statements.List.Last() as ReturnStatement;
		        var returnValue = lastStatement.Expression.Value;
		        // A function declared as Float has its result converted, so a body returning the
		        // integer 3 leaves a float value in ScriptReturnValue rather than an int.
		        if (program.TypeDenoter.DataType == Type.FloatDataType)
		        {
		            Environment.ScriptReturnValue = OperationTypeChecker.ConvertToFloat(returnValue);
		        }
		        else
		        {
		            Environment.ScriptReturnValue = returnValue;
		        }
		    }
		    DoEndExecuteProgram();
			return null;
		}

	    /// <summary>
	    /// Empty by default. It runs before the program body is visited.
	    /// </summary>
	    protected virtual void DoBeginExecuteProgram()
	    {
	    }

	    /// <summary>
	    /// Empty by default. It runs after the body and after the return value has been stored.
	    /// </summary>
	    protected virtual void DoEndExecuteProgram()
	    {
	    }

		public object VisitScriptSample(ScriptSample sample, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitScriptMethod(ScriptMethod method, object argument)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// A cycle has no behaviour of its own; execution passes straight through its body to the
		/// statement body.
		/// </summary>
		public object VisitScriptCycle(ScriptCycle cycle, object argument)
		{
			cycle.CycleBody.Visit(this);
			return null;
		}

		public object VisitCycleBody(CycleBody body, object argument)
		{
			body.StatementBody.Visit(this);
			return null;
		}

		/// <summary>
		/// Type declarations have no runtime effect, so unlike the other declaration nodes this one
		/// returns quietly instead of throwing.
		/// </summary>
		public object VisitTypeDeclaration(TypeDeclaration declaration, object argument)
		{
			return null;
		}

		public object VisitConstantDeclarationSection(ConstantDeclarationSection declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitConstantDeclaration(ConstantDeclaration declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitVariableDeclarationSection(VariableDeclarationSection declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitVariableDeclarationGroup(VariableDeclarationGroup declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitVariableDeclaration(VariableDeclaration declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitDeclarationSection(DeclarationSection declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitDeclaration(VariableDeclaration declaration, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitSingleCallStatementBody(SingleCallStatementBody body, object argument)
		{
			throw new NotImplementedException();
		}

	    readonly System.Collections.Generic.List<Node> statementList = new System.Collections.Generic.List<Node>();

        /// <summary>
        /// Stops at the first top-level ReturnStatement, so later statements in the same body never
        /// run. A return nested inside an if or block does not trigger this break, because only the
        /// type of the top-level statement is checked.
        /// </summary>
        public virtual object VisitStatementBody(StatementBody body, object argument)
		{
		    foreach (var statement in body.Statements.List)
		    {
				statement.Visit(this, statementList);
                if (statement is ReturnStatement)
                    break;
		    }

			return null;
		}

        /// <summary>
        /// Dispatch order matters: the SetStatus keyword is tested first, then overlapping-call
        /// information, then WaitForCdsReady, then procedure calls; everything else is treated as a
        /// machine activity.
        /// </summary>
        public virtual object VisitCall(Call call, object statement)
		{
		    if (call.Identifier.Token.String == KeyWords.SetStatus)
		    {
		        return VisitSetStatus(call, statement);
		    }

            // Any call carrying overlapping information must be one of the four known kinds;
            // anything else is rejected rather than treated as an activity.
            if (call.OverlappingInformation != null)
            {
                if (call.OverlappingInformation.IsAllocate)
                {
                    return VisitAllocate(call, statement);
                }

                if (call.OverlappingInformation.IsRelease)
                {
                    return VisitRelease(call, statement);
                }

                if (call.OverlappingInformation.IsWaitoverlap)
                {
                    return VisitWaitoverlap(call, statement);
                }

                if (call.OverlappingInformation.IsSetbusy)
                {
                    return VisitSetbusy(call, statement);
                }

                throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Call '{0}' is overlapping call, but unknown", call.Identifier.String));
            }

		    if (call.Identifier.String == KeyWords.WaitForCdsReady)
            {
                return VisitWaitForCdsReady(call, statement);
            }

            if ((call.Type & CallType.Procedure) == CallType.Procedure)
			{
				// Every formal parameter is cleared first, so that the defaults loop below can
				// tell which parameters this call did not supply. Without this, values left over
				// from an earlier call of the same procedure would be reused silently.
				foreach (var formalParameter in call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List)
				{
					formalParameter.Value = null;
				}

				var outputArgumentValues = new StringBuilder();
				var argumentListCount = call.Arguments.List.Count;
				for (int index = 0; index < argumentListCount; index++)
				{
					var argument = call.Arguments.List[index];
					// The argument is evaluated before the range and set checks, because both
					// checks inspect the evaluated value.
					argument.ArgumentExpression.Visit(this);

					if (argument.Parameter.OptionalRange != null)
					{
						if (!argument.Parameter.OptionalRange.IsInRange(argument.ArgumentExpression.Value))
						{
							throw
								new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Argument '{0}' is not in range",
								                                               argument.ArgumentExpression.ValueToString()));
						}
					}

					if (argument.Parameter.OptionalSet != null)
					{
						// Object-typed parameters skip set membership, so only non-object values
						// must match an element of the optional set.
						if (!Type.IsObjectType(argument.Parameter.DataType) && argument.Parameter.OptionalSet.FindAll(argument.ArgumentExpression).Count == 0)
						{
							throw
								new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Argument '{0}' is not in set",
								                                               argument.ArgumentExpression.ValueToString()));
						}
					}

					//set enumeration variables to the corresponding index
					if (argument.ArgumentExpression.DataType == Type.EnumerationDataType
							&& argument.Parameter.OptionalSet != null)
					{
					    // An enumeration argument carries an element name as a string. The
					    // matching set element is found and the argument's value is replaced by
					    // that element's value, converted to the parameter's type. For example,
					    // the name "High" in a set where High is 1 becomes the int 1 for an
					    // Integer parameter. The name must match an element, because Find returns
					    // null otherwise.
					    var elementList = argument.Parameter.OptionalSet.Elements.List;
					    SetElement element =
					        elementList.Find(s => (string) s.OptionalName.Value == (string) argument.ArgumentExpression.Value);

					    switch (argument.Parameter.DataType)
					    {
					        case Type.IntegerDataType:
					            argument.ArgumentExpression.Value = (int) element.Expression.Value;
					            break;
					        case Type.FloatDataType:
					            argument.ArgumentExpression.Value = OperationTypeChecker.ToSuperSetValue(typeof (double), element.Expression.Value);
					            break;
					        case Type.BooleanDataType:
					            argument.ArgumentExpression.Value = (bool) element.Expression.Value;
					            break;
					        case Type.StringDataType:
					            argument.ArgumentExpression.Value = element.Expression.Value;
					            break;
					        default:
					            // For any other parameter type that is not a quantity, the
					            // enumeration value is left unchanged.
					            if (Type.IsQuantityType(argument.Parameter.DataType))
					            {
					                argument.ArgumentExpression.Value = (Quantity) element.Expression.Value;
					            }
					            break;
					    }
					}
					else if (Type.IsNumericType(argument.ArgumentExpression.DataType) && Type.IsQuantityType(argument.Parameter.DataType))
					{
						// There is no specific implicit data type conversation for numeric types to Quantity
					    if (argument.Parameter.DataType != Type.PercentageDataType)
					    {
					        double value;
					        if (argument.ArgumentExpression.Value is Quantity)
					        {
					            var quantity = (Quantity) argument.ArgumentExpression.Value;
					            // A Quantity that is already present is reduced to its value in
					            // SI units and then given the parameter's SI unit.
					            value = Convert.ToDouble(quantity.ValueSI);
					        }
					        else
					            value = Convert.ToDouble(argument.ArgumentExpression.Value);
					        argument.ArgumentExpression.Value = new Quantity(value, argument.Parameter.Description.Unit.SIUnitSymbol);
					    }
					}
					else if (argument.ArgumentExpression.DataType == Type.IntegerDataType)
					{
						if (argument.Parameter.Description.ValueType == typeof(double))
						{
							Environment.SetValue(argument.Parameter.Description.QualifiedName, Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
						}
						else
						{
						    Environment.SetValue(argument.Parameter.Description.QualifiedName, (int) argument.ArgumentExpression.Value);
						}
					}
					else if (argument.ArgumentExpression.DataType == Type.FloatDataType)
					{
					    if (argument.ArgumentExpression.Value == typeof (double))
					    {
					        Environment.SetValue(argument.Parameter.Description.QualifiedName, (double) argument.ArgumentExpression.Value);
					    }
					    else
					    {
					        Environment.SetValue(argument.Parameter.Description.QualifiedName,
					                             Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
					    }
					}
					else if (argument.ArgumentExpression.DataType == Type.BooleanDataType)
					{
					    Environment.SetValue(argument.Parameter.Description.QualifiedName, (bool) argument.ArgumentExpression.Value);
					}
					else if (argument.ArgumentExpression.DataType == Type.StringDataType)
					{
					    Environment.SetValue(argument.Parameter.Description.QualifiedName, (string) argument.ArgumentExpression.Value);
					}
						//Object types are MachineObjects
					else if (argument.ArgumentExpression.Value is MachineObjectReference)
					{
						Environment.SetValue(argument.Parameter.Description.QualifiedName, (MachineObjectReference) argument.ArgumentExpression.Value);
					}

					// Storing the value on the formal parameter declaration is what lets
					// identifiers in the procedure body that resolve to this parameter read it
					// through their Declaration.Value.
					argument.Parameter.Value = argument.ArgumentExpression.Value;

					// Builds the logged argument text, for example "a = 1, b = 2", with a
					// separator only between entries.
					outputArgumentValues.AppendFormat(CultureInfo.InvariantCulture, "{0} = {1}", argument.ParameterName.String,
						                     argument.ArgumentExpression.ValueToString());
					if (index < argumentListCount - 1)
					{
						outputArgumentValues.Append(", ");
					}
				}

				//SetToDefaultValueOfOptionalValueParameters
				foreach (var parameter in call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List)
				{
					// Optional parameters that no argument filled receive their initializer's
					// value. Mandatory parameters left unfilled stay null.
					if (parameter.Value == null && parameter.IsMandatory == false)
					{
						var argument = call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List.First((p) => p.Name.String == parameter.Name.String);
						parameter.Value = argument.OptionalInitializer.Value;
					}
				}

			    string callString = string.Format(CultureInfo.InvariantCulture, "{0}({1})", call.Identifier.String, outputArgumentValues);
			    // Only an exact Procedure | Function type is logged as a function; every other
			    // procedure-typed call is logged as a procedure.
			    string callNameString = call.Type == (CallType.Procedure | CallType.Function) ? KeyWords.Function : KeyWords.Procedure;
			    Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "{0} called: '{1}'", callNameString, callString));
                // The procedure body runs with the parameter values bound above. Those values
                // remain on the declarations after the call returns, until the next call clears
                // them.
                call.ProcedureDeclaration.StatementBody.Visit(this);
			    
                Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "{0} finished: '{1}'", callNameString, call.Identifier.String));
			}
			else
			{
				// Every path that is not a procedure is looked up as a machine-layer activity by
				// the call's name. An unknown name is logged as an error and raised as a
				// resource-not-available exception.
				var activity = SampleContext.MachineLayerAccess.GetActivityDescription(call.Identifier.String);
				if (activity == null)
				{
					string message = string.Format(CultureInfo.InvariantCulture, "Activity '{0}' not available", call.Identifier.String);
					Environment.ExecutionLogger.Error(message);
					throw new PalResourceNotAvailableException(message);
				}

				var activityData = activity.Create();
			    // A pending abort request is acted on only outside exception handling. The flag is
			    // cleared before throwing so that a single request aborts only once. While a
			    // handler runs, the request stays pending for a later activity.
			    if (Environment.RequestAbort && Environment.ExceptionHandling == false)
			    {
			        Environment.RequestAbort = false;
			        throw new PalAbortActivityException();
			    }

                // The current activity must be set before the argument conversion, because the
                // integer branch reads parameter descriptions through Environment.CurrentActivity.
                Environment.CurrentActivity = activityData;
				Environment.CurrentActivityBounds = call.Bounds;

                foreach (var argument in call.Arguments.List)
				{
					argument.Visit(this);
				}

			    // Each argument expression was evaluated once above; here its value is converted
			    // and set on the activity.
			    foreach (var argument in call.Arguments.List)
			    {
			        try
			        {
			            var description = activity.GetParameterDescription(argument.ParameterName.String);
			            var dataType = description.ToDataType();

			            // Set-typed parameters are converted according to the description's value
			            // type. A string value is treated as an option name and looked up in
			            // EnumValues; any other value is cast or widened directly. If the value
			            // type is none of int, double, bool or string, no value is set.
			            if (dataType == Type.SetDataType)
			            {
			                try
			                {
			                    if (description.ValueType.Equals(typeof (int)))
			                    {
			                        int value;
			                        if (argument.ArgumentExpression.Value is string)
			                        {
			                            value = (int)description.EnumValues.GetValueByOptionName((string) argument.ArgumentExpression.Value);
			                        }
			                        else
			                        {
			                            value = (int)argument.ArgumentExpression.Value;
			                        }
			                        activityData.SetValue(argument.ParameterName.String, value);
			                    }
			                    if (description.ValueType.Equals(typeof (double)))
			                    {
			                        double value;
			                        if (argument.ArgumentExpression.Value is string)
			                        {
			                            value = (double)description.EnumValues.GetValueByOptionName((string) argument.ArgumentExpression.Value);
			                        }
			                        else
			                        {
			                            value = (double)OperationTypeChecker.ToSuperSetValue(typeof(double), argument.ArgumentExpression.Value);
			                        }
			                        activityData.SetValue(argument.ParameterName.String, value);
			                    }
			                    if (description.ValueType.Equals(typeof (bool)))
			                    {
			                        bool value;
			                        if (argument.ArgumentExpression.Value is string)
			                        {
			                            value = (bool)description.EnumValues.GetValueByOptionName((string) argument.ArgumentExpression.Value);
			                        }
			                        else
			                        {
			                            value = (bool)argument.ArgumentExpression.Value;
			                        }
			                        activityData.SetValue(argument.ParameterName.String, value);
			                    }
			                    if (description.ValueType.Equals(typeof (string)))
			                    {
			                        // String-valued set parameters are always resolved through the
			                        // option name, so the argument must already be a string here.
			                        string value = (string)description.EnumValues.GetValueByOptionName((string) argument.ArgumentExpression.Value);
			                        activityData.SetValue(argument.ParameterName.String, value);
			                    }
			                }
			                catch (ArgumentException)
			                {
			                    Environment.CurrentErrorLogger.AddNotInSetError(argument.Bounds, (string) argument.ArgumentExpression.Value);
			                }
			                continue;
			            }
			            else if (argument.ArgumentExpression.DataType == Type.IntegerDataType)
			            {
			                var parameterType = Environment.CurrentActivity.ActivityDescription.GetParameterDescription(
			                    argument.ParameterName.String).ValueType;
			                try
			                {
			                    if (parameterType.Equals(typeof (double)))
			                    {
			                        activityData.SetValue(argument.ParameterName.String,
			                                            Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
			                    }
			                    else if (parameterType.Equals(typeof (int)))
			                    {
			                        activityData.SetValue(argument.ParameterName.String,
			                                            Convert.ToInt32(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
			                    }
			                    else
			                    {
			                        Environment.CurrentErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds,
			                                                                          argument.ArgumentExpression.Value.GetType().ToString(),
			                                                                          Type.IntegerDataType);
			                        string errorMessage = string.Format(CultureInfo.InvariantCulture,
			                                                            "Type mismatch in parameter '{0}' of call '{1}'. Expected Integer, got '{2}'.",
			                                                            argument.ParameterName.String, call.Identifier.String, parameterType);
			                        throw new PalActivityRuntimeError(errorMessage,
			                                                      PalError.UnknownType, MessagesKeys.Scheduler_TypeNotImplemented, new object[] { parameterType });
			                    }
			                }
			                catch (PalInvalidResourceException)
			                {
			                    Environment.CurrentErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
			                    throw;
			                }
			                catch (ArgumentException)
			                {
			                    Environment.CurrentErrorLogger.AddNotInSetError(argument.Bounds, argument.ArgumentExpression.Value.ToString());
			                }
			                continue;
			            }
			            else if (argument.ArgumentExpression.DataType == Type.FloatDataType)
			            {
			                activityData.SetValue(argument.ParameterName.String,
			                                    Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
			                continue;
			            }
			            else if (argument.ArgumentExpression.DataType == Type.BooleanDataType)
			            {
			                activityData.SetValue(argument.ParameterName.String,
			                                    Convert.ToBoolean(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
			                continue;
			            }
			            else if (argument.ArgumentExpression.DataType == Type.StringDataType)
			            {
			                activityData.SetValue(argument.ParameterName.String,
			                                    Convert.ToString(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
			                continue;
			            }
			        }
			        catch (PalInvalidResourceException e)
			        {
			            Environment.CurrentErrorLogger.AddActivityExecutionError(argument.ParameterName.Bounds, call.Identifier.String,
			                                                                  e.Message);
			            throw;
			        }
			        catch (InvalidCastException)
			        {
			            Environment.CurrentErrorLogger.AddActivityExecutionError(argument.ParameterName.Bounds, call.Identifier.String,
			                                                                  "Invalid cast");
			            throw new PalOperationFailedException("Invalid cast");
			        }

			        // An expression of None type that evaluated to null explicitly clears the
			        // activity parameter.
			        if (argument.ArgumentExpression.DataType == Type.NoneDataType && argument.ArgumentExpression.Value == null)
			        {
			            activityData.SetValue(argument.ParameterName.String, null);
			            continue;
			        }

			        // For object-typed expressions, a value that is not a machine object reference
			        // is treated as null. Such a null is then rejected only when the activity
			        // declares the parameter mandatory; otherwise null is passed on.
			        if (Type.IsObjectType(argument.ArgumentExpression.DataType))
			        {
			            MachineObjectReference mor;

			            // Null is allowed
			            try
			            {
			                mor = (MachineObjectReference)argument.ArgumentExpression.Value;
			            }
			            catch (InvalidCastException)
			            {
			                mor = null;
			            }

			            // Reject only mandatory null parameters
			            if (mor == null)
			            {
			                var parameterDescription = activity.GetParameterDescription(argument.ParameterName.String);
			                if (parameterDescription.IsMandatory)
			                {
			                    var message = string.Format("{0}: Parameter '{1}' cannot be null.", activityData, argument.ParameterName.String);
			                    Environment.ExecutionLogger.Error(message);
			                    throw new PalOperationFailedException(message);
                            }
			            }

			            // Set null value or object
			            try
			            {
			                activityData.SetValue(argument.ParameterName.String, mor);
			            }
			            catch (PalInvalidResourceException ex)
			            {
			                Environment.ExecutionLogger.Error(string.Format(CultureInfo.InvariantCulture, "{0}: Referenced machine object not compatible", activityData), ex);
			                throw;
			            }

			            continue;
			        }

			        // Quantity expressions that evaluated to null or to a non-Quantity value are
			        // logged as wrong-type errors and skipped without stopping the call.
			        if (Type.IsQuantityType(argument.ArgumentExpression.DataType))
			        {
                        if (argument.ArgumentExpression.Value == null)
                        {
                            Environment.CurrentErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, "null", Type.QuantityDataType);
                            continue;
                        } 
                        
                        if (!(argument.ArgumentExpression.Value is Quantity))
                        {
                            Environment.CurrentErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, argument.ArgumentExpression.Value.GetType().ToString(), Type.QuantityDataType);
                            continue;
                        }

			            activityData.SetQuantity(argument.ParameterName.String, (Quantity)argument.ArgumentExpression.Value);
			            continue;
			        }
                    // Reaching this point means no branch accepted the expression's data type. The
                    // mismatch is logged and the activity call fails with a runtime error that
                    // names the data type.
                    Environment.CurrentErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, argument.ArgumentExpression.Value.GetType().ToString(), Type.QuantityDataType);
			        string error = string.Format(CultureInfo.InvariantCulture,
			                                        "Type mismatch in parameter '{0}' of call '{1}'. Expected Quantity, got '{2}'.",
			                                        argument.ParameterName.String, call.Identifier.String, argument.ArgumentExpression.DataType);
			        throw new PalActivityRuntimeError(error, PalError.UnknownType, MessagesKeys.Scheduler_TypeNotImplemented, new object[] { argument.ArgumentExpression.DataType });
			    }

			    // Arguments are fully converted before the hook runs. Its result becomes the
			    // call's return value, which VisitFunctionCall reads for activity calls; the
			    // default hook returns null.
			    call.ReturnValue = DoExecuteActivity(activityData);
			}

			return null;
		}

	    protected object VisitSetStatus(Call call, object statement)
	    {
	        return DoVisitSetStatus(call, statement);
        }

        /// <summary>
        /// Derived runners decide what SetStatus does; VisitCall routes to it before any other call
        /// handling.
        /// </summary>
        protected abstract object DoVisitSetStatus(Call call, object statement);

	    /// <summary>
	    /// The default returns null, so activity calls used as function expressions evaluate to
	    /// null unless a derived runner overrides this.
	    /// </summary>
	    protected virtual object DoExecuteActivity(IActivityData activityData)
	    {
	        return null;
	    }

        object VisitSetbusy(Call call, object statement)
        {
            DoExecuteSetbusy(call);
            return null;
        }

        /// <summary>
        /// Empty by default; the base class performs no overlapping-resource bookkeeping itself.
        /// </summary>
        protected virtual void DoExecuteSetbusy(Call call)
        {
        }

        object VisitWaitoverlap(Call call, object statement)
        {
            DoExecuteWaitoverlap(call);
            return null;
        }

        protected virtual void DoExecuteWaitoverlap(Call call)
        {
        }

	    /// <summary>
	    /// Blocks on the shared controller until it reports ready for this runner's client id. The
	    /// readiness test is repeated after every wake-up. An abort request is checked after each
	    /// wait and always honoured here, whether or not an exception handler is running.
	    /// </summary>
	    object VisitWaitForCdsReady(Call call, object statement)
        {
            var syncObj = CdsReadyController.Instance();
            while (!syncObj.IsCdsReady(Environment.AssignedClientId))
            {
                syncObj.WaitForChangeOfCdsReady();
                if (Environment.RequestAbort)
                {
                    Environment.RequestAbort = false;
                    throw new PalAbortActivityException();
                }
            }
            return null;
        }

        object VisitRelease(Call call, object statement)
        {
            DoExecuteRelease(call);
            return null;
        }

        protected virtual void DoExecuteRelease(Call call)
        {
        }

        object VisitAllocate(Call call, object statement)
        {
            DoExecuteAllocate(call);
            return null;
        }

        protected virtual void DoExecuteAllocate(Call call)
        {
        }

        /// <summary>
        /// The start, end and step expressions are each evaluated once, before the loop, and cast
        /// to int, so changing them inside the body has no effect on the iteration count. The step
        /// defaults to 1. A step of 0 is rejected because neither loop condition below could ever
        /// become false.
        /// </summary>
        public object VisitForStatement(ForStatement forStatement, object argument)
		{
			forStatement.Assignement.Expression.Visit(this);
			forStatement.HighExpression.Visit(this);
			int first = (int)forStatement.Assignement.Expression.Value;
			int last = (int)forStatement.HighExpression.Value;
			int step = 1;
			if (forStatement.OptionalStepExpression != null)
			{
				forStatement.OptionalStepExpression.Visit(this);
				step = (int)forStatement.OptionalStepExpression.Value;
			}

			if (step == 0)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Cannot execute for loop at line {0} column {1} due to step value of 0: for {2} to {3} step {4}", 
					forStatement.Bounds.StartLine,
					forStatement.Bounds.StartColumn,
					first,
					last,
					step));
			}

			// The control variable is written before the condition is tested. For example, for i =
			// 5 to 1 with the default step writes 5 to i and runs the body zero times.
			int controlVariableValue = first;
			forStatement.Assignement.Variable.Declaration.Value = controlVariableValue;
			Environment.SetValue(forStatement.Assignement.Variable.Declaration.Description.QualifiedName, controlVariableValue);

			Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "For loop started: for {0} = {1} to {2} step {3}",
				forStatement.Assignement.Variable.Name.String,
				first,
				last,
				step));

			// The direction of the comparison follows the sign of step. For example, 1 to 5 step 2
			// runs i = 1, 3, 5, and 5 to 1 step -2 runs i = 5, 3, 1. The final increment (to 7 and
			// -1 respectively) is never written back, so the variable keeps its last executed
			// value.
			if (step > 0)
			{
				while (controlVariableValue <= last)
				{
					controlVariableValue = DoLoop(forStatement, step, controlVariableValue);
				}
			}
			else
			{
				while (controlVariableValue >= last)
				{
					controlVariableValue = DoLoop(forStatement, step, controlVariableValue);
				}
			}

			Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "For loop finished: for {0} = {1} to {2} step {3}",
				forStatement.Assignement.Variable.Name.String,
				first,
				last,
				step));

			return null;
		}

		/// <summary>
		/// Runs one iteration. The loop counter is a local value passed back to the caller, so an
		/// assignment to the control variable inside the body is overwritten at the start of the
		/// next iteration and does not change how many iterations run.
		/// </summary>
		private int DoLoop(ForStatement forStatement, int step, int controlVariableValue)
		{
			forStatement.Assignement.Variable.Declaration.Value = controlVariableValue;
			Environment.SetValue(forStatement.Assignement.Variable.Declaration.Description.QualifiedName, controlVariableValue);

			Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "For loop variable {0} = {1}",
				forStatement.Assignement.Variable.Name.String,
				controlVariableValue));

			// Body statements are visited directly rather than through the list node, with log
			// indentation wrapped around them.
			if (forStatement.Statements != null)
			{
				Environment.ExecutionLogger.IncreaseIndentationLevel();
				foreach (var statement in forStatement.Statements.List)
				{
					statement.Visit(this);
				}
				Environment.ExecutionLogger.DecreaseIndentationLevel();
			}

			controlVariableValue += step;
			return controlVariableValue;
		}

		private static bool IsInRange(int a, int b, int value)
		{
			int min;
			int max;
			if (a >= b)
			{
				min = b;
				max = a;
			}
			else
			{
				min = a;
				max = b;
			}

			return min <= value && value <= max;
		}

		public object VisitIfStatement(IfStatement ifStatement, object argument)
		{
			ifStatement.GuardExpression.Visit(this);

			// The guard must evaluate to a bool, because the unboxing cast throws otherwise. When
			// the guard is false and there is no else branch, nothing runs.
			if ((bool)ifStatement.GuardExpression.Value)
			{
				VisitSubStatements(ifStatement.ThenStatements);
			}
			else
			{
				if (ifStatement.OptionalElseStatements != null)
				{
					VisitSubStatements(ifStatement.OptionalElseStatements);
				}
			}

			return null;
		}

		/// <summary>
		/// Indents log output for the nested statements, so the execution log mirrors the script's
		/// nesting.
		/// </summary>
		private void VisitSubStatements(ListNode<Statement> subStatements)
		{
			Environment.ExecutionLogger.IncreaseIndentationLevel();
			subStatements.Visit(this);
			Environment.ExecutionLogger.DecreaseIndentationLevel();
		}

		/// <summary>
		/// The declaration receives the raw evaluated value before any checks; the environment
		/// receives the converted value afterwards.
		/// </summary>
		public object VisitAssignement(Assignment assignement, object argument)
		{
			string qualifiedName = assignement.Variable.Declaration.Description.QualifiedName;

			assignement.Expression.Visit(this);
			assignement.Variable.Declaration.Value = assignement.Expression.Value;

		    // String values are logged in quotes, so an empty string remains visible in the log.
		    string stringFormatString = assignement.Expression.Value is string ? "\"{0}\"" : "{0}";

            Environment.ExecutionLogger.Debug(string.Format(CultureInfo.InvariantCulture, "Assignment: {0} = {1}",
				assignement.Variable.Name.String,
                string.Format(CultureInfo.InvariantCulture, stringFormatString,
				assignement.Expression.Value)));

		    // What happens to a null value is left to the derived runner. If its handler returns
		    // without throwing, the null is still stored through the final else branch.
		    if (assignement.Expression.Value == null)
		    {
		        DoErrorHandlingWhenLeftValueOfAssignmentIsNull("Expression value is invalid (null)");
		    }

		    // An int assigned to a Float or Percentage variable is widened only in the
		    // environment. For example, x := 3 stores 3.0 there while the declaration keeps the
		    // int 3.
		    if (assignement.Expression.Value is int &&
		        (assignement.Variable.Declaration.TypeDenoter.DataType == Type.FloatDataType ||
		         assignement.Variable.Declaration.TypeDenoter.DataType == Type.PercentageDataType))
		    {
		        double value = Convert.ToDouble(assignement.Expression.Value, CultureInfo.InvariantCulture);
		        Environment.SetValue(qualifiedName, value);
		    }
		    else if (assignement.Expression.Value is Quantity)
		    {
		        Environment.SetQuantity(qualifiedName, (Quantity) assignement.Expression.Value);
		    }
		    else
		    {
		        Environment.SetValue(qualifiedName, assignement.Expression.Value);
		    }
            
			return null;
		}

		protected abstract void DoErrorHandlingWhenLeftValueOfAssignmentIsNull(string errorMessage);

		/// <summary>
		/// Evaluating the expression is what makes the value available to VisitProgram and
		/// VisitFunctionCall, which read it afterwards. Ending execution of the body is left to
		/// VisitStatementBody's break.
		/// </summary>
		public object VisitReturnStatement(ReturnStatement returnStatement, object argument)
		{
			returnStatement.Expression.Visit(this);

		    Environment.ExecutionLogger.Info(string.Format(CultureInfo.InvariantCulture, "Return value: {0}", returnStatement.Expression.Value));

		    Environment.ExecutionLogger.ReturnValue(returnStatement.Expression.Value);
			return null;
		}

		/// <summary>
		/// Each supported exception name maps to the matching exception, constructed with its extra
		/// true argument; a missing message becomes an empty string. Any other name is rejected
		/// with an invalid-operation exception.
		/// </summary>
		public object VisitRaiseStatement(RaiseStatement raiseStatement, object argument)
		{
			var name = raiseStatement.Message == null ? "" : raiseStatement.Message.String;
			if (raiseStatement.Identifier.String == PalException.PalInvalidOperationException)
			{
				throw new PalInvalidOperationException(name, true);
			}
			if (raiseStatement.Identifier.String == PalException.PalOperationFailedException)
			{
				throw new PalOperationFailedException(name, true);
			}
			if (raiseStatement.Identifier.String == "PalActivityRuntimeError")
			{
				throw new PalActivityRuntimeError(name, PalError.UndefinedError, null, null, true);
			}
			throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not supported.", raiseStatement.Identifier.String));
		}

		public object VisitEmptyStatement(EmptyStatement emptyStatement, object argument)
		{
			return null;
		}

		public object VisitArgument(Argument singleArgument, object argument)
		{
			singleArgument.ArgumentExpression.Visit(this);
			return null;
		}

		public object VisitVariable(Variable variable, object arguement)
		{
			return null;
		}

	    /// <summary>
	    /// Statements after the one that failed are skipped. Any exception type not caught here
	    /// propagates to the caller untouched.
	    /// </summary>
	    public virtual object VisitBlockStatement(BlockStatement blockStatement, object arguement)
		{
            try
            {
                foreach (var statement in blockStatement.Statements.List)
                {
                    statement.Visit(this);
                }
            }
            catch (PalAbortActivityException e)
            {
                TryHandleException(e, blockStatement);
                throw;
            }
            catch (PalException e)
            {
                // Whether the exception came from a raise statement is recorded on the context
                // before the handlers run.
                SampleContext.ExceptionRaisedFromScript = e.RaisedFromScript;
                if (!TryHandleException(e, blockStatement))
                    throw;
            }
            catch (DivideByZeroException e)
            {
                if (!TryHandleException(e, blockStatement))
                    throw;
            }

            return null;
		}

        /// <summary>
        /// The ExceptionHandling flag is set while a handler runs, which makes VisitCall leave
        /// abort requests pending during that time. The finally block resets the flag to false even
        /// if the handler throws. Handlers are matched by the exception's short type name, for
        /// example PalOperationFailedException, and the first match wins. The common handler
        /// applies only when no named handler matched.
        /// </summary>
        protected bool TryHandleException(Exception e, BlockStatement blockStatement)
        {
            Environment.ExceptionHandling = true;
            Environment.ExecutionLogger.Debug("Call exception handler for " + e);
            try
            {
                foreach (var handler in blockStatement.ExceptionHandlers.List)
                {
                    var identifierList = handler.Identifiers.List;
                    if (identifierList.Count(i => i.String == e.GetType().Name) > 0)
                    {
                        handler.Visit(this);
                        return true;
                    }
                }
                if (blockStatement.CommonExceptionHandler != null)
                {
                    blockStatement.CommonExceptionHandler.Visit(this);
                    return true;
                }
            }
            finally
            {
                Environment.ExceptionHandling = false;
            }
            return false;
        }

        public object VisitExceptionHandler(ExceptionHandler handler, object arguement)
        {
            Environment.ExecutionLogger.Debug("Exception handler entered");
            foreach (var statement in handler.Statements.List)
            {
                statement.Visit(this);
            }
            Environment.ExecutionLogger.Debug("Exception handler exited");

            return null;
        }

		/// <summary>
		/// Only the declaration's current value is copied; whatever last assigned or bound that
		/// declaration determines the result.
		/// </summary>
		public object VisitIdentifierExpression(IdentifierExpression expression, object argument)
		{
			expression.Value = expression.Declaration.Value;
			return null;
		}

		/// <summary>
		/// The first identifier resolves to a declaration, and each further identifier descends one
		/// level. It picks a child object with that name first, otherwise a parameter of that name,
		/// whose value is taken as a Quantity when the parameter has a unit. For a.b.c, b is looked
		/// up under a, and c under the result.
		/// </summary>
		public object VisitQualifiedIdentifierExpression(QualifiedIdentifierExpression expression, object argument)
		{
			if (expression.Declaration == null)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Not found: {0}", expression.IdentifierList.List[0]));
			}

			expression.Value = expression.Declaration.Value;
			int i = 0;
			while (++i < expression.IdentifierList.List.Count)
			{
				// Once the value is no longer a machine object reference, or is not an object
				// reference, the remaining identifiers are passed over and the current value is
				// kept.
				if (expression.Value is MachineObjectReference)
				{
					var mor = (MachineObjectReference) expression.Value;
					if (mor.IsObjectReference)
					{
						var machineObject = SampleContext.MachineLayerAccess.GetMachineObject(mor);
						if (machineObject.Children.Count() > 0)
						{
							MachineObjectReference child =
								machineObject.Children.FirstOrDefault((c) => c.ObjectName == expression.IdentifierList.List[i].String);
							if (child != null)
							{
								expression.DataType = Type.GetScriptObjectTypeDenoter(child.DescriptionName);
								expression.Value = child;
								continue;
							}
						}
						if (machineObject.Parameters.Count() > 0)
						{
							IParameter p =
								MachineObjectHelper.GetParameterAndThrowExceptionIfNotAvailable(expression.IdentifierList.List[i].String, machineObject);
							expression.Value = p.ParameterDescription.HasUnit ? p.QuantityValue : p.Value;
						}
						else
						throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Not found: {0}",
							                                                expression.IdentifierList.List[0]));
					}
				}
			}
			return null;
		}

		public object VisitIntegerLiteralExpression(IntegerLiteralExpression expression, object argument)
		{
			return null;
		}

		public object VisitFloatLiteralExpression(FloatLiteralExpression expression, object argument)
		{
			return null;
		}

		public object VisitBooleanLiteralExpression(BooleanLiteralExpression expression, object argument)
		{
			return null;
		}

		public object VisitEnumerationLiteralExpression(EnumerationLiteralExpression expression, object argument)
		{
			return null;
		}

		public object VisitQuantityLiteralExpression(QuantityLiteralExpression expression, object argument)
		{
			return null;
		}

		public object VisitObjectLiteralExpression(ObjectLiteralExpression expression, object argument)
		{
			// Object parameter expressions take their value from the object data's parameter with
			// the described name. That parameter must exist, because FirstOrDefault would
			// otherwise leave nothing to read.
			if (expression.IsObjectParameter)
			{
				expression.Value =
					expression.ObjectData.Parameters.Where((p) => p.Name == expression.ObjectParameterDescription.Name).
						FirstOrDefault().Value;
			}

			return null;
		}

		public object VisitStringLiteralExpression(StringLiteralExpression expression, object argument)
		{
			return null;
		}

		/// <summary>
		/// Both operands are evaluated left to right before the operation is applied.
		/// </summary>
		public object VisitBinaryExpression(BinaryExpression expression, object argument)
		{
			expression.LeftOperand.Visit(this);
			expression.RightOperand.Visit(this);

            object rightOperandValue = expression.RightOperand.Value;
            // An enumeration name on the right is replaced by its element value from the left
            // operand's parameter set, so a comparison like mode = High compares against High's
            // value. This requires the left operand to be an identifier bound to a formal
            // parameter with an optional set.
            if (expression.RightOperand.DataType == Type.EnumerationDataType) 
            {
                var set = ((FormalParameterDeclaration)(((IdentifierExpression)expression.LeftOperand).Declaration)).OptionalSet;
                var elementList = set.Elements.List;
                var element = elementList.Find(s => (string)s.OptionalName.Value == (string)expression.RightOperand.Value);
                rightOperandValue = element.Expression.Value;
            }

			try
			{
			    expression.Value = OperationExecutor.Do(expression.Operation, expression.LeftOperand.Value, rightOperandValue);
                
                // A floating-point division by zero yields infinity instead of throwing. For
                // example, 1.0 / 0.0 is turned into the same failure as an integer division by
                // zero.
                if (expression.Value is double && double.IsInfinity((double) expression.Value))
			    {
                    throw new PalOperationFailedException("Division by zero!");
			    }
			}
			catch (DivideByZeroException e)
			{
				// The integer case is wrapped as an operation failure, so exception handlers in
				// the script see PalOperationFailedException rather than DivideByZeroException.
				throw new PalOperationFailedException("Division by zero!", e);
			}

			return null;
		}

		public object VisitUnaryExpression(UnaryExpression expression,	object argument)
		{
			// The operand is evaluated first, and its value is passed to the operation executor.
			expression.Operand.Visit(this);
			expression.Value = OperationExecutor.Do(expression.Operation, expression.Operand.Value);
			return null;
		}

		public object VisitPrimaryExpression(PrimaryExpression expression, object argument)
		{
			expression.Expression.Visit(this);
			expression.Value = expression.Expression.Value;
			return null;
		}

		public object VisitVariableExpression(VariableExpression expression, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitArrayElementExpression(ArrayElementExpression expression, object argument)
		{
			expression.IndexExpression.Visit(this);

            // Script indices are one-based and limited to 1 through 10000 inclusive, so 0 and
            // 10001 are rejected. The check happens before the array expression is evaluated.
            var currentIndex = (int)expression.IndexExpression.Value;
		    if (currentIndex < 1 || currentIndex > 10000)
		    {
                string errorMsg = Environment.CurrentErrorLogger.AddArrayIndexOutOfRangeError(expression.Bounds,
                                                                     (currentIndex),
                                                                     1,
                                                                     10000);

		        throw new PalOperationFailedException(errorMsg);
            }

		    expression.Array.Visit(this);

            // The array reference comes from an object literal's value or an identifier's
            // declaration. Any other array expression leaves it null and fails below.
            MachineObjectReference arrayMachineObjectReference = null;
		    if (expression.Array is ObjectLiteralExpression)
		    {
		        arrayMachineObjectReference = (MachineObjectReference)((ObjectLiteralExpression) expression.Array).Value;
		    }
		    else if (expression.Array is Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Identifier)
		    {
		        arrayMachineObjectReference = (MachineObjectReference) expression.ArrayDeclaration.Value;
		    }

            if (arrayMachineObjectReference == null)
		    {
		        throw new PalOperationFailedException(string.Format("MachineObjectReference not set: '{0}'", expression.Array.String));
            }

            var machineObjectDescription = SampleContext.MachineLayerAccess.GetMachineObjectDescription(arrayMachineObjectReference.DescriptionName);

            // Only objects with one of the three listed capabilities can be indexed; any other
            // object is logged and rejected.
            if (!machineObjectDescription.Capabilities.Contains("IVolatileVialFactory") &&
                !machineObjectDescription.Capabilities.Contains("IVolatileObjectFactory") &&
                !machineObjectDescription.Capabilities.Contains("IIndexableComposite"))
            {
                string errorMsg = Environment.CurrentErrorLogger.AddNotAnIndexableType(expression.Bounds,
                                                                     expression.DataType);
                throw new PalOperationFailedException(errorMsg);
            }

            // Volatile factories take precedence over the composite capability. For them, creating
            // or registering the indexed object, and setting the expression's value, is left to
            // the derived runner.
            if (machineObjectDescription.HasCapability("IVolatileVialFactory") ||
                machineObjectDescription.HasCapability("IVolatileObjectFactory"))
            {
                DoRegisterVolatileObject(expression, currentIndex, arrayMachineObjectReference);
            }
            else
            {
                if (machineObjectDescription.HasCapability("IIndexableComposite"))
                {
                    // ElementAt is zero-based, so script index n returns the child at position
                    // n-1.
                    var objectReference =
                        expression.ValidVolatileVialParent.Children.ElementAt(currentIndex - 1);
                    expression.Value = objectReference;
                }
            }
            return null;
		}

        protected abstract void DoRegisterVolatileObject(ArrayElementExpression expression, int currentIndex,
                                                         MachineObjectReference arrayMachineObjectReference);

	    /// <summary>
	    /// The call is visited first, and its result is then picked by call type: activity calls
	    /// are checked first, then built-ins, then procedures.
	    /// </summary>
	    public object VisitFunctionCall(FunctionCallExpression expression, object argument)
		{
			expression.Call.Visit(this);
			if ((expression.Call.Type & CallType.Activity) == CallType.Activity)
			{
				expression.Value = expression.Call.ReturnValue;
				return null;
			}

			if ((expression.Call.Type & CallType.BuiltIn) == CallType.BuiltIn)
			{
				expression.Value = expression.Call.ReturnValue;
				return null;
			}

			if ((expression.Call.Type & CallType.Procedure) == CallType.Procedure)
			{
                //The expression value is set during the visit of the return statement
			    var lastStatement = expression.Call.ProcedureDeclaration.StatementBody.Statements.List.Last() as ReturnStatement;
			    // A procedure used as a function must end its body with a ReturnStatement, because
			    // the result is read from that statement's already evaluated expression.
			    expression.Value = lastStatement.Expression.Value;
				return null;
			}

			throw new PalOperationFailedException("Call type unsupported");
		}

		public object VisitEqualityExpression(BinaryExpression expression, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitIdentifier(Identifier literal, object argument)
		{
			return literal.String;
		}

		public object VisitEnumerationLiteral(EnumerationLiteral literal, object argument)
		{
			return literal.String;
		}

		public object VisitPhysicalUnitLiteral(PhysicalUnit literal, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitPhysicalUnit(PhysicalUnit literal, object argument)
		{
			throw new NotImplementedException();
		}

		public object VisitTypeDenoter(TypeDenoter type, object argument)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Literal arguments are read without being visited. An integer is promoted to double, a
		/// float is used directly, and a quantity yields its ValueSI. Other expressions are visited
		/// with true as the argument, promoted toward double, and reduced to ValueSI when the
		/// result is a Quantity. A missing argument throws.
		/// </summary>
		protected double GetArgumentValueOfTimeParameter(Call call, string parameterName)
		{
			var argument = call.Arguments.List.FirstOrDefault((p) => p.ParameterName.String == parameterName);
			if (argument == null)
			{
				throw new PalInvalidOperationException(string.Format(CultureInfo.InvariantCulture, "{0} does not have a parameter of name {1}", call.Identifier.String, parameterName));
			}

			if (argument.ArgumentExpression is IntegerLiteralExpression)
			{
				return (double) OperationTypeChecker.ToSuperSetValue(typeof (double), ((IntegerLiteralExpression) argument.ArgumentExpression).Value);
			}

			if (argument.ArgumentExpression is FloatLiteralExpression)
			{
				return (double)argument.ArgumentExpression.Value;
			}

			if (argument.ArgumentExpression is QuantityLiteralExpression)
			{
				var quantity = (Quantity) argument.ArgumentExpression.Value;
				return quantity.ValueSI;
			}

			argument.ArgumentExpression.Visit(this, true);

			var value = OperationTypeChecker.ToSuperSetValue(typeof (double), argument.ArgumentExpression.Value);

			if (value is Quantity)
			{
				return ((Quantity) value).ValueSI;
			}

			return (double) value;
		}

		/// <summary>
		/// Every argument of the call is evaluated first, not only the requested one. The named
		/// argument must then, in this order, exist, be constant, be non-null, hold a machine
		/// object reference that the machine layer knows and, when a capability is given, support
		/// it. A null capability skips that final check.
		/// </summary>
		protected IMachineObjectData GetMachineObjectFromArgument(Call call, string argumentName, string capability)
		{
			var arguments = call.Arguments.List;
			foreach (var argument in arguments)
			{
				argument.ArgumentExpression.Visit(this);
			}

			var foundArgument = call.Arguments.List.FirstOrDefault(p => p.ParameterName.String == argumentName);
			if (foundArgument == null)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Unknown argument '{0}'.",
					argumentName));
			}

			if (foundArgument.ArgumentExpression.IsConstantValue == false)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture,
					"Argument '{0}' of call '{1}' is not a constant value.",
					foundArgument.ParameterName.String,
					call.Identifier.String
					));
			}

			if (foundArgument.ArgumentExpression.Value == null)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture,
					"Argument '{0}' of call '{1}' has no value assigned (forbidden none reference).",
					foundArgument.ParameterName.String,
					call.Identifier.String
					));
			}

			var machineObjectReference = foundArgument.ArgumentExpression.Value as MachineObjectReference;
			if (machineObjectReference == null)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture,
					"Argument '{0}' of call '{1}' is not of type " +
					"MachineObjectReference.", foundArgument.ParameterName.String, call.Identifier.String
					));
			}

			var machineObjectData = SampleContext.MachineLayerAccess.GetMachineObject(machineObjectReference);

			if (machineObjectData == null)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture,
					"Machine Object '{0}' unknown.", machineObjectReference.ObjectName));
			}

			if (capability != null &&
				machineObjectData.MachineObjectDescription.HasCapability(capability) == false)
			{
				throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture,
					"Machine Object '{0}' does not support capability '{1}.",
					machineObjectData.Name,
					capability
					));
			}
			return machineObjectData;
		}
	}
}
