namespace Telbezo.Palplus.SampleLibrary.Execution
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Resources;
    using Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree;
    using Telbezo.Palplus.SampleLibrary.ContextAnalysis;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    using NLog;
    using Type = Telbezo.Palplus.SampleLibrary.AbstractSyntaxTree.Type;

    /// <summary>
    ///     Class holding timing information for a sample script
    /// </summary>
    internal class TimingCalculationVisitor : ScriptRunner
    {
        #region Static Fields

        #region others

        /// <summary>
        ///     The NLog logger.
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingCalculationVisitor");

        #endregion

        #endregion

        #region Fields

        #region others

        /// <summary>
        ///     Sample Time Information
        /// </summary>
        private SampleTimingInfoEntity timingInformation;

        /// <summary>
        ///     The start time offset variable names.
        /// </summary>
        private readonly IList<string> startTimeOffsetVariableNames = new List<string>();

        /// <summary>
        ///     The number of allocate method calls per machine object.
        /// </summary>
        private readonly IDictionary<string, int> numberOfAllocates = new Dictionary<string, int>();

        #endregion



        #region variables

        /// <summary>
        ///     If set to false and CalculatedTimingInformation is called, return null.
        /// </summary>
        private bool timingInformationCalculated;

        private int currentTime;

        private int numberOfAllocate;

        private int numberOfWaitOverlap;

        private int numberOfRelease;

        private int numberOfSetBusy;

        #endregion

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="TimingCalculationVisitor" /> class.
        /// </summary>
        /// <param name="sampleContext">
        ///     The system.
        /// </param>
        /// <param name="sampleScript">
        ///     The sample script.
        /// </param>
        public TimingCalculationVisitor(ISampleContext sampleContext, ISampleScript sampleScript)
            : base(sampleContext)
        {
            this.sampleContext = sampleContext;
            this.sampleScript = sampleScript;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Set/Get the default Activity Execution Duration in seconds.
        /// </summary>
        public static int DefaultActivityExecutionDuration
        {
            get
            {
                return ActivityDurationCalculator.DefaultActivityDuration;
            }

            set
            {
                ActivityDurationCalculator.DefaultActivityDuration = value;
            }
        }

        private static float defaultParsingTimePerThousandCharacters;

        /// <summary>
        ///     The parsing time for 1000 characters in seconds.
        /// </summary>
        public static float DefaultParsingTimePerThousandCharacters
        {
            get
            {
                return defaultParsingTimePerThousandCharacters;
            }

            set
            {
                // Zero is allowed and means no parsing time is added.
                if (value < 0)
                {
                    throw new ArgumentException("may be larger or equal 0", "value");
                }

                defaultParsingTimePerThousandCharacters = value;
            }
        }

        /// <summary>
        ///     Gets or sets the activity duration calculators.
        /// </summary>
        public static IList<ActivityDurationCalculator> ActivityDurationCalculators { get; set; }

        #endregion

        #region Public Methods and Operators

        static TimingCalculationVisitor()
        {
            DefaultParsingTimePerThousandCharacters = 0.12f;
            ActivityDurationCalculators = ActivityDurationCalculator.CreateCalculators();
        }

        /// <summary>
        ///     Start simulation of sample script execution.
        /// </summary>
        public void Start()
        {
            // Start resets the clock and the block list but not the counters, the allocate map or
            // the offset names. A second walk on the same instance therefore carries them over.
            this.currentTime = 0;
            this.timingInformation = new SampleTimingInfoEntity();
            this.CreatePutIncubatorActionBlock();

            // Integer division drops partial thousands, so a script under 1000 characters adds no
            // parsing time. With 2500 characters, 0.12 × 2 = 0.24 is truncated to 0 seconds.
            this.AddTimeForParsingAndValidation(this.sampleScript.PlainTextScript.Length / 1000);
        }

        private readonly ISampleContext sampleContext;

        private readonly ISampleScript sampleScript;

        /// <summary>
        ///     End simulation of sample script execution.
        /// </summary>
        public void End()
        {
            this.CloseAllRunningActionBlocks();

            // The standard method path is taken only when the single initial PutIncubator block is
            // the only block left. That means no overlapping call produced any block.
            if (this.IsStandardMethodScript())
            {
                this.CreateRequiredActionBlocksForStandardMethod();
            }
            else if (this.IsDoubleProScript())
            {
                // Blocks are aligned only for exactly 2 Allocates, 1 WaitOverlap and 2 Releases.
                // Other counts keep their own start times.
                this.AlignActionBlocks(this.GetWaitOverlapActionBlocks());
                
            }

            // Enumeration runs after all blocks are added and removed, so the numbering reflects
            // the final list. Validation runs after that, so a validation failure still leaves the
            // blocks enumerated but not marked calculated.
            this.timingInformation.EnumerateActionBlocks();
                
            this.ValidateCalculatedTimings();

            // The flag is only set when validation did not throw. After a failed End,
            // CalculatedTimingInformation keeps returning null.
            this.timingInformationCalculated = true;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Simulate call to method/procedure
        ///     Check if arguments are in set/range
        ///     Take care of overlapping information (waitOverlap, setBusy, allocate, release)
        /// </summary>
        /// <param name="call">
        ///     Call node
        /// </param>
        /// <param name="statement">
        ///     not used
        /// </param>
        /// <returns>
        ///     null
        /// </returns>
        public override object VisitCall(Call call, object statement)
        {
            // SetStatus is matched by exact, case-sensitive name before any other dispatch, so it
            // never reaches activity lookup.
            if (call.Identifier.Token.String == "SetStatus")
            {
                return this.VisitSetStatus(call, statement);
            }

            // A call with overlapping information is fully handled by the matching overlap step.
            // It is never treated as a procedure or activity, and when no flag is set nothing
            // happens.
            if (call.OverlappingInformation != null)
            {
                if (call.OverlappingInformation.IsAllocate)
                {
                    this.DoExecuteAllocate(call);
                }
                else if (call.OverlappingInformation.IsRelease)
                {
                    this.DoExecuteRelease(call);
                }
                else if (call.OverlappingInformation.IsWaitoverlap)
                {
                    this.DoExecuteWaitoverlap(call);
                }
                else if (call.OverlappingInformation.IsSetbusy)
                {
                    this.DoExecuteSetbusy(call);
                }

                return null;
            }

            if ((call.Type & CallType.Procedure) == CallType.Procedure)
            {
                return this.DoVisitProcedure(call);
            }

            IActivityDescriptionData activityDescription = this.SampleContext.MachineLayerAccess.GetActivityDescription(call.Identifier.String);

            if (activityDescription == null)
            {
                var errorMessage = String.Format(CultureInfo.InvariantCulture, "Activity '{0}' not available", call.Identifier.String);
                this.SampleContext.ExecutionLogger.Error(errorMessage);
                throw new PalResourceNotAvailableException(errorMessage);
            }

            return this.DoVisitActivity(call, activityDescription);
        }

        /// <summary>
        ///     Simulate list statements
        /// </summary>
        /// <param name="body">
        ///     statement body
        /// </param>
        /// <param name="argument">
        ///     No longer used
        /// </param>
        /// <returns>
        ///     always null
        /// </returns>
        public override object VisitStatementBody(StatementBody body, object argument)
        {
            foreach (var statement in body.Statements.List)
            {
                // A PalException raised from the script is swallowed, so the walk goes on and the
                // following statements are still visited. Any other exception ends the walk.
                this.TryCatchExceptionsRaisedFromScript(() => statement.Visit(this, new List<Node>()));

                // A ReturnStatement ends the body after it has been visited, even if that visit
                // threw and was swallowed.
                if (statement is ReturnStatement)
                {
                    break;
                }
            }

            return null;
        }

        /// <summary>
        ///     Simulation of multiple statements,
        ///     e.g. inside a for loop
        /// </summary>
        /// <param name="blockStatement">Node</param>
        /// <param name="arguement">Currently not used</param>
        /// <returns>Always null</returns>
        public override object VisitBlockStatement(BlockStatement blockStatement, object arguement)
        {
            foreach (var statement in blockStatement.Statements.List)
            {
                this.TryCatchExceptionsRaisedFromScript(() => statement.Visit(this));
            }

            return null;
        }

        /// <summary>
        /// If exception occurs when enumeration statement (node) is processed during timing calculation
        /// the exception is catched and can be continued 
        /// this is important because during timing calculation all statements are executed
        /// this is necessary that script parameters (including SetLists) are available on GUI 
        /// without starting the script.
        /// </summary>
        protected void TryCatchExceptionsRaisedFromScript(Action visitCall)
        {
            try
            {
                visitCall();
            }
            catch (PalException ex)
            {
                if (!ex.RaisedFromScript)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// executes the procedure
        /// </summary>
        /// <param name="call"> procedure</param>
        private object DoVisitProcedure(Call call)
        {
            // All formal values are cleared first so that values from an earlier call of the same
            // procedure do not count as supplied arguments.
            call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List.ForEach(element => element.Value = null);

            var arguments = call.Arguments.List;
            var count = arguments.Count;

            for (int i = 0; i < count; i++)
            {
                var arg = arguments[i];

                arg.ArgumentExpression.Visit(this);
                this.SetProcedureArgumentValue(arg);
            }

            foreach (var parameter in call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List)
            {
                // After the arguments are bound, each optional parameter still null falls back to
                // its initializer. A mandatory parameter left null stays null.
                if (parameter.Value == null && parameter.IsMandatory == false)
                {
                    FormalParameterDeclaration parameter1 = parameter;
                    FormalParameterDeclaration p = call.ProcedureDeclaration.Heading.FormalParameterSection.FormalParameters.List.First(pdf => pdf.Name.String == parameter1.Name.String);
                    parameter.Value = p.OptionalInitializer.Value;
                }
            }

            call.ProcedureDeclaration.StatementBody.Visit(this);

            return null;
        }

        /// <summary>
        ///     executes the activity
        /// </summary>
        /// <param name="call">
        ///     Node
        /// </param>
        /// <param name="activityDescription">
        ///     The activity Description.
        /// </param>
        private object DoVisitActivity(Call call, IActivityDescriptionData activityDescription)
        {
            IActivityData activityData = activityDescription.Create();

            foreach (var arg in call.Arguments.List)
            {
                arg.Visit(this);

                IParameterDescription description = activityDescription.GetParameterDescription(arg.ParameterName.String);

                try
                {
                    this.SetActivityArgumentValue(activityData, arg, description);
                }
                catch (ArgumentException)
                {
                    // A value that is not in the set is only logged, and the parameter is then
                    // left unset. A cast failure or PalException, by contrast, stops the activity.
                    SampleContext.ErrorLogger.AddNotInSetError(arg.Bounds, (string)arg.ArgumentExpression.Value);
                }
                catch (InvalidCastException)
                {
                    this.SampleContext.ErrorLogger.AddActivityExecutionError(arg.ParameterName.Bounds, call.Identifier.String, "Invalid cast");
                    throw new PalOperationFailedException("Invalid cast");
                }
                catch (PalException e)
                {
                    this.SampleContext.ErrorLogger.AddActivityExecutionError(arg.ParameterName.Bounds, call.Identifier.String, e.Message);
                    throw;
                }
            }

            call.ReturnValue = this.DoExecuteActivity(activityData);

            return null;
        }

        /// <summary>
        ///     Set value(s) of each activity argument (also need to delegated to multi parameter)
        /// </summary>
        /// <param name="activityData">
        ///     The activity.
        /// </param>
        /// <param name="argument">
        ///     Node
        /// </param>
        /// <param name="description">
        ///     Argument's name
        /// </param>
        private void SetActivityArgumentValue(IActivityData activityData, Argument argument, IParameterDescription description)
        {
            string argType = Type.ToDataType(description);

            if (argType == "Set")
            {
                // For a set, the value types are tested one after another. A value type outside
                // int, double, bool and string leaves the parameter unset.
                if (description.ValueType.Equals(typeof(int)))
                {
                    var intValue = this.GetIntValue(argument, description);
                    activityData.SetValue(argument.ParameterName.String, intValue);
                }

                if (description.ValueType.Equals(typeof(double)))
                {
                    var doubleValue = this.GetDoubleValue(argument, description);
                    activityData.SetValue(argument.ParameterName.String, doubleValue);
                }

                if (description.ValueType.Equals(typeof(bool)))
                {
                    var boolValue = this.GetBooleanValue(argument, description);
                    activityData.SetValue(argument.ParameterName.String, boolValue);
                }

                if (description.ValueType.Equals(typeof(string)))
                {
                    var argumentValue = (string)description.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value);
                    activityData.SetValue(argument.ParameterName.String, argumentValue);
                }
            }
            else
            {
                if (argument.ArgumentExpression.DataType == "Integer")
                {
                    // An integer argument goes into a Float or double parameter as a double. Any
                    // other non-integer target raises the not-implemented error.
                    if (argType == "Float" || description.ValueType.Equals(typeof(double)))
                    {
                        activityData.SetValue(argument.ParameterName.String, Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
                    }
                    else if (argType == "Integer")
                    {
                        activityData.SetValue(argument.ParameterName.String, Convert.ToInt32(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        var message = String.Format(CultureInfo.InvariantCulture, "Type '{0}' not implemented", argument.ArgumentExpression.Value);
                        throw new PalInvalidOperationException(message);
                    }
                }
                else if (argument.ArgumentExpression.DataType == "Float")
                {
                    activityData.SetValue(argument.ParameterName.String, Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
                }
                else if (argument.ArgumentExpression.DataType == "Boolean")
                {
                    activityData.SetValue(argument.ParameterName.String, Convert.ToBoolean(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
                }
                else if (argument.ArgumentExpression.DataType == "String")
                {
                    activityData.SetValue(argument.ParameterName.String, Convert.ToString(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture));
                }
                else if (argument.ArgumentExpression.DataType == "None")
                {
                    // A None value is only stored when it really is null; otherwise the parameter
                    // is left untouched.
                    if (argument.ArgumentExpression.Value == null)
                    {
                        activityData.SetValue(argument.ParameterName.String, (object)null);
                    }
                }
                else if (Type.IsObjectType(argument.ArgumentExpression.DataType))
                {
                    // Predefined Activities can set NONE, because output parameters has no default value
                    MachineObjectReference referenceValue = null;
                    // Any value other than a MachineObjectReference is stored as a null reference.
                    if (argument.ArgumentExpression.Value is MachineObjectReference)
                    {
                        referenceValue = (MachineObjectReference)argument.ArgumentExpression.Value;
                    }

                    activityData.SetValue<MachineObjectReference>(argument.ParameterName.String, referenceValue);
                }
                else if (Type.IsQuantityType(argument.ArgumentExpression.DataType))
                {
                    // A missing or non-Quantity value is reported and skipped, so the activity
                    // still runs without that parameter.
                    if (argument.ArgumentExpression.Value == null)
                    {
                        SampleContext.ErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, "null", "Quantity");
                        return;
                    }
                    if (!(argument.ArgumentExpression.Value is Quantity))
                    {
                        SampleContext.ErrorLogger.AddWrongTypeError(argument.ParameterName.Bounds, argument.ArgumentExpression.Value.GetType().ToString(), "Quantity");
                        return;
                    }

                    activityData.SetQuantity(argument.ParameterName.String, (Quantity)argument.ArgumentExpression.Value);
                }
                else
                {
                    var message = String.Format(CultureInfo.InvariantCulture, "Type '{0}' not implemented", argument.ArgumentExpression.DataType);
                    throw new PalActivityRuntimeError(message, PalError.Scheduler_TypeNotImplemented, MessagesKeys.Scheduler_TypeNotImplemented, new object[] { argument.ArgumentExpression.DataType });
                }
            }
        }

        /// <summary>
        ///     Convert integer argument value to a number<br/>
        ///     required for sets which uses different values
        /// </summary>
        /// <param name="argument">
        ///     Node
        /// </param>
        /// <param name="parameterDescription">
        ///     The parameter description.
        /// </param>
        /// <returns>
        ///     set value
        /// </returns>
        private int GetIntValue(Argument argument, IParameterDescription parameterDescription)
        {
            // A string is looked up as a set option name; otherwise the value is unboxed directly,
            // which throws InvalidCastException if it is not an int.
            object intValue = argument.ArgumentExpression.Value is string
                ? parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value)
                : argument.ArgumentExpression.Value;

            return (int)intValue;
        }

        /// <summary>
        ///     Convert double argument value to a number<br/>
        ///     required for sets which uses different values
        /// </summary>
        /// <param name="argument">
        ///     Node
        /// </param>
        /// <param name="parameterDescription">
        ///     The parameter description.
        /// </param>
        /// <returns>
        ///     set value
        /// </returns>
        private double GetDoubleValue(Argument argument, IParameterDescription parameterDescription)
        {
            // A non-string value is widened to double first, so an integer argument also works for
            // a double set.
            object doubleValue = argument.ArgumentExpression.Value is string
                                     ? parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value)
                                     : OperationTypeChecker.ToSuperSetValue(typeof(double), argument.ArgumentExpression.Value);

            return (double)doubleValue;
        }

        /// <summary>
        ///     Convert argument value to a boolean<br/>
        ///     required for sets which uses different values
        /// </summary>
        /// <param name="argument">
        ///     Node
        /// </param>
        /// <param name="parameterDescription">
        ///     The parameter description.
        /// </param>
        /// <returns>
        ///     set value
        /// </returns>
        private bool GetBooleanValue(Argument argument, IParameterDescription parameterDescription)
        {
            object boolValue = argument.ArgumentExpression.Value is string
                                   ? parameterDescription.EnumValues.GetValueByOptionName((string)argument.ArgumentExpression.Value)
                                   : argument.ArgumentExpression.Value;

            return (bool)boolValue;
        }

        /// <summary>
        /// Set value(s) of each procedure argument
        /// </summary>
        /// <param name="argument">Procedures Argument from caller</param>
        private void SetProcedureArgumentValue(Argument argument)
        {
            if (argument.ArgumentExpression.DataType == "Enumeration" && argument.Parameter.OptionalSet != null)
            {
                // Object-typed parameters skip the membership check. For them, the Find below may
                // return null, and dereferencing that result then fails.
                if (!Type.IsObjectType(argument.Parameter.DataType) && argument.Parameter.OptionalSet.FindAll(argument.ArgumentExpression).Count == 0)
                {
                    throw new PalInvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Argument '{0}' is not in set", argument.ArgumentExpression.ValueToString()));
                }

                var setElements = argument.Parameter.OptionalSet.Elements.List;
                // The option is matched by exact name, and its expression value then replaces the
                // argument's value in the parameter's data type.
                var result = setElements.Find(s => (string)s.OptionalName.Value == (string)argument.ArgumentExpression.Value);

                // Set enum to its comparing value
                if (argument.Parameter.DataType == "Integer")
                {
                    argument.ArgumentExpression.Value = (int)result.Expression.Value;
                }
                else if (argument.Parameter.DataType == "Float")
                {
                    argument.ArgumentExpression.Value = OperationTypeChecker.ToSuperSetValue(typeof(double), result.Expression.Value);
                }
                else if (argument.Parameter.DataType == "Boolean")
                {
                    argument.ArgumentExpression.Value = (bool)result.Expression.Value;
                }
                else if (argument.Parameter.DataType == "String")
                {
                    argument.ArgumentExpression.Value = result.Expression.Value;
                }
                else if (Type.IsQuantityType(argument.Parameter.DataType))
                {
                    argument.ArgumentExpression.Value = (Quantity)result.Expression.Value;
                }
            }
            else if (Type.IsNumericType(argument.ArgumentExpression.DataType) && Type.IsQuantityType(argument.Parameter.DataType) && argument.Parameter.DataType != "Percentage")
            {
                // forbid convert wrong values e.g. integer to percentage
                argument.ArgumentExpression.Value = new Quantity(Convert.ToDouble(argument.ArgumentExpression.Value, CultureInfo.InvariantCulture), argument.Parameter.Description.Unit.SIUnitSymbol);
            }

            // The range is checked after the conversion, so it sees the converted value, such as
            // the Quantity or the set's comparing value.
            if (argument.Parameter.OptionalRange != null)
            {
                if (!argument.Parameter.OptionalRange.IsInRange(argument.ArgumentExpression.Value))
                {
                    throw new PalInvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Argument '{0}' is not in range", argument.ArgumentExpression.ValueToString()));
                }
            }

            // Assigns arguments value to the formal parameter of the procedure
            argument.Parameter.Value = argument.ArgumentExpression.Value;
        }

        /// <summary>
        ///     Return timing information for sample script
        /// </summary>
        /// <returns>
        ///     SampleTimingInformation object with the information about the timing flow
        /// </returns>
        public SampleTimingInfoEntity CalculatedTimingInformation()
        {
            if (!this.timingInformationCalculated)
            {
                return null;
            }

            return this.timingInformation;
        }

        /// <summary>
        ///     Simulation of activity execution,
        ///     actually activity is not be executed but increment time for execution
        /// </summary>
        /// <param name="activityData">
        ///     Node
        /// </param>
        /// <returns>
        ///     always null
        /// </returns>
        protected override object DoExecuteActivity(IActivityData activityData)
        {
            if (activityData == null)
            {
                throw new ArgumentNullException("activityData");
            }

            ActivityDurationCalculator calculator = ActivityDurationCalculators.FirstOrDefault(p => p.ActivityName == activityData.ActivityName);

            // Activities without a matching calculator advance the clock by the shared default
            // duration. The first calculator with the same name wins.
            var calculatedDuration = calculator != null
                ? calculator.CalculateDuration(activityData, this.currentTime)
                : DefaultActivityExecutionDuration;
            this.currentTime += calculatedDuration;

            LogCurrentTimeUpdate(this.currentTime, "Activity", activityData.ActivityName, calculatedDuration);

            var outputParameter = activityData.ActivityDescription.OutputParameterDescriptions.FirstOrDefault(p => p.Name == "ReturnValue");
            // The call result is the default of an output parameter named ReturnValue, or null, so
            // later script logic sees defaults rather than real results.
            return outputParameter != null
                ? outputParameter.DefaultValue
                : null;
        }

        /// <summary>
        ///     Simulation of register volatile objects,
        ///     actually objects are not be registered but increment time for execution;
        ///     the expression names the vial a run would create there, so the activity's vial option admits it
        /// </summary>
        /// <param name="expression">Node</param>
        /// <param name="currentIndex">Index of the array</param>
        /// <param name="arrayMachineObjectReference">machine object refereence to the array</param>
        protected override void DoRegisterVolatileObject(ArrayElementExpression expression, int currentIndex, MachineObjectReference arrayMachineObjectReference)
        {
            expression.Value = MachineObjectReference.FromObject(PalPlusObjects.MachineObjects.Vial.TypeName, string.Format(CultureInfo.InvariantCulture, "Vial_{0}_{1}", arrayMachineObjectReference.ObjectName, currentIndex));
        }

        /// <summary>
        ///     Simulation of allocate spot in incubator,
        ///     actually spot is not allocated but increment time and allocated counter<br/>
        ///     the incubation action block is also created
        /// </summary>
        /// <param name="call">
        ///     Node
        /// </param>
        protected override void DoExecuteAllocate(Call call)
        {
            IMachineObjectData overlappingTarget = this.GetOverlappingTarget(call);

            // Once any WaitOverlap has been seen, a further Allocate swaps the open InjectSample
            // and SetBusy blocks for a new PutIncubator block. This must run before the new
            // WaitOverlapped block is created so that it picks up the current offset variable
            // names.
            if (this.IsDerivatisationScript())
            {
                this.ReplaceInjectSampleAndSetBusyWithAdditionalPutIncubatorActionBlock();
            }

            // for Derivatisation: GC > SetBusy is replaced by Incubator > WaitOverlap
            // for DoublePro sample2 gets put into incubator2 while sample1 runs in incubator1 (allocate is called before releasing previous sample)
            this.CreateWaitOverlapActionBlock(call, overlappingTarget.Name);
            
            // The WaitOverlapped block is already added before this check. When the check fails,
            // that block stays in the list and numberOfAllocate is not raised.
            if (!this.CheckNumberOfAllocateCalls(overlappingTarget))
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Too many places allocated on '{0}'", overlappingTarget.Name));
            }

            this.numberOfAllocate++;
            call.ReturnValue = 1;
        }

        /// <summary>
        /// no errorhandling for timing calculation
        /// during sample execution an error occurs but till then allocated objects are deallocated
        /// (are not allocated because script has not been started)
        /// </summary>
        protected override void DoErrorHandlingWhenLeftValueOfAssignmentIsNull(string errorMessage)
        {
            // don't need to specify a reason of error here, because the error gets raised in the base method
        }

        /// <summary>
        ///     Simulation of incubating sample a certain time,
        ///     actually but increment time (depending of incubation time)
        ///     putIncubator is closed, waitOverlapped is updated, putInj - started, Inject - started, SetBusy started
        /// </summary>
        /// <param name="call">
        ///     Node
        /// </param>
        protected override void DoExecuteWaitoverlap(Call call)
        {
            // The order matters here: PutIncubator closes at the current time before incubation is
            // added. InjectSample and SetBusy open after the incubation time has moved the clock.
            this.ClosePutIncubatorActionBlock();

            this.UpdateWaitOverlapActionBlock(call);

            this.CreateInjectSampleActionBlock();
            this.CreateSetBusyActionBlock();

            this.numberOfWaitOverlap++;
        }

        /// <summary>
        ///     Simulation of set GC to busy and analyses a certain time<br/>
        ///     if waitOverlapped before setBusy is called: injectSample, putTray is closed<br/>
        ///     and setBusy is updated (time and type).<br/>
        ///     if not (prep ahead): previous putIncubator is not played<br/>
        ///     and setBusy, cleanup action block is created 
        /// </summary>
        /// <param name="call">
        ///     Node
        /// </param>
        protected override void DoExecuteSetbusy(Call call)
        {
            // InjectSample is only closed when a WaitOverlap has opened it. Without one,
            // CloseInjectSampleActionBlock would throw because no InjectSample block exists.
            if (this.numberOfWaitOverlap > 0)
            {
                this.CloseInjectSampleActionBlock();
                this.CreatePutTrayActionBlock();
            }

            // A script counts as PrepAhead while no WaitOverlap has been seen yet. A SetBusy at
            // that point turns the initial PutIncubator into a PrepAhead block and opens a fresh
            // SetBusy block for UpdateSetBusyActionBlock below.
            if (this.IsPrepAheadScript())
            {
                IActionBlockTimingInformation putIncubatorActionBlock = this.ClosePutIncubatorActionBlock();

                this.ReplacePutIncubatorWithPrepAheadActionBlock(putIncubatorActionBlock);

                this.CreateSetBusyActionBlock();
                this.CreateCleanupActionBlock();
            }

            // This always targets the latest SetBusy block, so one must have been opened before,
            // either by WaitOverlap or by the PrepAhead branch above.
            this.UpdateSetBusyActionBlock(call);

            this.numberOfSetBusy++;
        }

        /// <summary>
        ///     Simulation of release action<br/>
        ///     if WaitOverlapped  Actionblock is still running: it gets closed<br/>
        ///     else: no matter
        /// </summary>
        /// <param name="call">
        ///     Node
        /// </param>
        protected override void DoExecuteRelease(Call call)
        {
            this.CloseWaitOverlappedActionBlock();
            this.numberOfRelease++;            
        }

        /// <summary>
        ///     no status update in the gui
        ///     status set to busy does not run in a timing join
        ///     status updates are not the job of the scheduler
        /// </summary>
        /// <param name="call">
        ///     Node
        /// </param>
        /// <param name="statement">
        ///     not used
        /// </param>
        protected override object DoVisitSetStatus(Call call, object statement)
        {
            return null;
        }

        /// <summary>
        ///     Simulation of parsing and validation of sample script in KiloChars RBI automation tool
        /// </summary>
        /// <param name="scriptSizeInKiloCharacters">scriptSizeInKiloCharacters</param>
        private void AddTimeForParsingAndValidation(int scriptSizeInKiloCharacters)
        {
            // Use time coefficiant to get parsing/validation time
            int time = (int)(DefaultParsingTimePerThousandCharacters * scriptSizeInKiloCharacters);

            this.currentTime += time;
            if (logger.IsDebugEnabled)
            {
                logger.Debug(String.Format(CultureInfo.InvariantCulture, "Sample Time: {0:0##}s: Parsing/Validation uses {1} seconds.", this.currentTime, time));
            }
        }

        /// <summary>
        ///     the initial putIncubator action block is created<br/>
        ///     start time set to zero
        /// </summary>
        private void CreatePutIncubatorActionBlock()
        {
            ActionBlockTimingInfoEntity actionBlock = CreateActionBlock(ResourceType.Robot, "RobotArmLeft", ActionBlockType.PutIncubator);
            actionBlock.StartTime = this.currentTime;

            this.timingInformation.ActionBlocks.Add(actionBlock);

            LogActionBlockCreation(this.currentTime, "PutIncubator");
        }

        /// <summary>
        ///     a waitOverlap action block is created<br/>
        ///     start time set to current time with incubation variable (as string)
        /// </summary>
        /// <param name="call">Node</param>
        /// <param name="incubatorResourceName">Name of the incubator</param>
        private void CreateWaitOverlapActionBlock(Call call, string incubatorResourceName)
        {
            ActionBlockTimingInfoEntity actionBlock = CreateActionBlock(ResourceType.Incubator, incubatorResourceName, ActionBlockType.WaitOverlapped);
            actionBlock.StartTime = this.currentTime;
            actionBlock.DurationExtensionVariableName = call.OverlappingInformation.IncubationTimeVariableName;
            actionBlock.AddRangeStartTimeOffsetVariableName(this.startTimeOffsetVariableNames);
            this.timingInformation.ActionBlocks.Add(actionBlock);

            LogActionBlockCreation(this.currentTime, "WaitOverlapped");
        }

        /// <summary>
        ///     a SetBusy actionblock is created<br/>
        ///     start time set to current time
        /// </summary>
        private void CreateSetBusyActionBlock()
        {
            ActionBlockTimingInfoEntity actionBlock = CreateActionBlock(ResourceType.GC, "GC1", ActionBlockType.SetBusy);

            actionBlock.StartTime = this.currentTime;
            actionBlock.AddRangeStartTimeOffsetVariableName(this.startTimeOffsetVariableNames);
            this.timingInformation.ActionBlocks.Add(actionBlock);

            LogActionBlockCreation(this.currentTime, "SetBusy");
        }

        /// <summary>
        ///     a injectSample action block is created<br/>
        ///     start time set to current time with lasting time of putIncubator action block
        /// </summary>
        private void CreateInjectSampleActionBlock()
        {
            var actionblock =
               CreateActionBlock(ResourceType.Robot, "RobotArmLeft", ActionBlockType.InjectSample);

            actionblock.StartTime = this.currentTime;
            actionblock.AddRangeStartTimeOffsetVariableName(this.startTimeOffsetVariableNames);
            this.timingInformation.ActionBlocks.Add(actionblock);

            LogActionBlockCreation(this.currentTime, "InjectSample");
        }

        /// <summary>
        ///     A putTray action block is created<br/>
        ///     start time set to current time with 1 second delay
        /// </summary>
        private void CreatePutTrayActionBlock()
        {
            ActionBlockTimingInfoEntity actionBlock = CreateActionBlock(ResourceType.Robot, "RobotArmLeft", ActionBlockType.PutTray);

            // the waitOverlap action of robot2arm (which leads to PutTray) after an analysis takes some time to respond
            // at this time this script 2 (PutTray action) is already running
            // therefore starting PutTray action needs to be delayed by 1 second
            actionBlock.StartTime = this.currentTime + 1;
            actionBlock.AddRangeStartTimeOffsetVariableName(this.startTimeOffsetVariableNames);
            this.timingInformation.ActionBlocks.Add(actionBlock);

            LogActionBlockCreation(this.currentTime, "PutTray");
        }

        /// <summary>
        ///     A cleanup action block is created<br/>
        ///     start time set to current time with 1 second delay
        /// </summary>
        private void CreateCleanupActionBlock()
        {
            ActionBlockTimingInfoEntity actionBlock = CreateActionBlock(ResourceType.Robot, "RobotArmLeft", ActionBlockType.Cleanup);

            // the script is started after the previous script is finished. setBusy will excute after the cleanup, so start will done also a little bit later
            actionBlock.StartTime = this.currentTime + 1;
            actionBlock.AddRangeStartTimeOffsetVariableName(this.startTimeOffsetVariableNames);
            this.timingInformation.ActionBlocks.Add(actionBlock);

            LogActionBlockCreation(this.currentTime, "Cleanup");
        }

        /// <summary>
        ///     For every incubator in the list a waitOverlap Actionblock was created
        ///     at the beginning of this scheduling the default activity put incubator is ready.<br/>
        ///     the start time is set to current value (which should be zero).<br/>
        ///     setBusy is also created and set to current value.
        /// </summary>
        private void CreateRequiredActionBlocksForStandardMethod()
        {
            // This relies on the PutIncubator from Start still being the first entry, and on it
            // having been closed by CloseAllRunningActionBlocks so that its Duration is final.
            var putIncubator = this.timingInformation.ActionBlocks.ElementAt(0);
            var prepareSample = CreateActionBlock(ResourceType.Robot, "RobotArmLeft", ActionBlockType.PrepareSample);

            prepareSample.Duration = putIncubator.Duration;
            prepareSample.StartTime = putIncubator.StartTime;

            this.timingInformation.ActionBlocks.Add(prepareSample);
            this.timingInformation.ActionBlocks.Remove(putIncubator);

            var availableIncubators = this.SampleContext.MachineLayerAccess.GetAvailableIncubators();
            foreach (var incubator in availableIncubators)
            {
                // For each position of every available incubator, one WaitOverlapped block is
                // added, all with the PutIncubator timing. For example, 2 incubators with 5
                // positions give 10 blocks.
                int positions = (int)incubator.GetValue("PositionCount");

                for (int position = 0; position < positions; position++)
                {
                    ActionBlockTimingInfoEntity visitorTimingActionBlock = CreateActionBlock(ResourceType.Incubator, incubator.Name, ActionBlockType.WaitOverlapped);

                    visitorTimingActionBlock.StartTime = putIncubator.StartTime;
                    visitorTimingActionBlock.Duration = putIncubator.Duration;

                    this.timingInformation.ActionBlocks.Add(visitorTimingActionBlock);
                }
            }

            ActionBlockTimingInfoEntity setBusy = CreateActionBlock(ResourceType.GC, "GC1", ActionBlockType.SetBusy);

            setBusy.StartTime = putIncubator.StartTime;
            setBusy.Duration = putIncubator.Duration;
            setBusy.PrimaryDuration = putIncubator.Duration;

            this.timingInformation.ActionBlocks.Add(setBusy);
        }

        /// <summary>
        ///     create action block with given type and resource
        ///     supporting init values for start time, duration, primary duration
        /// </summary>
        /// <param name="resourceType">Type of resource</param>
        /// <param name="resourceName">Name of resource</param>
        /// <param name="type">Action block identification type</param>
        /// <returns>object holding information about sample action block</returns>
        private static ActionBlockTimingInfoEntity CreateActionBlock(ResourceType resourceType, string resourceName, ActionBlockType type)
        {
            return new ActionBlockTimingInfoEntity(0, type, resourceType, resourceName, 0, new List<string>(), -1, null);
        }

        /// <summary>
        ///     The get wait overlap action blocks.
        /// </summary>
        /// <returns>
        /// The <see cref="ActionBlockTimingInfoEntity"/>.
        /// </returns>
        private IEnumerable<IActionBlockTimingInformation> GetWaitOverlapActionBlocks()
        {
            // When the query result is not already a list, ToList snapshots it, so later changes
            // to ActionBlocks do not change the returned set. An empty result throws, which means
            // every caller needs at least one WaitOverlapped block.
            var waitOverlapActionBlocks = this.timingInformation.ActionBlocks.Where(p => p.Type == ActionBlockType.WaitOverlapped);
            var list = waitOverlapActionBlocks as IList<IActionBlockTimingInformation> ?? waitOverlapActionBlocks.ToList();
            if (list == null || !list.Any())
            {
                throw new InvalidOperationException("No WaitOverlapped Actionblock");
            }

            return list;
        }

        /// <summary>
        /// DoubleCom Methods
        /// </summary>
        /// <param name="call"> Node</param>
        private void UpdateWaitOverlapActionBlock(Call call)
        {
            // check if indicator will be updated in the gui
            // Indicator indicates at what time incubator operations starts
            // if algorithm does not calculate the starttime
            // and the values are acquired from tempory memory is necessary to fix indicator bar
            // to default value of functional enhanched algorithmus
            IEnumerable<IActionBlockTimingInformation> waitOverlapActionBlocks = this.GetWaitOverlapActionBlocks();

            // remove call from calculation, when not enough legacy methods found
            var legacyMethods = this.sampleScript.SampleListParameters.Select(scriptParameter => scriptParameter.Name).ToList();
            // If the incubation time variable is not one of the sample list parameters, it is
            // dropped. The time argument of the call is then used as a fixed number of seconds
            // instead.
            if (!legacyMethods.Contains(call.OverlappingInformation.IncubationTimeVariableName))
            {
                call.OverlappingInformation.IncubationTimeVariableName = null;
            }

            int waitTime = 0;

            string lastIncubationTimeVariableName = null;
            if (call.OverlappingInformation.IncubationTimeVariableName == null)
            {
                double time = this.GetArgumentValueOfTimeParameter(call, "time");

                try
                {
                    // Convert.ToInt32 rounds to the nearest integer with ties going to even, so
                    // 2.5 gives 2 and 3.5 gives 4. A value beyond the int range raises
                    // OverflowException, reported as too large.
                    int seconds = Convert.ToInt32(time);
                    this.currentTime += seconds;
                    waitTime = seconds;

                    // BufferTime only ever shrinks here: it is lowered to the shortest fixed
                    // incubation time seen, and never raised.
                    if (this.SampleContext.SchedulerSettings.BufferTime > seconds)
                    {
                        this.SampleContext.SchedulerSettings.BufferTime = seconds;
                    }
                    
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(String.Format(CultureInfo.InvariantCulture, "Sample Time: {0:0##}s: Incubation uses {1} seconds.", this.currentTime, seconds));
                    }
                }
                catch (FormatException)
                {
                    throw new PalOperationFailedException(String.Format(CultureInfo.InvariantCulture, "Invalid Incubation time ('{0} s').", time));
                }
                catch (OverflowException)
                {
                    throw new PalOperationFailedException(String.Format(CultureInfo.InvariantCulture, "Incubation time ('{0} s' too large", time));
                }
            }
            else
            {
                lastIncubationTimeVariableName = call.OverlappingInformation.IncubationTimeVariableName;

                // Once added, the variable name stays in the offset list for every block created
                // later in this walk, so later blocks carry all earlier incubation variables.
                this.startTimeOffsetVariableNames.Add(call.OverlappingInformation.IncubationTimeVariableName);

                var lastModifiedIncubationTimeVariable = this.sampleScript.SampleListParameters.FirstOrDefault(p => StringComparer.InvariantCultureIgnoreCase.Equals(p.Name, call.OverlappingInformation.IncubationTimeVariableName));
                if (lastModifiedIncubationTimeVariable != null)
                {
                    // When a variable is used, currentTime is not advanced. The wait is only
                    // recorded as PrimaryDuration and resolved later through the variable name.
                    waitTime = ConvertToSeconds(lastModifiedIncubationTimeVariable);
                }
            }

            // Every WaitOverlapped block, including earlier ones, gets this call's wait as
            // PrimaryDuration. The value from the last WaitOverlap call wins.
            foreach (var timingInformation in waitOverlapActionBlocks)
            {
                var informationEntity = (ActionBlockTimingInfoEntity)timingInformation;
                informationEntity.PrimaryDuration = waitTime;

                // InjectSample waits until running waitOverlap is finished
                // therefore the true duration of waitOverlap is unknown because
                // concatenating InjectSample is unknowen
                // therefore set the extension variable name, which will be calculated at end
                if (informationEntity.DurationExtensionVariableName == null)
                {
                    informationEntity.DurationExtensionVariableName = lastIncubationTimeVariableName;
                }
            }
        }

        /// <summary>
        /// DoublePro Method
        /// </summary>
        /// <param name="actionblocks"> WaitOverlaps</param>
        private void AlignActionBlocks(IEnumerable<IActionBlockTimingInformation> actionblocks)
        {
            if (actionblocks == null)
            {
                return;
            }

            // Every DoublePro WaitOverlapped block is stretched to the same span. For example,
            // blocks 0–40 and 10–60 both become start 0 with duration 60.
            int earliestStart = int.MaxValue;
            int latestFinish = int.MinValue;

            foreach (var action in actionblocks)
            {
                if (earliestStart > action.StartTime)
                {
                    earliestStart = action.StartTime;
                }

                if (latestFinish < action.StartTime + action.Duration)
                {
                    latestFinish = action.StartTime + action.Duration;
                }
            }

            foreach (var action in actionblocks)
            {
                // Start and duration are written through the interface onto the same objects held
                // in ActionBlocks, so the stored blocks change.
                action.StartTime = earliestStart;
                action.Duration = latestFinish - earliestStart;
            }
        }

        /// <summary>
        ///     The update set busy action block.
        /// </summary>
        /// <param name="call">
        ///     Node
        /// </param>
        private void UpdateSetBusyActionBlock(Call call)
        {
            var actionblock = this.timingInformation.ActionBlocks.LastOrDefault(p => p.Type == ActionBlockType.SetBusy) as ActionBlockTimingInfoEntity;
            if (actionblock == null)
            {
                throw new InvalidOperationException("No SetBusy Actionblock");
            }

            // The SetBusy duration first spans from its start to now; the analysis time is then
            // added on top, while PrimaryDuration holds only the analysis time.
            int duration = this.currentTime - actionblock.StartTime;
            actionblock.Duration = duration;

            var legacyMethods = this.sampleScript.SampleListParameters.Select(scriptParameter => scriptParameter.Name).ToList();
            if (!legacyMethods.Contains(call.OverlappingInformation.AnalyzeTimeVariableName))
            {
                call.OverlappingInformation.AnalyzeTimeVariableName = null;
            }

            if (call.OverlappingInformation.AnalyzeTimeVariableName == null)
            {
                double time = this.GetArgumentValueOfTimeParameter(call, "time");

                try
                {
                    int seconds = Convert.ToInt32(time);
                    actionblock.Duration += seconds;
                    actionblock.PrimaryDuration = seconds;
                }
                catch (FormatException)
                {
                    throw new PalOperationFailedException(String.Format(CultureInfo.InvariantCulture, "Invalid Analyze time ('{0} s').", time));
                }
                catch (OverflowException)
                {
                    throw new PalOperationFailedException(String.Format(CultureInfo.InvariantCulture, "Analyze time ('{0} s' too large", time));
                }
            }
            else
            {
                // InjectSample waits until running waitOverlap is finished
                // therefore the true duration of waitOverlap is unknown because
                // concatenating InjectSample is unknowen
                // therefore set the extension variable name, which will be calculated at end
                actionblock.DurationExtensionVariableName = call.OverlappingInformation.AnalyzeTimeVariableName;

                var lastModifiedAnalyzeTimeVariable = this.sampleScript.SampleListParameters.FirstOrDefault(p => StringComparer.InvariantCultureIgnoreCase.Equals(p.Name, call.OverlappingInformation.AnalyzeTimeVariableName));
                if (lastModifiedAnalyzeTimeVariable != null)
                {
                    actionblock.PrimaryDuration = ConvertToSeconds(lastModifiedAnalyzeTimeVariable);
                }
            }

            var injectorMachineObject = this.GetInjectorMachineObject(call);
            // The block's resource id is overwritten with the injector name taken from the call,
            // replacing the name it was created with.
            actionblock.AssignedResourceId = injectorMachineObject.Name;
        }

        /// <summary>
        ///     store current time in actionblock
        /// </summary>
        private IActionBlockTimingInformation ClosePutIncubatorActionBlock()
        {
            var actionblock =
                this.timingInformation.ActionBlocks.LastOrDefault(p => p.Type == ActionBlockType.PutIncubator) as
                ActionBlockTimingInfoEntity;

            if (actionblock == null)
            {
                throw new InvalidOperationException("No PutIncubator Actionblock");
            }

            int duration = this.currentTime - actionblock.StartTime;
            actionblock.Duration = duration;

            // ensure that ActionBlock's duration is at minimum as big as chronos image's duration is
            // because chronos image also has a minimum value of 1 second (e.g. if all steps are loaded from the tempory memory)
            if (actionblock.Duration == 0)
            {
                actionblock.Duration = 1;
                this.currentTime++;
            }

            return actionblock;
        }

        /// <summary>
        ///     store current time in actionblock
        /// </summary>
        private void CloseWaitOverlappedActionBlock()
        {
            // Only the first still-open WaitOverlapped block (Duration -1) is closed. Each Release
            // closes one block, in creation order, and a Release with none open only counts.
            var actionblock =
                this.timingInformation.ActionBlocks.FirstOrDefault(p => p.Type == ActionBlockType.WaitOverlapped && p.Duration == -1) as
                ActionBlockTimingInfoEntity;

            if (actionblock != null)
            {
                var duration = this.currentTime - actionblock.StartTime;
                actionblock.Duration = duration;
            }
        }

        /// <summary>
        ///     store current time in actionblock
        /// </summary>
        private void CloseInjectSampleActionBlock()
        {
            var actionblock =
                this.timingInformation.ActionBlocks.LastOrDefault(p => p.Type == ActionBlockType.InjectSample) as
                ActionBlockTimingInfoEntity;

            if (actionblock == null)
            {
                throw new InvalidOperationException("No Inject Actionblock");
            }

            int duration = this.currentTime - actionblock.StartTime;
            actionblock.Duration = duration;

            // ensure that ActionBlock's duration is at minimum as big as chronos image's duration is
            // because chronos image also has a minimum value of 1 second (e.g. if all steps are loaded from the tempory memory)
            if (actionblock.Duration == 0)
            {
                actionblock.Duration = 1;
                this.currentTime++;
            }
        }

        /// <summary>
        ///     This functions stops all actionblocks
        ///     by setting the duration to the current time
        /// </summary>
        private void CloseAllRunningActionBlocks()
        {
            // The filter is lazy, but setting Duration inside the loop only takes blocks out of
            // the open set after they are visited, so each open block is closed once.
            var actionblocks = this.timingInformation.ActionBlocks.Where(p => p.Duration == -1);
            foreach (ActionBlockTimingInfoEntity actionblock in actionblocks)
            {
                int duration = this.currentTime - actionblock.StartTime;
                actionblock.Duration = duration;

                // ensure that ActionBlock's duration is at minimum as big as chronos image's duration is
                // because chronos image also has a minimum value of 1 second (e.g. if all steps are loaded from the tempory memory)
                if (actionblock.Duration <= 0)
                {
                    actionblock.Duration = 1;
                    this.currentTime++;
                }
            }
        }

        /// <summary>
        ///     Remove WaitOverlap ActionBlock
        ///     and create PrepAhead ActionBlock
        /// </summary>
        private void ReplacePutIncubatorWithPrepAheadActionBlock(IActionBlockTimingInformation putIncubatorActionBlock)
        {
            var actionblock = CreateActionBlock(ResourceType.Robot, "RobotArmLeft", ActionBlockType.PrepAhead);
            actionblock.StartTime = putIncubatorActionBlock.StartTime;
            actionblock.Duration = putIncubatorActionBlock.Duration;
            actionblock.AddRangeStartTimeOffsetVariableName(this.startTimeOffsetVariableNames);

            this.timingInformation.ActionBlocks.Add(actionblock);
            this.timingInformation.ActionBlocks.Remove(putIncubatorActionBlock);
        }

        /// <summary>
        /// During DoubleCom InjectSample is waiting for the end of 
        /// previous methodes WaitOverlap before it started.
        /// because of this waiting the ActionblockTimeInfo of InjectSample is extented
        /// so with the wait time of InjectSample
        /// because of this extension the starttime of the second WaitOverlap becomes different
        /// this time offset is ignored.
        /// Wait Overlap Actionblock
        /// ---------------------------------
        ///               Inject Actionblock
        ///          ---------------------------------
        /// </summary>
        private void ReplaceInjectSampleAndSetBusyWithAdditionalPutIncubatorActionBlock()
        {
            var actionblock = CreateActionBlock(ResourceType.Robot, "RobotArmLeft", ActionBlockType.PutIncubator);
            this.timingInformation.ActionBlocks.Add(actionblock);

            // FirstOrDefault picks the earliest InjectSample and SetBusy blocks, not the latest.
            // The replacement PutIncubator inherits the InjectSample start time but keeps Duration
            // -1 until a later close.
            var injectSampleActionblock = this.timingInformation.ActionBlocks.FirstOrDefault(p => p.Type == ActionBlockType.InjectSample);
            if (injectSampleActionblock == null)
            {
                throw new InvalidOperationException("No InjectSample Actionblock");
            }
            actionblock.StartTime = injectSampleActionblock.StartTime;
            actionblock.AddRangeStartTimeOffsetVariableName(this.startTimeOffsetVariableNames);

            // The new block is added before the old ones are removed. If no SetBusy block is
            // found, the InjectSample block is already gone when the exception leaves.
            this.timingInformation.ActionBlocks.Remove(injectSampleActionblock);

            var setBusyActionblock = this.timingInformation.ActionBlocks.FirstOrDefault(p => p.Type == ActionBlockType.SetBusy);
            if (setBusyActionblock == null)
            {
                throw new InvalidOperationException("No SetBusy Actionblock");
            }

            this.timingInformation.ActionBlocks.Remove(setBusyActionblock);
        }

        /// <summary>
        /// Gets the incubator machine object from the call argument.
        /// </summary>
        /// <param name="call">The call node.</param>
        /// <returns>The spot destination.</returns>
        private IMachineObjectData GetIncubatorMachineObject(Call call)
        {
            return this.GetMachineObjectFromArgument(call, "resource", "IIncubator");
        }

        /// <summary>
        /// Gets the name of the overlapping target out of the call argument.
        /// </summary>
        /// <param name="call">The call node.</param>
        /// <returns>The name of the resource or null.</returns>
        private IMachineObjectData GetOverlappingTarget(Call call)
        {
            return this.GetMachineObjectFromArgument(call, "resource", "IOverlappingTarget");
        }

        /// <summary>
        /// Gets the injector machine object from the call argument.
        /// </summary>
        /// <param name="call">The call node.</param>
        /// <returns>The injector machine object.</returns>
        private IMachineObjectData GetInjectorMachineObject(Call call)
        {
            return this.GetMachineObjectFromArgument(call, "resource", "IInjector");
        }

        /// <summary>
        /// Checks if the incubator has allocated more spots than avanilable.
        /// Increments the currently taken places. If previously already 5 spots (assuming there are 5 positions in <paramref name="incubatorMachineObject"/>)
        /// have been allocated, an exception will be thrown.
        /// </summary>
        /// <param name="incubatorMachineObject">The incubator to check.</param>
        private void CheckIfIncubatorIsNotOverloaded(IMachineObjectData incubatorMachineObject)
        {
            // This check also counts a place on every call; when the limit is exceeded it throws
            // instead of returning false.
            if (this.numberOfAllocates.Keys.Contains(incubatorMachineObject.Name))
            {
                this.numberOfAllocates[incubatorMachineObject.Name]++;
            }
            else
            {
                this.numberOfAllocates.Add(incubatorMachineObject.Name, 1);
            }

            // The place count must exist as a parameter, or the helper throws before the limit
            // test.
            var positionCount = MachineObjectHelper.GetParameterAndThrowExceptionIfNotAvailable("PositionCount", incubatorMachineObject);
            var maxPositions = (int)positionCount.Value;

            if (this.numberOfAllocates[incubatorMachineObject.Name] > maxPositions)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Too many places allocated in Incubator '{0}'", incubatorMachineObject.Name));
            }
        }

        /// <summary>
        /// The check number of allocate calls.
        /// </summary>
        /// <param name="overlappingTarget">
        /// The overlapping target.
        /// </param>
        private bool CheckNumberOfAllocateCalls(IMachineObjectData overlappingTarget)
        {
            // The counter is raised before the limit check, so the call that goes over the limit
            // is still counted. A rejected Allocate therefore leaves the count one above
            // PositionCount.
            if (this.numberOfAllocates.ContainsKey(overlappingTarget.Name))
            {
                this.numberOfAllocates[overlappingTarget.Name]++;
            }
            else
            {
                this.numberOfAllocates.Add(overlappingTarget.Name, 1);
            }

            var positionCount = overlappingTarget.GetValue<int>("PositionCount");

            // The limit is inclusive. With PositionCount 5, the fifth Allocate on a target passes
            // and the sixth fails.
            if (this.numberOfAllocates[overlappingTarget.Name] > positionCount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The check calculated timings.
        /// </summary>
        private void ValidateCalculatedTimings()
        {
            // Every Allocate must be matched by a Release, so an incubator place reserved during
            // the walk is always given back before End succeeds.
            if (this.numberOfAllocate != this.numberOfRelease)
            {
                throw new PalOperationFailedException(string.Format(CultureInfo.InvariantCulture, "Number of Allocate ({0}) and Release ({1}) do not match", this.numberOfAllocate, this.numberOfRelease));
            }

            // Accepted WaitOverlap counts are 0, 1, or equal to the number of Allocates. For
            // example, 2 Allocates with 1 WaitOverlap passes, and 3 Allocates with 2 WaitOverlaps
            // fails.
            if (this.numberOfWaitOverlap != 0 && this.numberOfWaitOverlap != 1 && this.numberOfWaitOverlap != this.numberOfAllocate)
            {
                throw new PalOperationFailedException("Number of WaitOverlap-Calls is not 1 (for DoublePro) or not equal to number of Allocates (for Derivatisation) or not 0 (for PrepAhead)");
            }

            // With no WaitOverlap at all, the script may not allocate or release anything.
            // Otherwise no incubator block would ever be closed by a WaitOverlap.
            if (this.numberOfWaitOverlap == 0)
            {
                // PrepAhead
                if (this.numberOfAllocate != 0 || this.numberOfRelease != 0)
                {
                    throw new PalOperationFailedException("Number of WaitOverlaps is 0, but number of Allocates/Releases is not 0 (for PrepAhead)");
                }
            }
        }

        /// <summary>
        /// The is prep ahead script.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool IsPrepAheadScript()
        {
            return 0 == this.numberOfWaitOverlap;
        }

        /// <summary>
        /// The is standard method script.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool IsStandardMethodScript()
        {
            // This is true only while the list holds exactly one block, so it has to be asked
            // before any blocks are added in End.
            return this.timingInformation.ActionBlocks.Count() == 1;
        }

        /// <summary>
        /// The is double pro script.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool IsDoubleProScript()
        {
            return this.numberOfAllocate == 2 && 1 == this.numberOfWaitOverlap && 2 == this.numberOfRelease;
        }

        /// <summary>
        /// The is derivatisation script.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool IsDerivatisationScript()
        {
            // True once any WaitOverlap has been seen, so the first Allocate before a WaitOverlap
            // never takes the replacement path.
            return this.numberOfWaitOverlap >= 1;
        }

        /// <summary>
        /// The log action block creation.
        /// </summary>
        /// <param name="currentTime">
        /// Number of seconds since start.
        /// </param>
        /// <param name="actionBlockName">
        /// The action block name.
        /// </param>
        private static void LogActionBlockCreation(int currentTime, string actionBlockName)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug(String.Format(CultureInfo.InvariantCulture, "Sample Time: {0:0##}s: Create {1} Action Block ---------------", currentTime, actionBlockName));
            }
        }

        /// <summary>
        /// The log current time update.
        /// </summary>
        /// <param name="currentTime">
        /// The floating time point.
        /// </param>
        /// <param name="action">
        /// The action.
        /// </param>
        /// <param name="activityName">
        /// The activity Name.
        /// </param>
        /// <param name="timeAdded">
        /// The didffrenz in seconds.
        /// </param>
        private static void LogCurrentTimeUpdate(int currentTime, string action, string activityName, int timeAdded)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug(String.Format(CultureInfo.InvariantCulture, "Sample Time: {0:0##}s: {1} '{2}' uses {3} seconds.", currentTime, action, activityName, timeAdded));
            }
        }

        /// <summary>
        /// Converts the time parameter value of a script list to seconds.
        /// The time value is stored in seconds in its value property or as a time quantity in its quantity property.
        /// If the parameter is a quantity this takes precedence over value and will be used for the conversion.
        /// </summary>
        /// <param name="parameter">The script list parameter.</param>
        /// <returns>The quantity value in seconds.</returns>
        private static int ConvertToSeconds(IScriptParameter parameter)
        {
            // A Quantity takes precedence over a plain value. ValueSI is truncated to whole
            // seconds, so 1.5 min gives 90 and 0.9 s gives 0.
            if (parameter.Value is Quantity)
            {
                return (int)((Quantity)parameter.Value).ValueSI;
            }

            // A double with a unit is read in that unit; for example, 2 with unit min gives 120
            // seconds. Without a unit, the value is rounded as plain seconds.
            if ((parameter.Value as double?).HasValue && parameter.HasUnit)
            {
                var quantity = new Quantity((double)parameter.Value, parameter.Unit);
                return (int)quantity.ValueSI;
            }

            return Convert.ToInt32(parameter.Value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
