/*
 * Holds the executed method's parameter descriptions and values; MethodName doubles as the
 * container name the inherited parameter interfaces report.
 */
using Telbezo.Palplus.Base.Exceptions;
using System;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    class MethodDefinition : ParameterBase, IMethodDefinition
    {
        internal MethodDefinition(ISampleBuilder builder)
            : base(builder)
        {
        }

        /// <summary>
        /// Gets or sets the name of the method to execute.
        /// </summary>
        public String MethodName { get; set; }
        #region Implementation
        protected override string DefinitionName
        {
            // Stays null until MethodName is set.
            get { return MethodName; }
        }

        /// <summary>
        /// Null is skipped, and a name already registered keeps its first description.
        /// </summary>
        public void PropagateParameterDefinition(IScriptParameterDescription parameterDescription)
        {
            if (parameterDescription != null) { AddParameterDescription(parameterDescription); }
        }
        #endregion
    }
}
