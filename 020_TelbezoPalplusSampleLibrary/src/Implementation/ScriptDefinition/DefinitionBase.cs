using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.SampleLibrary.Implementation.ScriptDefinition
{
    /// <summary>
    /// A script definition or parameter container definition like sample list.
    /// </summary>
    abstract class DefinitionBase : IParameterDescriptionContainer
    {
        readonly IJobBuilder builder;
        readonly Dictionary<string, IScriptParameterDescription> parameterDescriptions = new Dictionary<string, IScriptParameterDescription>();
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DefinitionBase" /> class.
        /// </summary>
        /// <param name="builder">The builder that created this script container.</param>
        protected DefinitionBase(IJobBuilder builder)
        {
            // Every definition is tied to a builder from construction, so Builder is never null.
            if (builder == null) { throw new ArgumentNullException("builder"); }

            this.builder = builder;
        }
        #endregion

        #region IDefiniton implementation
        /// <summary>
        /// Gets the sample script builder.
        /// </summary>
        protected IJobBuilder Builder
        {
            get { return builder; }
        }
        #endregion

        #region IParameterDescriptionContainer implementation
        /// <summary>
        /// Gets the name of this definition.
        /// </summary>
        protected abstract string DefinitionName { get; }

        /// <summary>
        /// Adds a new parameter description.
        /// </summary>
        /// <param name="parameterDescription">The new parameter description.</param>
        protected void AddParameterDescription(IScriptParameterDescription parameterDescription)
        {
            // Null descriptions and duplicate names are ignored silently instead of throwing.
            if (parameterDescription != null)
            {
                if (!parameterDescriptions.ContainsKey(parameterDescription.Name))
                {
                    parameterDescriptions.Add(parameterDescription.Name, parameterDescription);
                }
            }
        }
        /// <summary>
        /// Gets a parameter description of the specified name and type.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <returns>The parameter description.</returns>
        /// <exception cref="ParameterNotFoundException"> is thrown, if no parameter with specified name is found.</exception>
        /// <exception cref="ArgumentNullException"> is thrown, if parameterName is null.</exception>
        public IScriptParameterDescription GetParameterDescription(string parameterName)
        {
            // The cast with "as" returns null instead of throwing when the stored description is
            // not a script description.
            return ((IParameterDescriptionContainer)this).GetParameterDescription(parameterName) as IScriptParameterDescription;
        }

        /// <summary>
        /// Gets a parameter description of the specified name and type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameterName">The parameter name.</param>
        /// <returns>The parameter description.</returns>
        /// <exception cref="ParameterNotFoundException"> is thrown, if no parameter with specified name is found.</exception>
        /// <exception cref="ArgumentNullException"> is thrown, if parameterName is null.</exception>
        public ScriptParameterDescription<T> GetParameterDescription<T>(string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            // Returns null when the description exists but is declared for a different value type
            // than T.
            return ((IParameterDescriptionContainer)this).GetParameterDescription(parameterName) as ScriptParameterDescription<T>;
        }

        IParameterDescription IParameterDescriptionContainer.GetParameterDescription(string parameterName)
        {
            return ParameterDescriptionContainerUtility<IScriptParameterDescription>.GetParameterDescription(parameterDescriptions, parameterName);
        }

        IParameterDescription<T> IParameterDescriptionContainer.GetParameterDescription<T>(string parameterName)
        {
            // The direct cast throws InvalidCastException when the description is not of type T,
            // unlike the public generic overload.
            return (IParameterDescription<T>)ParameterDescriptionContainerUtility<IScriptParameterDescription>.GetParameterDescription(parameterDescriptions, parameterName);
        }

        string IParameterDescriptionContainer.DescriptionName
        {
            get { return DefinitionName; }
        }

        /// <summary>
        /// Gets if a parameter with the specified name exists.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <returns><b>True</b> if the parameter exists, <b>False</b> otherwise.</returns>
        public bool HasParameter(string parameterName)
        {
            // Names are compared with the dictionary's default, case-sensitive string comparison.
            return parameterDescriptions.ContainsKey(parameterName);
        }

        /// <summary>
        /// Gets the number of parameters in this container.
        /// </summary>
        public int ParameterCount
        {
            get { return parameterDescriptions.Count; }
        }

        System.Collections.Generic.IEnumerable<IParameterDescription> IParameterDescriptionContainer.ParameterDescriptions
        {
            // Values are handed out in dictionary enumeration order, which does not guarantee the
            // order of insertion.
            get { return parameterDescriptions.Values.Cast<IParameterDescription>(); }
        }
        /// <summary>
        /// Gets the parameter descriptions of container.
        /// </summary>
        /// <returns>The available parameter descriptions.</returns>
        public System.Collections.Generic.IEnumerable<IScriptParameterDescription> ParameterDescriptions
        {
            // The live dictionary values are returned, so later changes to the container show
            // through this view.
            get { return parameterDescriptions.Values; }
            set
            {
                // Assigning replaces the whole set; a null value leaves the container empty, and
                // duplicates in the input keep their first entry.
                parameterDescriptions.Clear();
                if (value != null)
                {
                    foreach (var param in value)
                    {
                        AddParameterDescription(param);
                    }
                }
            }
        }
        #endregion
    }    
}
