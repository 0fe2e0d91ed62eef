/*
 * Wraps the result data of an executed activity and exposes its failure state, runtime error and
 * output parameter values. Output values are read from the result data only when the activity
 * description declares output and parameters exist; otherwise the getters return null or default.
 * The parameter definition container is resolved lazily from the activity's definitions manager.
 * When the manager has none, it falls back to an empty container named after the description.
 * GetExecutionLog combines the activity's input parameters, whether set or defaulted, with the
 * runtime error and every result parameter into readable text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    internal class ActivityResult: IActivityResult
    {
        private readonly IActivityResultData resultData;
        private IParameterDefinitionContainer parameterDefinitions;

        internal ActivityResult(IActivity activity, IActivityResultData resultData)
        {
            if (activity == null)
                throw new ArgumentNullException("activity");
            if (resultData == null)
                throw new ArgumentNullException("resultData");
            this.Activity = activity;
            this.resultData = resultData;
        }

        #region IActivityResult Members
        public string GetExecutionLog()
        {
            var builder = new StringBuilder();
            // The cast assumes the concrete Activity, because DataObject is reachable only through
            // it.
            Activity activity = (Activity)this.Activity;

            builder.Append("Activity:");
            builder.Append(this.ActivityName);
            builder.Append("(");

            int parameterIndex=0;
            foreach(var inputDescription in activity.DataObject.ActivityDescription.ParameterDescriptions)
            {
                // This local is what the lookup lambda below captures.
                var descriptionCopy = inputDescription;
                if (parameterIndex != 0)
                    builder.Append(", ");
                var paraName = descriptionCopy.Name;
                // Only the first letter is lowered for display, so a description named Speed logs
                // as speed.
                if(Char.IsUpper(paraName[0]))
                {
                    paraName = Char.ToLower(paraName[0])+paraName.Substring(1,paraName.Length-1);
                    
                }

                builder.Append(paraName);
                builder.Append(" = ");
                // Names match case-insensitively under the invariant culture, so the description
                // Speed finds a parameter stored as speed.
                var parameter =
                    activity.DataObject.Parameters.FirstOrDefault(
                        p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, descriptionCopy.Name) == 0);
                if(parameter!=null)
                {
                    // Double parameters whose description has a unit log their QuantityValue;
                    // unitless doubles and every other type log their plain value.
                    var qp =  parameter as Parameter<double>;
                    if(qp==null)
                        builder.Append(Convert.ToString(parameter.Value));
                    else if(qp.Description.HasUnit)
                        builder.Append(qp.QuantityValue);
                    else
                        builder.Append(qp.Value);

                }
                    
                else
                {
                    // An unset parameter logs the description's default with a marker, for example
                    // speed = 10 [Default].
                    builder.Append(descriptionCopy.DefaultValue);
                    builder.Append(" [Default]");

                }
                parameterIndex++;
            }
            builder.Append(")");
            builder.AppendLine();
            if (this.HasRuntimeError)
            {
                builder.Append("RunTimeError:");
                builder.Append(this.RuntimeError);
                builder.AppendLine();
            }

            // Each name from Definition gets one Result line; GetValue makes the value null when
            // the activity has no output.
            foreach (var paramName in this.ParameterNames)
            {
                builder.AppendFormat("Result:{0}={1}", paramName, this.GetValue(paramName));
                builder.AppendLine();
            }
            
            return builder.ToString();
        }

        public IActivity Activity { get; private set; }

        public string ActivityName
        {
            get { return this.Activity.Name; }
        }

        public bool HasRuntimeError
        {
            get
            {
                return this.resultData.HasFailed;
            }
        }

        public DriverActivityRuntimeError RuntimeError
        {
            get
            {
                // A new error object is built on every read. It prefers the localized message and
                // falls back to the plain message when that is null or empty.
                if (this.resultData.RuntimeError == null)
                    return null;
                string message = this.resultData.RuntimeError.GetLocalizedMessage();
                if(string.IsNullOrEmpty(message))
                    message = this.resultData.RuntimeError.Message;
                return new Driver.Exceptions.DriverActivityRuntimeError(message, this.resultData.RuntimeError);

            }
        }

        public IEnumerable<string> ParameterNames
        {
            get 
            {
                foreach(var parameter in this.Definition)
                    yield return parameter.Name;
            }
        }

        public IParameterDefinitionContainer Definition
        {
            get {
                // The fallback container is cached as well, so the definitions manager is asked at
                // most once per result.
                if(this.parameterDefinitions==null)
                {
                    Activity activity = (Activity)this.Activity;
                    this.parameterDefinitions = activity.DefinitionsManager.ActivityResults.GetClientDefinition(activity);
                    if(this.parameterDefinitions==null)
                    {
                        // The fallback holds no parameter definitions, so ParameterNames then
                        // yields nothing.
                        this.parameterDefinitions = new DriverParameterDefinitionContainer(this.resultData.ActivityDescription.DescriptionName, VisibilityLevels.Everywhere);

                    }
                }
                return this.parameterDefinitions;
            }
        }

        public bool HasOutput
        {
            get
            {
                return this.resultData.ActivityDescription.HasOutput;
            }
        }

        public object GetValue(string parameterName)
        {
            // Both guards return null without consulting the result data.
            if (!this.HasOutput)
                return null;
            if (this.resultData.Parameters == null)
                return null;
            return this.resultData.GetValue(parameterName);
        }

        public T GetValue<T>(string parameterName) where T:System.IComparable<T>,System.IEquatable<T>
        {
            if (!this.HasOutput)
                return default(T);
            if (this.resultData.Parameters == null)
                return default(T);
            Telbezo.Palplus.Base.Units.Quantity quantityValue = default(Telbezo.Palplus.Base.Units.Quantity);
            // A Quantity request is served by TryGetQuantity into a local that starts at default.
            // Whatever that local then holds is wrapped in the driver's Quantity and boxed so it
            // can be cast to T.
            if (typeof(T).Equals(typeof(Quantity)))
            {
                this.resultData.TryGetQuantity(parameterName, ref quantityValue);
                object result = (object)new Quantity(quantityValue);
                return (T)result;
            }
            return this.resultData.GetValue<T>(parameterName);
        }

        public object ReturnValue
        {
            get 
            {
                // The return value is simply the output parameter named ReturnValue.
                return this.GetValue("ReturnValue");
            }
        }
        #endregion

        public override string ToString()
        {
            // The returned value is shown only when the description declares output.
            if (this.HasOutput)
                return String.Format("[ActivityResult {0} Returned:{1}]", this.ActivityName, this.ReturnValue);
            else
                return String.Format("[ActivityResult {0}]", this.ActivityName);
        }
    }
}
