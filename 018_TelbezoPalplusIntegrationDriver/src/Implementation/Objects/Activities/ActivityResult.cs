using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using System;
using System.Collections.Generic;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities
{
    /// <summary>
    /// The Result of an Activity
    /// </summary>
    internal class ActivityResult : IActivityResult
    {
        readonly IActivityResultData resultData;
        /// <summary>
        /// Filled lazily by Definition and kept for later reads.
        /// </summary>
        IParameterDefinitionContainer parameterDefinitions;

        /// <summary>
        /// Creates a wrapper for Activity Results
        /// </summary>
        /// <param name="activity">the activity that returned this result</param>
        /// <param name="resultData">the activity result containing the information interesting</param>
        internal ActivityResult(IActivity activity, IActivityResultData resultData)
        {
            if (activity == null)
                throw new ArgumentNullException(nameof(activity));

            if (resultData == null)
                throw new ArgumentNullException(nameof(resultData));

            this.Activity = activity;

            this.resultData = resultData;
        }

        /// <summary>
        /// Requires Activity to be an Activity and resultData an ActivityResultData; otherwise the
        /// casts throw InvalidCastException. A value in the result takes precedence over the value
        /// that was sent.
        /// </summary>
        private Base.ParameterFramework.IParameter GetExecutedParameter(string parameterName)
        {
            var activity = (Activity) this.Activity;
            var result = (ActivityResultData) resultData;

            // first - do we know this parameter?
            if (!activity.DataObject.ActivityDescription.HasParameter(parameterName))
                return null;

            IParameter parameter = null;

            // second, if we have a result for this parameter (required input params, possibly optional input params)...
            parameter = result.GetParameter(parameterName, false);

            // third look at those we know we sent to the machine (optional input params)
            if (parameter == null)
            {
                parameter = activity.DataObject.GetParameter(parameterName);
            }

            return parameter;
        }

        /// <summary>
        /// Get the value of an executed input parameter, for the given parameter name.
        /// 
        /// The summary of the executed activity should list these "with values" and it is {0:valuesWithUnits}
        /// in profiles. 
        /// </summary>
        /// <param name="parameterName">the name of the parameter to return the value for</param>
        /// <returns>the value that was sent to the driver on Execute()</returns>
        public object GetExecutedParameterValue(string parameterName)
        {
            IParameter p = this.GetExecutedParameter(parameterName);
            if (p != null)
            {
                // A null value falls back to the description's default when one exists. An unknown
                // name, or a null value without a default, both return null.
                if (p.Value == null && p.ParameterDescription.HasDefault)
                {
                    return p.ParameterDescription.DefaultValue;
                }
                return p.Value;
            }
            return null;
        }


        /// <summary>
        /// Returns a summary of the Execution of this activity
        /// </summary>
        /// <returns></returns>
        public string GetExecutionLog()
        {
            // Produces, for example, "name(volume = 10, speed = 5 [Default])" followed by an
            // optional "RunTimeError:" line and one "Result:name=value" line per result parameter.
            var summary = new StringBuilder();

            var activity = (Activity) this.Activity;

            summary.Append(ActivityName);
            summary.Append("(");
            int i = 0;
            foreach (var pd in activity.DataObject.ActivityDescription.ParameterDescriptions)
            {
                if (i != 0) summary.Append(", ");

                var pName = pd.Name;
                // Lower-cases only the first letter, e.g. "VialType" becomes "vialType"; an empty
                // name would throw IndexOutOfRangeException.
                if (Char.IsUpper(pName[0]))
                {
                    pName = String.Format("{0}{1}", Char.ToLower(pName[0]), pName.Substring(1, pName.Length - 1));
                }
                summary.Append(pName);

                summary.Append(" = ");

                // getalue
                IParameter p = this.GetExecutedParameter(pd.Name);
                // The name comes from the description, so null here means neither the result nor
                // the sent data holds it; the description default is shown, tagged " [Default]".
                if (p != null)
                {
                    // Only Parameter<double> is treated as a quantity; any other type is printed
                    // through Convert.ToString.
                    var pQuantity = p as Base.ParameterFramework.Parameter<double>;

                    // get the value
                    if (pQuantity == null) // not a quantity
                    {
                        summary.Append(Convert.ToString(p.Value));
                    }
                    else if (pQuantity.Description.HasUnit == true) // as a Quantity
                    {
                        summary.Append(pQuantity.QuantityValue);
                    }
                    else // as a Value, but flagged as a Quantity (probably set as and it's not set as a unit - odd!)
                    {
                        summary.Append(pQuantity.Value);
                    }
                }
                else
                {
                    summary.Append(pd.DefaultValue);
                    summary.Append(" [Default]");
                }

                i++;
            }
            summary.Append(")");
            summary.AppendLine();

            if (HasRuntimeError)
            {
                summary.Append("RunTimeError:");
                summary.Append(RuntimeError);
                summary.AppendLine();
            }
            // Names come from Definition; GetValue yields null for every name when the activity
            // has no output.
            foreach (var name in ParameterNames)
            {
                summary.AppendFormat("Result:{0}={1}", name, GetValue(name));
                summary.AppendLine();
            }
            return summary.ToString();
        }

        /// <see cref="IActivityResult.Activity" />
        public IActivity Activity { get; private set; }

        /// <see cref="IActivityResult.ActivityName" />
        public string ActivityName { get { return this.Activity.Name; } }

        /// <see cref="IActivityResult.HasRuntimeError" />
        public bool HasRuntimeError { get { return this.resultData.HasFailed; } }

        /// <see cref="IActivityResult.RuntimeError" />
        public DriverActivityRuntimeError RuntimeError
        {
            get
            {
                // A new DriverActivityRuntimeError is built on every read, so instances from
                // separate reads are distinct.
                if (this.resultData.RuntimeError == null)
                {
                    return null;
                }

                // The localized text is preferred; a null or empty one falls back to the raw
                // message.
                var errorMessage = this.resultData.RuntimeError.GetLocalizedMessage();
                if (string.IsNullOrEmpty(errorMessage))
                {
                    errorMessage = this.resultData.RuntimeError.Message;
                }
                return new DriverActivityRuntimeError(
                    errorMessage, this.resultData.RuntimeError);
            }
        }

        /// <see cref="IActivityResult.ParameterNames" />
        public IEnumerable<string> ParameterNames
        {
            get
            {
                foreach (var p in Definition)
                {
                    yield return p.Name;
                }
            }
        }

        /// <see cref="IActivityResult.Definition" />
        public IParameterDefinitionContainer Definition
        {
            get
            {
                // Uses the client definition for this activity when one exists, else an empty
                // container named after the result's description with all visibility levels.
                if (this.parameterDefinitions == null)
                {
                    var activity = (Activity) this.Activity;
                    parameterDefinitions =
                        activity.DefinitionsManager.ActivityResults.GetClientDefinition(activity);

                    if (parameterDefinitions == null)
                    {
                        parameterDefinitions = new DriverParameterDefinitionContainer(
                            this.resultData.ActivityDescription.DescriptionName,
                            Base.VisibilityLevels.All);
                    }
                }

                return parameterDefinitions;
            }
        }

        /// <see cref="IActivityResult.HasOutput" />
        public bool HasOutput { get { return resultData.ActivityDescription.HasOutput; } }

        /// <see cref="IActivityResult.GetValue()" />
        public object GetValue(string parameterName)
        {
            // No output and no parameters both return null, the same as a missing value.
            if (!HasOutput) return null;
            if (resultData.Parameters == null) return null;
            return resultData.GetValue(parameterName);
        }

        /// <see cref="IActivityResult.GetValue{T}(String)" />
        public T GetValue<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // No output or no parameters returns default(T), e.g. 0 for int.
            if (!HasOutput) return default(T);
            if (resultData.Parameters == null) return default(T);

            Base.Units.Quantity quantity = default(Base.Units.Quantity);

            // attempt to cast to Driver Quantity if we need to
            if (typeof(T).Equals(typeof(Entities.Quantity)))
            {
                // The TryGetQuantity result is not checked, so a missing parameter still yields a
                // Quantity wrapped around default(Base.Units.Quantity).
                resultData.TryGetQuantity(parameterName, out quantity);
                object value = new Entities.Quantity(quantity);
                // Boxed through object because a Quantity cannot be cast to T directly.
                return (T) value;
            }
            else
            {
                return resultData.GetValue<T>(parameterName);
            }
        }

        /// <see cref="IActivityResult.ReturnValue" />
        public object ReturnValue { get { return GetValue("ReturnValue"); } }


        /// <see cref="Object.ToString()" />
        public override string ToString()
        {
            // Only activities with output show a returned value, read from the "ReturnValue"
            // parameter.
            if (HasOutput)
                return String.Format("[ActivityResult {0} Returned:{1}]", ActivityName, ReturnValue);
            else
                return String.Format("[ActivityResult {0}]", ActivityName);
        }
    }
}
