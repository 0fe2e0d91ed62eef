using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    /// The implementation of <see cref="ISampleBuilder"/>.
    /// </summary>
    public class SampleBuilder : ISampleBuilder
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleBuilder" /> class.
        /// </summary>
        public SampleBuilder()
        {
            // All three definitions are created together, so every property is non-null until a
            // caller replaces it.
            ScriptDefinition = new ScriptDefinition(this);
            MethodDefinition = new MethodDefinition(this);
            SampleDefinition = new SampleDefinition(this);
        }
        #endregion

        #region Static

        /// <summary>
        /// Reads the definition document and create a script source instance.
        /// </summary>
        /// <param name="definitionDocument">The definition document.</param>
        /// <param name="includeResources">If true, resources are parsed from document.</param>
        /// <returns>
        /// The <see cref="ScriptDefinitionImportResult"/>.
        /// </returns>
        public static ScriptDefinitionImportResult From(string definitionDocument, bool includeResources)
        {
            var result = ScriptDefinitionImporter.Load(definitionDocument, includeResources);
            // The import result is returned only when the importer produced a SampleBuilder; any
            // other builder type throws.
            var builderImpl = result.JobBuilder as SampleBuilder;
            if (builderImpl == null)
            {
                throw new PalInvalidOperationException("Cannot create a SampleBuilder for the specified script definition document.");
            }

            return result;
        }
        #endregion

        #region ISampleBuilder implementation
        /// <summary>
        /// Gets the script definition.
        /// </summary>
        public IScriptDefinition ScriptDefinition { get; set; }

        /// <summary>
        /// Gets the method definition of this builder.
        /// </summary>
        public IMethodDefinition MethodDefinition { get; set; }

        /// <summary>
        /// Gets the parameters of type sample.
        /// </summary>
        public ISampleDefinition SampleDefinition { get; set; }

        /// <summary>
        /// Creates sample from the definition of this builder.
        /// </summary>
        /// <param name="sampleId">The id of the new sample.</param>
        /// <param name="displayName">The displayname of the new sample.</param>
        /// <returns>
        /// A sample.
        /// </returns>
        /// <exception cref="ArgumentNullException"> is thrown, if sampleId is null.</exception>
        /// <exception cref="System.ArgumentNullException"> is thrown, if sampleId is null.</exception>
        public ISample Create(string sampleId, string displayName)
        {
            if (sampleId == null) { throw new ArgumentNullException("sampleId"); }

            // Builds a name-to-value map from the declared descriptions, so parameters that have a
            // value but no description are not included.
            Func<ParameterBase, IDictionary<string, object>> getParameterDict = container =>
            {
                var innerDict = new Dictionary<string, object>();
                foreach (var d in container.ParameterDescriptions)
                {
                    var key = d.Name;
                    // Unit-bearing parameters are stored as a Quantity; a null plain value becomes
                    // MachineObjectPath.None, so the map never holds null.
                    innerDict.Add(key, d.HasUnit ? (object)container.GetQuantity(key) : (container.GetValue(key) ?? MachineObjectPath.None));
                }
                return innerDict;
            };

            // The casts assume the definitions were created by this class; replacing them with
            // other implementations throws InvalidCastException.
            var methodParams = getParameterDict((ParameterBase)MethodDefinition);
            var sampleListParams = getParameterDict((ParameterBase)SampleDefinition);
            // The hash covers method parameters and script source data but not sample list
            // parameters, so samples that differ only in sample values share one cached script.
            var scriptHash = ScriptFactory.GenerateScriptHash(methodParams, ScriptDefinition.ScriptSource.GetHashableData());

            return new Sample(
                sampleId, displayName,
                ScriptDefinition.ScriptSource,
                MethodDefinition.MethodName,
                scriptHash,
                ParameterConverters.ConvertToScriptParameters(methodParams),
                ParameterConverters.ConvertToScriptParameters(sampleListParams),
                ScriptDefinition.ReturnValue != null ? ScriptReturnValueType.Create(ScriptDefinition.ReturnValue.BaseType) : ScriptReturnValueType.None,
                true,
                false,
                (ScriptDefinition.ProcessingInstruction & JobProcessingInstruction.HasToWaitForChromatographBeforeStart) == JobProcessingInstruction.HasToWaitForChromatographBeforeStart,
                (ScriptDefinition.ProcessingInstruction & JobProcessingInstruction.HasToWaitForCdsBeforeStart) == JobProcessingInstruction.HasToWaitForCdsBeforeStart);
        }
        #endregion
    }
}
