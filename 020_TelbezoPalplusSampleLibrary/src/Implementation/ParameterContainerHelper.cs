using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.SampleLibrary.Implementation
{
    /// <summary>
    /// Keeps sample parameter values in a list and checks every access against a description
    /// container, which decides which names exist, their value types and their defaults.
    /// </summary>
    internal class ParameterContainerHelper
    {

        #region Fields
        private List<IParameter> parameters;

        private IParameterDescriptionContainer descriptionContainer;
        #endregion

        #region Constructors
        /// <summary>
        /// The list is kept by reference, so parameters added through SetValue also appear in the
        /// caller's list.
        /// </summary>
        public ParameterContainerHelper(List<IParameter> parameters,
            IParameterDescriptionContainer descriptionContainer)
        {
            this.parameters = parameters;
            this.descriptionContainer = descriptionContainer;
        }
        #endregion

        #region Properties
        #region Description

        /// <summary>
        /// The description container containing the description for all possible parameter values.
        /// </summary>
        public IParameterDescriptionContainer DescriptionContainer
        {
            get { return descriptionContainer; }
            set { descriptionContainer = value; }
        }

        #endregion

        #region Parameter

        /// <summary>
        /// A collection of all parameter instanty available in this parameter container.
        /// </summary>
        public IEnumerable<IParameter> Parameters
        {
            get { return parameters; }
            // The setter copies the sequence, so later additions no longer reach the caller's
            // collection.
            set { parameters = new List<IParameter>(value); }
        }
        #endregion
        #endregion

        #region Public methods
        #region Parameter access

        /// <summary>
        /// Gets a parameter from the sample.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to get.</param>
        /// <returns>The parameter with the given name or null if it has not been set yet. A PalResourceNotAvailableException is thrown if no parameter of the specified name is described.</returns>
        public IParameter GetParameter(string parameterName)
        {
            CheckParameter(parameterName);

            // Returns null when the parameter is described but has not been set; unlike GetValue,
            // no default is used.
            return parameters.Find(delegate(IParameter p) { return p.Name == parameterName; });
        }

        /// <summary>
        /// Gets a parameter from the sample.
        /// </summary>
        /// <param name="parameterName">The name of the parameter to get.</param>
        /// <param name="t">The type of the parameter to get. This must return wit the type described in the description container.</param>
        /// <returns>The parameter with the given name or null if it has not been set yet. A PalResourceNotAvailableException is thrown if no parameter of the specified name is described.</returns>
        public IParameter GetParameter(string parameterName, Type t)
        {
            CheckParameter(parameterName, t);

            return parameters.Find(delegate(IParameter p) { return p.Name == parameterName; });
        }
        #endregion
        #region C# value access
        /// <summary>
        /// Gets a parameter value by it's name.
        /// </summary>
        /// <param name="parameterName">The name of the sample parameter.</param>
        /// <param name="type">The type of the parameter. The parameter must use the type specified here</param>
        /// <returns>The value of the parameter.</returns>
        /// <exception cref="System.ArgumentException">If the specified parameterName is null or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">If the specified parameter is not contained by this sample.</exception>
        /// <exception cref="PalInvalidResourceException">If the parameter is not of the specified type.</exception>
        public object GetValue(string parameterName, Type type)
        {
            CheckParameter(parameterName, type);

            return GetValueInternal(parameterName);
        }


        /// <summary>
        /// Gets a parameter value by it's name.
        /// </summary>
        /// <param name="parameterName">The name of the sample parameter.</param>
        /// <returns>The value of the parameter.</returns>
        /// <exception cref="System.ArgumentException">If the specified parameterName is null or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">If the specified parameter is not contained by this sample.</exception>
        public object GetValue(string parameterName)
        {
            CheckParameter(parameterName);

            return GetValueInternal(parameterName);
        }

        /// <summary>
        /// Quantity parameters are stored as a Double in SI units, and the unit comes from the
        /// description.
        /// </summary>
        public Quantity GetQuantity(String parameterName)
        {
            CheckParameter(parameterName, typeof(Quantity));

            // The cast assumes the stored or default value is a boxed Double, which CheckParameter
            // allows for Quantity.
            Double valueSI = (double)GetValueInternal(parameterName);

            // The result always uses the description's SI unit, so a stored 0.5 with a millilitre
            // description comes back as 0.5 of that SI unit.
            return new Quantity(valueSI, this.descriptionContainer.GetParameterDescription(parameterName).Unit.SIUnit);
        }
        #endregion
        #region C# value set

        /// <summary>
        /// Updates the parameter value for a NON Undoable Parameter. If no parameter of the specified name has been set yet, then this method creates a
        /// Parameter with the specified value from its description.
        /// </summary>
        /// <param name="parameterName">The name of the sample parameter.</param>
        /// <param name="type">The type of the parameter. The parameter must use the type specified here</param>
        /// <param name="value">The value of the parameter.</param>
        /// <exception cref="System.ArgumentException">If the specified parameterName is null or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">If the parameter is not part of this container.</exception>
        /// <exception cref="PalInvalidResourceException">If the parameter is not of the specified type.</exception>
        public void SetValue(string parameterName, Type type, Object value)
        {
            CheckParameter(parameterName, type);

            SetValueInternal(parameterName, value);
        }

        /// <summary>
        /// Updates the parameter value for a NON Undoable Parameter. If no parameter of the specified name has been set yet, then this method creates a
        /// Parameter with the specified value from its description.
        /// </summary>
        /// <param name="parameterName">The name of the sample parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        /// <exception cref="System.ArgumentException">If the specified parameterName is null or empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">If the parameter is not part of this container.</exception>
        public void SetValue(string parameterName, Object value)
        {
            CheckParameter(parameterName);

            SetValueInternal(parameterName, value);
        }

        public void SetQuantity(string parameterName, Quantity value)
        {
            CheckParameter(parameterName, typeof(Quantity));

            // Only the SI value is stored; the unit the caller used is dropped after conversion.
            Double valueSI = value.ValueSI;

            SetValueInternal(parameterName, valueSI);
        }
        #endregion

        #endregion

        #region Internal and private helpers
        #region Parameter check
        private void CheckParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!descriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        /// <summary>
        /// An exact type match is required, with one exception: a Quantity request is also accepted
        /// for a parameter described as Double.
        /// </summary>
        private void CheckParameter(string parameterName, Type type)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!descriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // The description is read again in the Quantity branch, so both reads must return the
            // same description.
            if ( descriptionContainer.GetParameterDescription(parameterName).ValueType != type)
            {
                if (type == typeof(Quantity))
                {
                    if (descriptionContainer.GetParameterDescription(parameterName).ValueType != typeof(Double))
                    {
                        throw new PalInvalidResourceException("The parameter is not of type double and therefore not compatible with Quantity");
                    }
                }
                else
                {
                    throw new PalInvalidResourceException("The parameter is not of the specified type");
                }
            }
        }

        #endregion
        #region Internal implementation
        /// <summary>
        /// A value that has been set wins over the default; if neither exists, an exception is
        /// thrown instead of returning null.
        /// </summary>
        private object GetValueInternal(string parameterName)
        {
            IParameter parameter = parameters.Find(delegate(IParameter p) { return p.Name == parameterName; });
            if (parameter != null)
            {
                return parameter.Value;
            }

            IParameterDescription parameterDescription = descriptionContainer.GetParameterDescription(parameterName);
            if (parameterDescription.HasDefault)
            {
                return parameterDescription.DefaultValue;
            }
            else
            {
                throw new PalResourceNotAvailableException("The parameter " + parameterName + " has not been initialized and contains no default value.");
            }
        }

        /// <summary>
        /// An existing parameter has its value replaced in place; otherwise the description builds
        /// a new parameter from the value and adds it.
        /// </summary>
        private void SetValueInternal(string parameterName, object value)
        {
            IParameter parameter = parameters.Find(delegate(IParameter p)
            {
                return p.Name == parameterName;
            });

            if (parameter != null)
            {
                parameter.Value = value;
                return;
            }

            // CreateParameterFromObject decides whether the value fits; this class does not check
            // the value itself.
            this.SetParameter(this.descriptionContainer.GetParameterDescription(parameterName).CreateParameterFromObject(value));
        }

        private void SetParameter(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // This check repeats the one made by the public callers, but it also covers parameters
            // whose own name differs from the requested one.
            CheckParameter(parameter.Name);

            IParameter foundParameter = parameters.Find(delegate(IParameter p)
            {
                return p.Name == parameter.Name;
            });

            // A second parameter with the same name is never added; its value is copied onto the
            // existing one.
            if (foundParameter != null)
            {
                foundParameter.Value = parameter.Value;
            }
            else
            {
                this.parameters.Add(parameter);
            }
        }
        #endregion
        #endregion
    }
}
