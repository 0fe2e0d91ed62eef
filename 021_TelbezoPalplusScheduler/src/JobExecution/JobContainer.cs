namespace Telbezo.Palplus.Scheduler.JobExecution
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Base.Units;

    using NLog;

    /// <summary>
    /// The parameter container class for samples, which is used when creating a new Sample instace or executing a sample.
    /// </summary>
    public class JobContainer : IParameterContainer
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger(typeof(JobContainer).FullName);

        /// <summary>
        /// The sample parameters.
        /// </summary>
        private readonly List<IParameter> sampleParameters = new List<IParameter>();

        /// <summary>
        /// Initializes a new instance of the <see cref="JobContainer" /> class.
        /// </summary>
        /// <param name="jobDescriptionContainer">The jobDescriptionContainer.</param>
        public JobContainer(JobDescriptionContainer jobDescriptionContainer)
        {
            if (jobDescriptionContainer == null)
            {
                throw new ArgumentNullException("jobDescriptionContainer");
            }

            // Name is never assigned here, so it stays null unless set elsewhere.
            this.DescriptionContainer = jobDescriptionContainer;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the description container.
        /// </summary>
        /// <value>
        /// The description container.
        /// </value>
        public IParameterDescriptionContainer DescriptionContainer { get; private set; }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public IEnumerable<IParameter> Parameters
        {
            get
            {
                return this.sampleParameters;
            }
        }

        /// <summary>
        /// Gets the parameter for the specified <paramref name="parameterName" />.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The found <see cref="IParameter" /></returns>
        public IParameter GetParameter(string parameterName)
        {
            this.CheckParameter(parameterName);
            // Names are compared case-insensitively in the invariant culture, so "Volume" and
            // "volume" refer to the same parameter. Returns null when the parameter is described
            // but has not been set, without falling back to a default.
            return this.sampleParameters.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
        }
        
        /// <summary>
        /// Sets the parameter. An existing parameter with the specified name will be overwritten.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void SetParameter(IParameter parameter)
        {
            this.SetParameterInternal(parameter);
        }

        /// <summary>
        /// Gets the parameter with the specified name and specified type.
        /// </summary>
        /// <typeparam name="T">The parameter type</typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The parameter or <c>null</c> if it does not exist</returns>
        public Parameter<T> GetParameter<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            this.CheckParameter(parameterName, typeof(T));
            // The as cast returns null when the stored parameter is not a Parameter<T>, even
            // though the described type matched.
            return this.sampleParameters.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0) as Parameter<T>;
        }

        /// <summary>
        /// Finds the value with the speciifed parameter name and type.
        /// </summary>
        /// <typeparam name="T">The parameter type.</typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The value. Default if parameter could not be found.</param>
        /// <returns>
        ///   <c>true</c>, if the parameter has been found; otherwise, <c>false</c>.
        /// </returns>
        public bool TryGetValue<T>(string parameterName, out T value) where T : IComparable<T>, IEquatable<T>
        {
            this.CheckParameter(parameterName, typeof(T));
            object val;
            // TryGetValueInternal also succeeds with the description's default value, and returns
            // false when there is neither a value nor a default.
            if (this.TryGetValueInternal(parameterName, out val))
            {
                value = (T)val;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Gets the value with the specified parameter name and parameter type.
        /// </summary>
        /// <typeparam name="T">The parameter type</typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The parameter value</returns>
        public T GetValue<T>(string parameterName) where T : IComparable<T>, IEquatable<T>
        {
            this.CheckParameter(parameterName, typeof(T));
            object val = this.GetValueInternal(parameterName);

            // GetValueInternal throws PalResourceNotAvailableException when there is no
            // value and no default. A null value cast to a value type T throws
            // NullReferenceException.
            return (T)val;
        }

        /// <summary>
        /// Gets the value of the specified parameter name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The parameter value object.</returns>
        public object GetValue(string parameterName)
        {
            this.CheckParameter(parameterName);
            return this.GetValueInternal(parameterName);
        }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The converted parameter value</returns>
        public Quantity GetQuantity(string parameterName)
        {
            this.CheckParameter(parameterName, typeof(Quantity));
            object val = this.GetValueInternal(parameterName);

            // The stored number is taken to be in SI units, matching SetQuantity, which stores
            // ValueSI. For example a stored 0.002 for a parameter described in millilitres comes
            // back as 0.002 in the SI unit.
            return new Quantity((double)val, this.DescriptionContainer.GetParameterDescription(parameterName).Unit.SIUnit);
        }

        /// <summary>
        /// Tries to get the converted value of the specified parameter name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="quantity">The parameter value</param>
        /// <returns>
        ///   <c>true</c>, if the parameter has been found; otherwise, <c>false</c>.
        /// </returns>
        public bool TryGetQuantity(string parameterName, out Quantity quantity)
        {
            this.CheckParameter(parameterName, typeof(Quantity));
            object val;
            if (this.TryGetValueInternal(parameterName, out val))
            {
                quantity = new Quantity((double)val, this.DescriptionContainer.GetParameterDescription(parameterName).Unit.SIUnit);
                return true;
            }

            // A default Quantity is returned on failure.
            quantity = new Quantity();
            return false;
        }

        /// <summary>
        /// Sets the value with the specified sample parameter name. If no parameter with this name exists, a new one will be created.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The parameter's value.</param>
        public void SetValue(string parameterName, object value)
        {
            this.CheckParameter(parameterName);
            this.SetValueInternal(parameterName, value);
        }

        /// <summary>
        /// Sets the quantity.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The value.</param>
        public void SetQuantity(string parameterName, Quantity value)
        {
            this.CheckParameter(parameterName, typeof(Quantity));
            // Only the SI value is stored, so the unit passed in is lost; GetQuantity rebuilds it
            // from the description's SI unit.
            this.SetValueInternal(parameterName, value.ValueSI);
        }

        /// <summary>
        /// Sets the value with the specified sample parameter name. If no parameter with this name exists, a new one will be created.
        /// </summary>
        /// <typeparam name="T">The parameter type</typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The parameter's value.</param>
        public void SetValue<T>(string parameterName, T value) where T : IComparable<T>, IEquatable<T>
        {
            this.CheckParameter(parameterName, typeof(T));
            // The generic overload checks the described type first, so a value of the wrong type
            // is rejected before it is stored.
            this.SetValueInternal(parameterName, value);
        }

        /// <summary>
        /// Checks if a parameter with the specified name exists.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        private void CheckParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            // Only names present in the description container may be read or written; unknown
            // names throw instead of creating parameters.
            if (!this.DescriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        /// <summary>
        /// Checks if a parameter with the specified name exists and if it is of type <paramref name="type" />.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="type">The parameter's valuetype.</param>
        private void CheckParameter(string parameterName, Type type)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (!this.DescriptionContainer.HasParameter(parameterName))
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // Quantity is not stored as such; any parameter described as double can be read or
            // written as a Quantity.
            if (type == typeof(Quantity))
            {
                if (this.DescriptionContainer.GetParameterDescription(parameterName).ValueType != typeof(double))
                {
                    throw new PalInvalidResourceException("The parameter is not of type double and therefore not compatible with Quantity");
                }
            }
            else if (this.DescriptionContainer.GetParameterDescription(parameterName).ValueType != type)
            {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }

        /// <summary>
        /// Tries to get the value of the sample with speicifed parameter name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The parameter value</param>
        /// <returns><c>true</c> if parameter has been found (or has a default value otherwise <c>false</c></returns>
        private bool TryGetValueInternal(string parameterName, out object value)
        {
            var existingParameter = this.sampleParameters.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
            if (existingParameter != null)
            {
                value = existingParameter.Value;
                return true;
            }

            var description = this.DescriptionContainer.GetParameterDescription(parameterName);
            if (description.HasDefault)
            {
                value = description.DefaultValue;
                return true;
            }

            // Neither a value nor a default exists.
            value = null;
            return false;
        }

        /// <summary>
        /// Gets the value of the sample with the specified parameter name, or its default value.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">Neither a value nor a default exists.</exception>
        private object GetValueInternal(string parameterName)
        {
            object value;
            if (!this.TryGetValueInternal(parameterName, out value))
            {
                throw new PalResourceNotAvailableException("The parameter " + parameterName + " has not been initialized and contains no default value.");
            }

            return value;
        }

        /// <summary>
        /// Seta the parameter with the specified parameter.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The parameter value.</param>
        private void SetValueInternal(string parameterName, object value)
        {
            // A reference to a machine object description is rejected; only references to concrete
            // machine objects may be stored.
            var moref = value as MachineObjectReference;
            if (moref != null && moref.IsDescriptionReference)
            {
                throw new PalInvalidResourceException("Only MachineObjectReferences to MachineObjects can be set as a parameter value");
            }

            // An existing parameter keeps its instance and only its value is replaced, so earlier
            // references to it see the new value.
            var existingParameter = this.sampleParameters.FirstOrDefault(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameterName) == 0);
            if (existingParameter != null)
            {
                existingParameter.Value = value;
                return;
            }

            // A new parameter is built by its description so it gets the described name and type.
            // SetParameterInternal then checks the name again.
            this.SetParameterInternal(this.DescriptionContainer.GetParameterDescription(parameterName).CreateParameterFromObject(value));
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <exception cref="System.ArgumentNullException">parameter</exception>
        private void SetParameterInternal(IParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            this.CheckParameter(parameter.Name);

            var existingParameter = this.sampleParameters.Find(p => StringComparer.InvariantCultureIgnoreCase.Compare(p.Name, parameter.Name) == 0);
            if (existingParameter != null)
            {
                // The parameter passed in is not stored when one with the same name exists; only
                // its value is copied over, and the stored name keeps its original casing.
                existingParameter.Value = parameter.Value;
                return;
            }

            this.sampleParameters.Add(parameter);
        }
    }
}
