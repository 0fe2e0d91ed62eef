using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Looks up parameter descriptions by qualified name, and every description must be an
    /// IScriptParameterDescription or the cast throws.
    /// </summary>
    class ParameterDescriptionContainerHelper
    {
        #region Fields
        private List<IParameterDescription> descriptions;
        #endregion

        #region Constructors
        public ParameterDescriptionContainerHelper(List<IParameterDescription> descriptions)
        {
            this.descriptions = descriptions;
        }
        #endregion

        #region Parameter existance

        /// <summary>
        /// Checks if the sample implements such a parameter.
        /// </summary>
        /// <param name="parameterName">Name of the parameter to check for.</param>
        /// <returns>True if such a parameter exists, false otherwise.</returns>
        public bool HasParameter(string parameterName)
        {
            // Matches on QualifiedName rather than Name, so callers must pass the qualified form.
            return descriptions.Exists(delegate(IParameterDescription p) { return ((IScriptParameterDescription)p).QualifiedName == parameterName; });
        }
        #endregion
        #region Property

        /// <summary>
        /// A collection of all parameter descriptions.
        /// </summary>
        public IEnumerable<IParameterDescription> ParameterDescriptions
        {
            get { return descriptions; }
            // The setter copies the sequence, while the constructor keeps the caller's list by
            // reference.
            set { descriptions = new List<IParameterDescription>(value); }
        }

        /// <summary>
        /// Returns the number of available parameters.
        /// </summary>
        public int ParameterCount
        {
            get { return descriptions.Count; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the description for a sample parameter.
        /// </summary>
        /// <param name="parameterName">The name of the sample parameter.</param>
        /// <returns>The description of parameter with the given name or a PalResourceNotAvailableException if no parameter description of the specified name is present.</returns>
        public IParameterDescription GetParameterDescription(string parameterName)
        {
            CheckParameter(parameterName);

            // The search returns the first match; if several descriptions share a qualified name,
            // the later ones are never returned.
            return descriptions.Find(delegate(IParameterDescription p) { return ((IScriptParameterDescription)p).QualifiedName == parameterName; });
        }

        public IParameterDescription GetParameterDescription(string parameterName, Type t)
        {
            CheckParameter(parameterName, t);

            return descriptions.Find(delegate(IParameterDescription p) { return ((IScriptParameterDescription)p).QualifiedName == parameterName; });
        }
        #endregion
        #region Parameter check
        private void CheckParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        private void CheckParameter(string parameterName, Type type)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // Unlike the parameter container, there is no Quantity to Double allowance here; the
            // type must match exactly.
            if(GetParameterDescription(parameterName).ValueType != type)
            {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }

        #endregion
    }

}
