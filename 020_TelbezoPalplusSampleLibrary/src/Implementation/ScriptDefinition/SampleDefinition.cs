/*
 * Holds parameter descriptions and values under the fixed container name "Sample";
 * SampleBuilder.Create reads them as the sample list parameters of each new sample.
 */
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    /// Sample definition and instance creation.
    /// </summary>
    class SampleDefinition : ParameterBase, ISampleDefinition
    {
        internal SampleDefinition(ISampleBuilder builder)
            : base(builder)
        {
        }

        #region Sample Definition

        /// <summary>
        /// Gets the name of the definition.
        /// </summary>
        protected override string DefinitionName
        {
            get { return "Sample"; }
        }

        /// <summary>
        /// Null is skipped, and a description whose name is already registered is ignored, so the
        /// first one stays.
        /// </summary>
        public void PropagateParameterDefinition(IScriptParameterDescription parameterDescription)
        {
            if (parameterDescription != null) { AddParameterDescription(parameterDescription); }
        }
        #endregion
    }
}
