namespace Telbezo.Palplus.Integration.Driver.Implementation.Validation {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Telbezo.Palplus.Base;
    using NLog;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.Base.Exceptions;
    using System.Globalization;
    using Telbezo.Palplus.Base.Units;
    using Telbezo.Palplus.Resources;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
    using Telbezo.Palplus.Integration.Driver;

    /// <summary>
    /// Internal class which can be used to validate script data against a scripts parameter definition.
    /// Instances of this class can be used in conjunction with <see cref="ScriptValidator"/> to validate 
    /// all defined parameters in a single go.
    /// </summary>
    /// <remarks>
    /// The static methods provided in this class can be used to validate only a single parameter at a
    /// time. Some validation steps depend on others to run successfuly. For example, range checking
    /// relies on the actual parameter, too, so it is only performed, if the parameter exists at all.
    /// This class is NOT threadsafe.
    /// </remarks>
    internal class ScriptParameterValidator {

        /// <summary>
        /// Holds a nlog logger instance
        /// </summary>
        private readonly Logger logger = LogManager.GetLogger(typeof(ScriptParameterValidator).FullName);

        /// <summary>
        /// This validator reads the parameter collection and the definition list and writes only to
        /// the ValidationResult it is given; the class says it is not thread safe.
        /// </summary>
        private readonly IMachineDataService dataService;
        private readonly ParameterCollection parameters;
        private readonly MethodValidationDepth validationDepth = MethodValidationDepth.Full;
        private readonly List<IParameterDefinition> parameterDefinitions = new List<IParameterDefinition>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptParameterValidator" /> class.
        /// </summary>
        /// <param name="parameterDefinitions">An enumeration of parameter definitions used for validation.</param>
        /// <param name="parameters">A parameters instance holding method parameters to be validated.</param>
        /// <param name="dataService">The data service to use for validation.</param>
        /// <param name="validationDepth">The depth validation of the methods.</param>
        internal ScriptParameterValidator(IEnumerable<IParameterDefinition> parameterDefinitions, ParameterCollection parameters, IMachineDataService dataService, MethodValidationDepth validationDepth) {
            // parameterDefinitions is not null-checked here; a null enumeration fails inside
            // AddRange.
            if (parameters == null) {
                throw new ArgumentNullException("parameters");
            }

            if (dataService == null) {
                throw new ArgumentNullException("dataService");
            }

            this.parameters = parameters;
            this.dataService = dataService;
            this.validationDepth = validationDepth;
            this.parameterDefinitions.AddRange(parameterDefinitions);
        }

        /// <summary>
        /// Validates a number of script parameters against pre-defined scipt parameter definitions.
        /// </summary>
        /// <returns>An instance of <see cref="ValidationResult"/> which holds the validation result.</returns>
        public ValidationResult Validate() {
            var result = new ValidationResult();
            ValidateParameters(result);
            return result;
        }

        /// <summary>
        /// Gets the validation depth.
        /// </summary>
        /// <value>The validation depth.</value>
        public MethodValidationDepth ValidationDepth {
            get { return validationDepth; }
        }

        private void ValidateParameters(ValidationResult result) {
            // Only parameters that are present are checked; a definition with no matching
            // parameter produces no finding from this loop.
            foreach (var parameterName in parameters.ParameterNames) {
                // An unknown name gets one error, and that parameter then skips all the other
                // checks.
                var parameterDefinition = ValidateParameterName(result, parameterName);
                if (parameterDefinition == null) {
                    continue;
                }
               
                var valueObject = parameters.GetValueObjectInternal(parameterDefinition.Name);

                // The checks run in this order and do not stop each other, so one bad value can
                // report a type, a range and an option error together.
                ValidateType(result, parameterDefinition, valueObject);
                ValidateUnit(result, parameterDefinition, valueObject);
                ValidateParameterRange(result, parameterDefinition, valueObject);
                ValidateParameterOptions(result, parameterDefinition, valueObject);
                ValidateNullValue(result, parameterDefinition, valueObject);
                ValidateModules(result, parameterDefinition, valueObject);
            }
        }

        private Driver.Implementation.Scheduler.ParameterDefinition ValidateParameterName(ValidationResult result, string parameterName) {
            // The first definition with a matching name wins if there are duplicates.
            IParameterDefinition parameterDefinition = parameterDefinitions.FirstOrDefault(delegate(IParameterDefinition candidate) { return candidate.Name == parameterName; });
            if (parameterDefinition == null) {
                result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterName, ControlsResources.ScriptValidation_ValidateParameterName));
            }
            // The direct cast assumes every definition is the scheduler's ParameterDefinition; any
            // other implementation throws InvalidCastException here rather than being reported as
            // a finding.
            return (Driver.Implementation.Scheduler.ParameterDefinition)parameterDefinition;
        }

        private void ValidateNullValue(ValidationResult result, Driver.Implementation.Scheduler.ParameterDefinition parameterDefinition, object valueObject)
        {
            if (validationDepth < MethodValidationDepth.One)
                return;

            // Module parameters are left out here because ValidateModules decides whether a
            // missing module is an error, based on IsMandatory.
            if(valueObject == null  && parameterDefinition.ValueType != typeof(IModule ))
            {
                result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateNullValue));
            }
        }

        private void ValidateType(ValidationResult result, Driver.Implementation.Scheduler.ParameterDefinition parameterDefinition, object valueObject) {
            if (validationDepth < MethodValidationDepth.One)
                return;

            if (valueObject != null) {
                Type valueType = valueObject.GetType();
    
                // A value whose type differs from the declared type is still accepted in three
                // cases: a Quantity for a double, a Uri for a module, and a float or int for a
                // double.
                if (valueType != parameterDefinition.ValueType) {
                    if (valueObject is Quantity)
                    {
                        if (parameterDefinition.ValueType != typeof(double))
                        {
                            result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateType_Quantity));
                        }
                    }
                    else if (parameterDefinition.ValueType == typeof(IModule))
                    {
                        if (valueType != typeof(Uri))
                        {
                            result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateType_Module));
                        }
                    }
                    else if (parameterDefinition.ValueType == typeof(double))
                    {
                        if (!(valueObject is float || valueObject is int))
                        {
                            result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateType_Numeric));
                        }
                    }
                    else
                    {
                        result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, string.Format(ControlsResources.ScriptValidation_ValidateType_Invalid, valueType)));
                    }
                }
            }
        }

        private void ValidateUnit(ValidationResult result, Driver.Implementation.Scheduler.ParameterDefinition parameterDefinition, object valueObject) {
            if (validationDepth < MethodValidationDepth.One)
                return;

            // Only Quantity values are unit-checked; a plain number is assumed to be in the
            // definition's unit, and a definition without a unit accepts any Quantity.
            if (valueObject != null && parameterDefinition.Unit != null && valueObject is Quantity) {
                // check unit compatibility
                if (!parameterDefinition.Unit.IsUnitCompatible(((Quantity)valueObject).Unit)) {
                    result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateUnit + " " + parameterDefinition.UnitSymbol));
                }
            }
        }

        private void ValidateParameterRange(ValidationResult result, Driver.Implementation.Scheduler.ParameterDefinition parameterDefinition, object valueObject) {
            if (validationDepth < MethodValidationDepth.One)
                return;

            if (valueObject != null && parameterDefinition.HasBounds && parameterDefinition.ValueType != typeof(IModule)) {
                if (valueObject is IComparable && parameterDefinition.MinValueObject is IComparable && parameterDefinition.MaxValueObject is IComparable) {

                    //Is valueObject is a double without a unit than we have to set the unit
                    if (valueObject is double && parameterDefinition.HasUnit)
                    {
                        Unit unit = parameterDefinition.Unit;
                        valueObject = new Quantity(unit.ConvertFromSI((double)valueObject),unit);
                    }

                    bool outOfRange = false;

                    // treat quantities
                    if (valueObject is Quantity) {
                        Quantity quantityValue = (Quantity)valueObject;
                        if (quantityValue.Unit.IsUnitCompatible(parameterDefinition.Unit)) {
                            Quantity quantityParameter = (Quantity)valueObject;
                            double quantity = quantityParameter.ValueSI;
                            double min = ((Quantity)parameterDefinition.MinValueObject).ValueSI;
                            double max = ((Quantity)parameterDefinition.MaxValueObject).ValueSI;
                            // Values within a relative 1e-13 of a bound count as inside, so SI
                            // conversion rounding does not reject a value entered exactly at its
                            // limit.
                            if ((quantity < min || quantity > max) && !(NearlyEqual(quantity,min, 1e-13) || NearlyEqual(quantity,max, 1e-13))) {
                                outOfRange = true;
                            }
                        }
                    }

                    // treat plain doubles
                    if (valueObject is double) {
                        double doubleParameter = (double)valueObject;
                        double maxParameter = (double)parameterDefinition.MaxValue;
                        double minParameter = (double)parameterDefinition.MinValue;
                        if (doubleParameter < minParameter || doubleParameter > maxParameter) {
                            outOfRange = true;
                        }
                    }
                    else if (valueObject is int) {
                        int intParameter = (int)valueObject;
                        // The bounds are read as doubles, so both int and double bounds are accepted.
                        double maxParameter = Convert.ToDouble(parameterDefinition.MaxValue, CultureInfo.InvariantCulture);
                        double minParameter = Convert.ToDouble(parameterDefinition.MinValue, CultureInfo.InvariantCulture);
                        if (intParameter < minParameter || intParameter > maxParameter) {
                            outOfRange = true;
                        }
                    }

                    if (outOfRange) {
                        result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, string.Format(ControlsResources.ScriptValidation_ValidateRange, parameterDefinition.MinValueObject, parameterDefinition.MaxValueObject)));
                    }
                }
            }
        }

        private void ValidateParameterOptions(ValidationResult result, Driver.Implementation.Scheduler.ParameterDefinition parameterDefinition, object valueObject) {
            if (validationDepth < MethodValidationDepth.One)
                return;

            // The option check applies only when at least one option is defined; an empty option
            // list allows any value.
            if (valueObject != null && parameterDefinition.ParameterOptions.Count() > 0 && parameterDefinition.ValueType != typeof(IModule)) {
                // The value is treated as rejected until some option matches it.
                bool parameterNotCompliant = true; // initial rejection solution
                foreach (IParameterOption option in parameterDefinition.ParameterOptions) {
                    if (option != null) {
                        object optionValueObject = option.Value;
                        if (optionValueObject != null) {
                            // handle quantities
                            if (valueObject is Quantity) {
                                Quantity valueQuantity = (Quantity)valueObject;
                                if (valueQuantity.Unit.IsUnitCompatible(parameterDefinition.Unit)) {
                                    double valueSI = ((Quantity)valueObject).ValueSI;
                                    // The option's raw number is read in the definition's unit and
                                    // turned into SI before being compared with the value in SI.
                                    double optionSI = Convert.ToDouble(optionValueObject);
                                    Quantity tempQuantity = new Quantity(optionSI, parameterDefinition.Unit);
                                    double optionValueSI = tempQuantity.ValueSI;
                                    if (NearlyEqual(valueSI, optionValueSI, 1e-13)) {
                                        parameterNotCompliant = false;
                                        break;
                                    }
                                }
                            }

                            // handle convertible values
                            if (valueObject is IConvertible && optionValueObject is IConvertible) {
                                try {
                                    double doubleValue = Convert.ToDouble(valueObject, CultureInfo.InvariantCulture);
                                    double optionValue = Convert.ToDouble(optionValueObject, CultureInfo.InvariantCulture);
                                    if (NearlyEqual(doubleValue, optionValue, 1e-13)) {
                                        parameterNotCompliant = false;
                                        break;
                                    }
                                } catch (FormatException) {
                                    // non-numeric text is compared by the equality check below
                                }
                            }

                            // deep equality check
                            if (optionValueObject.Equals(valueObject)) {
                                parameterNotCompliant = false;
                                break;
                            }
                        }
                    }
                }

                // paramter not compliant with any of the available options
                if (parameterNotCompliant) {
                    result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, string.Format(ControlsResources.ScriptValidation_ValidateParameterOption, valueObject.ToString())));
                }
            }
        }

        /// <summary>
        /// Compares two doubles by relative difference. For example, 1.0 and 1.0 + 1e-14 differ by
        /// about 5e-15 relative, which is below 1e-13, so they count as equal.
        /// </summary>
        public static bool NearlyEqual(double a, double b, double epsilon) {
            double absA = Math.Abs(a);
            double absB = Math.Abs(b);
            double diff = Math.Abs(a - b);

            // When either value is zero the check uses an absolute limit of epsilon squared, which
            // is 1e-26 for 1e-13.
            if (a * b == 0) { // a or b or both are zero; relative error is not meaningful here
                return diff < (epsilon * epsilon);
            } else {// use relative error
                // Two values of equal size and opposite sign give a relative difference of 1, so
                // they are never equal unless epsilon is above 1.
                return diff / (absA + absB) < epsilon;
            } 
        }

        private void ValidateModules(ValidationResult result, Driver.Implementation.Scheduler.ParameterDefinition parameterDefinition, object valueObject)
        {
            // Module checks ask the data service about the robot, so they run only at Full depth,
            // while the other checks already run from depth One.
            if (validationDepth < MethodValidationDepth.Full)
                return;

            if (parameterDefinition.ValueType == typeof(IModule))
            {
                Uri address;
                if (valueObject == null)
                    address = null;
                else if (valueObject is Module)
                    address = ((Module)valueObject).Address;
                else if (valueObject is Uri)
                    address = (Uri) valueObject;
                else
                {
                    result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateModules_InvalidParameter));
                    return;
                }

                // A missing module is an error only when the parameter is mandatory.
                if (address == null)
                {
                    if (parameterDefinition.IsMandatory)
                        result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateModules_Mandatory));
                }
                else
                {
                    IMachineObjectData moduleData = null;
                    try
                    {
                        // A PalException from the lookup is reported as an internal error instead
                        // of being thrown; any other exception propagates.
                        moduleData = dataService.GetMachineObject(MachineObjectReference.FromAddress(address), ParameterFragment.Undefined);
                        if (moduleData == null)
                        {
                            result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateModules_NotAvailable));
                        }

                    }
                    catch(PalException)
                    {
                        result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name,ControlsResources.ScriptValidation_ValidateModules_Internal));
                    }

                    // The module must match at least one Uri option, either by capability or by
                    // description name; a non-null but empty option list therefore always reports
                    // an invalid module.
                    if (moduleData != null && parameterDefinition.ParameterOptions != null)
                    {
                        bool delegateFound = false;
                        foreach (IParameterOption option in parameterDefinition.ParameterOptions)
                        {
                            if (delegateFound)
                                break;

                            Uri optionModuleAddressUri = option.Value as Uri;
                            if (optionModuleAddressUri != null)
                            {
                                MachineObjectReference optionReference = MachineObjectReference.FromAddress(optionModuleAddressUri);

                                if (optionReference.IsCapabilityReference)
                                    delegateFound = moduleData.MachineObjectDescription.HasCapability(optionReference.CapabilityName);
                                else if (optionReference.IsDescriptionReference)
                                    delegateFound = moduleData.MachineObjectDescription.Name == optionReference.DescriptionName;
                            }
                        }

                        if (!delegateFound)
                        {
                            result.Report(new ValidationFinding(ValidationFindingSeverity.Error, parameterDefinition.Name, ControlsResources.ScriptValidation_ValidateModules_InvalidModule));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// A class implementing an individual validation finding.
    /// </summary>
    internal class ValidationFinding {
        private readonly string topic;
        private readonly string rawMessage;
        private readonly ValidationFindingSeverity severity;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationFinding" /> class.
        /// </summary>
        /// <param name="severity">The severity of the validation finding.</param>
        /// <param name="topic">The topic associated with the finding.</param>
        /// <param name="message">The internal message of the finding.</param>
        internal ValidationFinding(ValidationFindingSeverity severity, string topic, string message) {
            if (topic == null) {
                throw new ArgumentNullException("topic");
            }

            // An empty message is rejected because the message is later used as a format string.
            if (String.IsNullOrEmpty(message)) {
                throw new ArgumentException("message");
            }

            this.topic = topic;
            this.rawMessage = message;
            this.severity = severity;
        }

        /// <summary>
        /// Gets the topic of this validation finding.
        /// </summary>
        /// <value>The topic.</value>
        public string Topic {
            get { return topic; }
        }

        /// <summary>
        /// Gets the severity of this validation finding.
        /// </summary>
        /// <value>The severity.</value>
        public ValidationFindingSeverity Severity {
            get { return severity; }
        }

        /// <summary>
        /// Builds the validation message while allowing to overwrite the topic provided when the
        /// instance was created.
        /// </summary>
        /// <param name="topicIdentifier">The topic used to format the message.</param>
        /// <returns>A string which holds the validation message.</returns>
        public string GetMessage(string topicIdentifier) {
            // The message may hold a {0} placeholder for the topic; a malformed format string
            // falls back to the raw text instead of throwing.
            try {
                return string.Format(rawMessage, topicIdentifier ?? String.Empty);
            } catch (FormatException) {
                return rawMessage;
            }
        }

        /// <summary>
        /// Gets the raw unformated validation message, still containing a format placeholder for the its parameter.
        /// </summary>
        /// <value>The message.</value>
        internal string UnformattedMessage {
            get { return rawMessage; }
        }

        /// <summary>
        /// Gets the validation message of this validation finding.
        /// </summary>
        /// <value>The message.</value>
        public string Message {
            get {
                return GetMessage(topic);
            }
        }

        /// <summary>
        /// Returns the string representation of this validation finding.
        /// </summary>
        /// <returns>A string representing this validation finding.</returns>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("[ValidationFinding: severity=");
            sb.Append(Severity);
            sb.Append(", message=");
            sb.Append(Message);
            sb.Append(']');
            return sb.ToString();
        }
    }

    /// <summary>
    /// Class implementing a validation result.
    /// </summary>
    internal class ValidationResult {
        private readonly List<ValidationFinding> errors = new List<ValidationFinding>();
        private readonly List<ValidationFinding> warnings = new List<ValidationFinding>();

        /// <summary>
        /// Reports a validation finding.
        /// </summary>
        /// <param name="finding">The validation finding.</param>
        internal void Report(ValidationFinding finding) {
            if (finding == null) {
                throw new ArgumentNullException("finding");
            }

            // Severities other than Error and Warning are dropped without being stored.
            if (finding.Severity == ValidationFindingSeverity.Error) {
                errors.Add(finding);
            } else if (finding.Severity == ValidationFindingSeverity.Warning) {
                warnings.Add(finding);
            }
        }

        /// <summary>
        /// Gets an enumeration of all findings with their respective severity and message.
        /// </summary>
        /// <value>The findings.</value>
        public IEnumerable<ValidationFinding> Findings {
            // Union removes duplicates, so a finding reported more than once appears only once;
            // errors come before warnings.
            get { return errors.Union(warnings); }
        }

        /// <summary>
        /// Gets an enumeration of all errors. If there are no errors at all, the <see cref="IsValid"/>
        /// property provides a more intuitive way of determining the validation result.
        /// </summary>
        /// <value>The errors.</value>
        public IEnumerable<ValidationFinding> Errors {
            get { return errors; }
        }

        /// <summary>
        /// Gets an enumeration of all warnings. If there are no warnings at all, the <see cref="IsValid"/>
        /// property provides a more intuitive way of determining the validation result.
        /// </summary>
        /// <value>The warnings.</value>
        public IEnumerable<ValidationFinding> Warnings {
            get { return warnings; }
        }

        /// <summary>
        /// Indicates if the validation succeeded, that is, if there were no errors.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid {
            get { return errors.Count == 0; }
        }

        /// <summary>
        /// Determines whether this instance has warnings.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has warnings; otherwise, <c>false</c>.
        /// </returns>
        public bool HasWarnings {
            get { return warnings.Count > 0; }
        }

        /// <summary>
        /// Determines whether this instance has errors.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance has errors; otherwise, <c>false</c>.
        /// </returns>
        public bool HasErrors {
            get { return errors.Count > 0; }
        }

        /// <summary>
        /// Returns an enumeration of validation findings for the specified topic. This method can
        /// be used, for example, to retrieve error and warning messages associated with an individual
        /// parameter.
        /// </summary>
        /// <param name="topic">The topic.</param>
        /// <returns>An enumeration of validation findings for the specified topic.</returns>
        public IEnumerable<ValidationFinding> GetFinding(string topic) {
            return (from error in errors where error.Topic == topic select error).Union(from warning in warnings where warning.Topic == topic select warning);
        }

        /// <summary>
        /// Returns the string representation of this validation result.
        /// </summary>
        /// <returns>A string representing this validation result.</returns>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("[ValidationResult: isValid=");
            sb.Append(IsValid);
            sb.Append(", errors=");
            sb.Append(errors.Count);
            sb.Append(", warnings=");
            sb.Append(warnings.Count);
            sb.Append(']');
            return sb.ToString();
        }
    }
}
