/*
 * Builds samples from a script definition, a method definition and a sample definition, each
 * created once and bound to this description. Create reads only those three definitions. The
 * obsolete properties hold their own values and are checked only by IsValid. The sample gets the
 * method's parameters and their hash, the sample's parameters, the return type and two wait flags
 * taken from the script's processing instruction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition;

namespace Telbezo.Palplus.SampleLibrary
{
    public sealed class SampleDescription : ISampleBuilder, IJobBuilder
    {
        private string displayName = string.Empty;

        private IDictionary<string, object> procedureParameterValues = new Dictionary<string, object>();

        private ScriptReturnValueType returnValueType = ScriptReturnValueType.None;

        private string methodScript;

        private string methodName;

        /// <summary>
        /// The version starts as "0", and its setter refuses empty text, so it is never null or
        /// empty.
        /// </summary>
        private string methodVersion = "0";

        public SampleDescription()
        {
            // Each definition receives this instance; the private setters keep all three fixed for
            // the life of the description.
            this.ScriptDefinition = new ScriptDefinition(this);
            this.MethodDefinition = new MethodDefinition(this);
            this.SampleDefinition = new SampleDefinition(this);
        }

        public IScriptDefinition ScriptDefinition
        {
            get;
            private set;
        }

        public IMethodDefinition MethodDefinition
        {
            get;
            private set;
        }

        public ISampleDefinition SampleDefinition
        {
            get;
            private set;
        }

        /// <summary>
        /// sampleId must be non-empty, while displayName is passed on without a check.
        /// </summary>
        public ISample Create(string sampleId, string displayName)
        {
            if (string.IsNullOrEmpty(sampleId))
            {
                throw new ArgumentNullException("sampleId");
            }

            // Parameters follow the order of ParameterDescriptions. Each description is looked up
            // by name and converted to a script parameter.
            var scriptParameters = this.MethodDefinition.ParameterDescriptions.Select(parameterDescription => this.MethodDefinition.GetParameter(parameterDescription.Name)).Select(parameter => ParameterConverters.ToScriptParameter(parameter)).ToList();
            // The hash covers the method's parameters and the script source data, so a change to
            // either gives a new hash; the sample's parameters are not part of it.
            var methodScriptHash = HashValueCalculation.ComputeHash(scriptParameters, this.ScriptDefinition.ScriptSource.GetHashableData());
            var sampleParameters = this.SampleDefinition.ParameterDescriptions.Select(parameterDescription => this.SampleDefinition.GetParameter(parameterDescription.Name)).Select(parameter => ParameterConverters.ToScriptParameter(parameter)).ToList();
            // A script with no declared return value gives None; otherwise the type is built from
            // its base type.
            var returnValueType = this.ScriptDefinition.ReturnValue == null ? ScriptReturnValueType.None : ScriptReturnValueType.Create(this.ScriptDefinition.ReturnValue.BaseType);
            // Each flag is true only when its bit is set in the processing instruction; with both
            // bits set, both waits are true.
            var hasToWaitForChromatographBeforeStart = (this.ScriptDefinition.ProcessingInstruction & JobProcessingInstruction.HasToWaitForChromatographBeforeStart) == JobProcessingInstruction.HasToWaitForChromatographBeforeStart;
            var hasToWaitForCdsBeforeStart = (this.ScriptDefinition.ProcessingInstruction & JobProcessingInstruction.HasToWaitForCdsBeforeStart) == JobProcessingInstruction.HasToWaitForCdsBeforeStart;
            return new Sample(sampleId, displayName, this.ScriptDefinition.ScriptSource, this.MethodDefinition.MethodName, methodScriptHash, scriptParameters, sampleParameters, returnValueType, true, false, hasToWaitForChromatographBeforeStart, hasToWaitForCdsBeforeStart);
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            // Null is refused with ArgumentNullException; an empty name is allowed.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                this.displayName = value;
            }
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public IDictionary<string, object> ProcedureParameterValues
        {
            get
            {
                return this.procedureParameterValues;
            }

            set
            {
                // Null raises ArgumentException here, not ArgumentNullException. The dictionary is
                // kept by reference.
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                this.procedureParameterValues = value;
            }
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public ScriptReturnValueType ReturnValueType
        {
            get
            {
                return this.returnValueType;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentException("value");
                }

                this.returnValueType = value;
            }
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public string MethodScript
        {
            get
            {
                return this.methodScript;
            }

            set
            {
                // Both null and empty are refused, so after the first assignment MethodScript can
                // never be null again.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }

                this.methodScript = value;
            }
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public string MethodName
        {
            get
            {
                return this.methodName;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }

                this.methodName = value;
            }
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public string MethodVersion
        {
            get
            {
                return this.methodVersion;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("value");
                }

                this.methodVersion = value;
            }
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public bool HasToWaitForChromatographBeforeStart
        {
            get;
            set;
        }

        [Obsolete("Use new ISampleBuilder interface.")]
        public bool HasToWaitForCdsBeforeStart
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true once MethodScript and MethodName have each been assigned, because their
        /// setters never accept null and both start as null.
        /// </summary>
        internal bool IsValid()
        {
            if (this.MethodScript == null)
            {
                return false;
            }

            if (this.MethodName == null)
            {
                return false;
            }

            return true;
        }
    }
}
