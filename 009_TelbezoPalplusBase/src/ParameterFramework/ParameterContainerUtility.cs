using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Provides helper functions for IParameterContainer and IReadOnlyParameterContainer.
    /// </summary>
    public static class ParameterContainerUtility
    {
        /// <summary>
        /// Checks if for a certain name in a collection of names a value is currently set.
        /// </summary>
        /// <param name="descriptionContainer">The description container to check for valid parameter names.</param>
        /// <param name="parameters">The parameters specified.</param>
        /// <param name="parameterName">The name to check.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalInvalidResourceException">if the parameter name is not part of this description container.</exception>
        public static bool IsSet(IParameterDescriptionContainer descriptionContainer,
            IDictionary<string, IParameter> parameters, string parameterName)
        {
            // Throws for an unknown name, so false only means "known but not set yet", never
            // "unknown".
            CheckParameter(descriptionContainer, parameterName);

            return parameters.ContainsKey(parameterName);
        }

        /// <summary>
        /// Adds the specified parameters to the specified parameter list.
        /// </summary>
        /// <param name="collection">The collection to modify.</param>
        /// <param name="specifiedParameters">An enumeration of parameters to set.</param>
        public static void SetParameters(IDictionary<string, IParameter> collection, IEnumerable<IParameter> specifiedParameters)
        {
            foreach (IParameter parameter in specifiedParameters)
            {
                // Dictionary.Add throws on a duplicate name, so this cannot overwrite a value
                // already set; parameters before the duplicate stay added.
                collection.Add(parameter.ParameterDescription.Name, parameter);
            }
        }

        /// <summary>
        /// Adds the specified parameter to the specified parameter list.
        /// </summary>
        /// <param name="collection">The collection to modify.</param>
        /// <param name="parameter">The parameter to set.</param>
        public static void SetParameter(Dictionary<string, IParameter> collection, IParameter parameter)
        {
            SetParameters(collection, new IParameter[] {parameter});
        }

        /// <summary>
        /// Returns all parameters that have been set so far.
        /// </summary>
        /// <returns>An enumerable containing all parameters that have been set. If no parameters have been set the collection is empty.</returns>
        public static IEnumerable<IParameter> GetParameters(IDictionary<string, IParameter> collection)
        {
            return collection.Values;
        }

        /// <summary>
        /// Returns the parameter at the specified position.
        /// </summary>
        /// <param name="parameters">The collection of parameters to retrieve the parameter from.</param>
        /// <param name="parameterName">Name of the parameter to retrieve.</param>
        /// <returns>A <see cref="IParameter"/> instance that contains the parameter with the specified name.</returns>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        public static IParameter GetParameter(IDictionary<string, IParameter> parameters, string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            IParameter parameter;
            // TryGetValue leaves parameter null when the name is missing, so one null test covers
            // both a missing key and a stored null entry.
            parameters.TryGetValue(parameterName, out parameter);
            if(parameter == null)
            {
                throw new PalInvalidResourceException(string.Format("The specified parameter name does not exist: '{0}'", parameterName));
            }

            return parameter;
        }

        /// <summary>
        /// Returns the parameter at the specified position as typed parameter.
        /// </summary>
        /// <typeparam name="T">The parameter to request the parameter as.</typeparam>
        /// <param name="parameters">The collection of parameters to retrieve the parameter from.</param>
        /// <param name="parameterName">Name of the parameter to retrieve.</param>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        public static Parameter<T> GetParameter<T>(IDictionary<string, IParameter> parameters, string parameterName)
            where T : IComparable<T>, IEquatable<T>
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            IParameter parameter;
            parameters.TryGetValue(parameterName, out parameter);
            if(parameter == null)
            {
                throw new PalInvalidResourceException("The specified parameter name does not exist.");
            }

            // The stored object must be exactly a Parameter<T>; a parameter of another value type
            // yields null here and is rejected below.
            Parameter<T> typedParameter = parameter as Parameter<T>;
            if(typedParameter == null)
            {
                throw new PalInvalidResourceException("The specified parameter is not of the requested type.");
            }

            return typedParameter;
        }

        /// <summary>
        /// Gets the specified parameter as quantity.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>A quantity.</returns>
        public static Quantity GetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name)
        {
            // The description container throws for an unknown or empty name before the null check
            // below is reached.
            IParameterDescription baseParameterDescription = descriptionContainer.GetParameterDescription(name);

            if (baseParameterDescription == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }

            // Quantities are built only from double parameters because their values are stored as
            // SI doubles.
            if(baseParameterDescription.ValueType != typeof(double))
            {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }

            return GetQuantity(descriptionContainer, parameters, baseParameterDescription);
        }

        /// <summary>
        /// Tries to get the specified parameter as quantity. The given quantity is only valid if the method returns true.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="description">The parameter description of the parameter to get as quantity.</param>
        /// <param name="quantity">The parameter represented as quantity.</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        public static bool TryGetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, IParameterDescription description, out Quantity quantity)
        {
            if (descriptionContainer == null)
            {
                throw new ArgumentNullException("descriptionContainer");
            }
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            if(description.ValueType != typeof(double))
            {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }

            IParameter parameter;
            // A missing name leaves parameter null, so the code falls back to the declared default
            // below.
            parameters.TryGetValue(description.Name, out parameter);

            if (parameter != null)
            {
                Parameter<double> doubleParameter = parameter as Parameter<double>;
                // Values are stored as doubles; QuantityValue supplies the quantity built from
                // that stored value.
                quantity = doubleParameter.QuantityValue;
                return true;
            }
            
            // A description that the container does not hold is an error even when it carries a
            // default, so foreign descriptions are not read.
            if (descriptionContainer.HasParameter(description.Name) == false)
            {
                //actually shouldn't happen because a description without name SHOULD NOT exist in the container
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + description.Name);
            }
            else if(description.HasDefault)
            {
                IParameterDescription<double> doubleDescription = description as IParameterDescription<double>;
                // The default is kept in SI units and converted into the description's unit; e.g.
                // a 0.5 default in metres with a millimetre unit becomes 500 mm.
                quantity = new Quantity(description.Unit.ConvertFromSI(doubleDescription.DefaultValue), description.Unit);
                return true;
            }
            else
            {
                // Only valid when the method returns true; the default struct carries no unit.
                quantity = default(Quantity);
                return false;
            }
        }

        /// <summary>
        /// Tries to get the specified parameter as quantity. The given quantity is only valid if the method returns true.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="name">The name of the parameter description of the parameter to get as quantity.</param>
        /// <param name="quantity">The parameter represented as quantity.</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        public static bool TryGetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name, out Quantity quantity)
        {
            quantity = default(Quantity);

            // An unknown name returns false here instead of throwing, unlike the overload taking a
            // description.
            if (descriptionContainer.HasParameter(name) == false)
            {
                return false;
            }

            IParameterDescription baseParameterDescription = descriptionContainer.GetParameterDescription(name);

            if (baseParameterDescription == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }

            if (baseParameterDescription.ValueType != typeof(double))
            {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }

            // The type is checked again in the called overload; keeping it here fails before any
            // lookup.
            return TryGetQuantity(descriptionContainer, parameters, baseParameterDescription, out quantity);
        }
        
        /// <summary>
        /// Gets the specified parameter as quantity.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="description">The parameter description of the parameter to get as quantity.</param>
        /// <returns>A quantity.</returns>
        public static Quantity GetQuantity(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, IParameterDescription description)
        {
            if (descriptionContainer == null)
            {
                throw new ArgumentNullException("descriptionContainer");
            }
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }
            if (description.ValueType != typeof(double))
            {
                throw new PalInvalidResourceException("The value of the parameter must be double to be converted to Quantity.");
            }

            IParameter parameter;
            // Same order as TryGetQuantity: an explicitly set value wins over the declared
            // default.
            parameters.TryGetValue(description.Name, out parameter);
            if (parameter != null)
            {
                Parameter<double> doubleParameter = parameter as Parameter<double>;
                return doubleParameter.QuantityValue;
            }
            
            if (descriptionContainer.HasParameter(description.Name) == false)
            {
                //actually shouldn't happen because a description without name SHOULD NOT exist in the container
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + description.Name);
            }

            // No HasDefault test here, so a parameter without a default still yields a quantity
            // built from DefaultValue.
            IParameterDescription<double> doubleDescription = description as IParameterDescription<double>;
            return new Quantity(description.Unit.ConvertFromSI(doubleDescription.DefaultValue), description.Unit);
        }

        /// <summary>
        /// Gets the specified parameter as valuetype.
        /// </summary>
        /// <typeparam name="TValue">the type the value is requested as.</typeparam>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>A TValue.</returns>
        public static TValue GetValue<TValue>(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name) 
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            IParameterDescription baseParameterDescription = descriptionContainer.GetParameterDescription(name);

            if (baseParameterDescription == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }

            return GetValue<TValue>(descriptionContainer, parameters, baseParameterDescription);
        }


        /// <summary>
        /// Gets the specified parameter as object
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <returns>A object.</returns>
        public static object GetValue(IParameterDescriptionContainer descriptionContainer, IDictionary<string, IParameter> parameters, string name)
        {
            IParameterDescription baseParameterDescription = descriptionContainer.GetParameterDescription(name);

            if (baseParameterDescription == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }

            IParameter parameter;
            parameters.TryGetValue(baseParameterDescription.Name, out parameter);
            if(parameter != null)
            {
                // Set values are returned as stored, without any type conversion.
                return parameter.Value;
            }
            
            if (descriptionContainer.HasParameter(baseParameterDescription.Name) == false)
            {
                //actually shouldn't happen because a description without name SHOULD NOT exist in the container
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + baseParameterDescription.Name);
            }
            
            // Returned even when the description declares no default.
            return baseParameterDescription.DefaultValue;
        }

        /// <summary>
        /// Gets the specified parameter as valuetype.
        /// </summary>
        /// <typeparam name="TValue">the type the value is requested as.</typeparam>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="description">The parameter description of the parameter to get as quantity.</param>
        /// <returns>A TValue.</returns>
        public static TValue GetValue<TValue>(IParameterDescriptionContainer descriptionContainer, 
            IDictionary<string, IParameter> parameters, IParameterDescription description)
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            IParameter parameter;
            parameters.TryGetValue(description.Name, out parameter);
            if (parameter != null)
            {
                // An unboxing cast: TValue must be the exact stored type, otherwise
                // InvalidCastException is thrown.
                return (TValue)parameter.Value;
            }
            
            if (descriptionContainer.HasParameter(description.Name) == false)
            {
                //actually shouldn't happen because a description without name SHOULD NOT exist in the container
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + description.Name);
            }

            // Like GetQuantity, this ignores HasDefault, and an exact unboxing cast is still
            // required.
            return (TValue)description.DefaultValue;
        }

        /// <summary>
        /// Tries to get the specified parameter. The given value is only valid if the method returns true.
        /// </summary>
        /// <typeparam name="TValue">the type the value is requested as.</typeparam>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="description">The parameter description of the parameter to get.</param>
        /// <param name="value">The parameter value.</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        public static bool TryGetValue<TValue>(IParameterDescriptionContainer descriptionContainer, 
            IDictionary<string, IParameter> parameters, IParameterDescription description, out TValue value)
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            IParameter parameter;
            parameters.TryGetValue(description.Name, out parameter);

            if (parameter != null)
            {
                value = (TValue)parameter.Value;
                return true;
            }
            
            // Unlike the object overload, an unknown description here returns false instead of
            // throwing.
            if (descriptionContainer.HasParameter(description.Name) == false)
            {
                value = default(TValue);
                return false;
            }
            else if(description.HasDefault)
            {
                // Casts the default to TValue; a mismatched value type throws InvalidCastException
                // rather than returning false.
                value = (TValue)description.DefaultValue;
                return true;
            }

            value = default(TValue);
            return false;
        }

        /// <summary>
        /// Tries to get the specified parameter. The given value is only valid if the method returns true.
        /// </summary>
        /// <typeparam name="TValue">the type the value is requested as.</typeparam>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The parameter value.</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        public static bool TryGetValue<TValue>(IParameterDescriptionContainer descriptionContainer, 
            IDictionary<string, IParameter> parameters, string name, out TValue value)
            where TValue : IComparable<TValue>, IEquatable<TValue>
        {
            // The description container throws for an unknown name, so false below only means "no
            // value and no default".
            IParameterDescription baseParameterDescription = descriptionContainer.GetParameterDescription(name);

            if (baseParameterDescription == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }

            return TryGetValue<TValue>(descriptionContainer, parameters, baseParameterDescription, out value);
        }

        /// <summary>
        /// Tries to get the specified parameter. The given value is only valid if the method returns true.
        /// </summary>
        /// <exception cref="PalResourceNotAvailableException">if the category description does not exist.</exception>
        /// <exception cref="PalInvalidResourceException">if the requested parameter does not exist.</exception>
        /// <param name="descriptionContainer">Description container of the specified parameter</param>
        /// <param name="parameters">Parameter container of the specified parameter.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The parameter value.</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        public static bool TryGetValue(IParameterDescriptionContainer descriptionContainer, 
            IDictionary<string, IParameter> parameters, string name, out object value)
        {
            IParameterDescription baseParameterDescription = descriptionContainer.GetParameterDescription(name);

            if (baseParameterDescription == null)
            {
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + name);
            }

            IParameter parameter;
            parameters.TryGetValue(baseParameterDescription.Name, out parameter);
            if (parameter != null)
            {
                value = parameter.Value;
                return true;
            }
            
            if (descriptionContainer.HasParameter(baseParameterDescription.Name) == false)
            {
                // Cannot happen for a name just resolved by the same container, but kept
                // consistent with the other readers.
                throw new PalInvalidResourceException("This activity does not contain a parameter with the name " + baseParameterDescription.Name);
            }
            else if(baseParameterDescription.HasDefault)
            {
                value = baseParameterDescription.DefaultValue;
                return true;
            }
            // Only valid when the method returns true.
            value = null;
            return false;
        }

        /// <summary>
        /// Checks if the specified parameter and if it exists within this container.
        /// </summary>
        /// <param name="parameterName">The parameter name to check.</param>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalInvalidResourceException">if the parameter name is not part of this description container.</exception>
        private static void CheckParameter(IParameterDescriptionContainer descriptionContainer, string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (descriptionContainer.HasParameter(parameterName) == false)
            {
                // This overload reports an unknown name as PalInvalidResourceException, while the
                // typed overload below uses PalResourceNotAvailableException.
                throw new PalInvalidResourceException(parameterName);
            }
        }

        /// <summary>
        /// Checks if the specified parameter and if it exists within this container and is of the specified type.
        /// </summary>
        /// <param name="parameterName">The parameter name to check.</param>
        /// <param name="type">The type of the parameter to check against.</param>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">if the parameter name is not part of this description container.</exception>
        /// <exception cref="PalInvalidResourceException">if the parameter does not use the specified type.</exception>
        private static void CheckParameter( IParameterDescriptionContainer descriptionContainer, string parameterName, System.Type type )
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new System.ArgumentException("Invalid parameter name specified.");
            }
            
            if (descriptionContainer.HasParameter(parameterName) == false)
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // Quantity is not a declared value type; it is accepted for double parameters because
            // quantities are stored as SI doubles.
            if(type == typeof (Quantity))
            {
                if(descriptionContainer.GetParameterDescription(parameterName).ValueType != typeof(double))
                {
                    throw new PalInvalidResourceException("The parameter is not of type double and therefore not compatible with Quantity");
                }
                return;
            }

            if (descriptionContainer.GetParameterDescription(parameterName).ValueType != type)
            {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }

        private static void SetValueInternal(IParameterDescriptionContainer descriptionContainer,
            IDictionary<string, IParameter> parameters, string parameterName, object value)
        {
            IParameter existingParameter;
            // An existing parameter is updated in place, so anything holding that instance sees
            // the new value.
            if(parameters.TryGetValue(parameterName, out existingParameter) == true)
            {
                existingParameter.Value = value;
                return;
            }
            
            // A new parameter is created from the description so it carries the correct type and
            // metadata; CreateParameterFromObject decides how the object is accepted.
            existingParameter = descriptionContainer.GetParameterDescription(parameterName).CreateParameterFromObject(value);
            parameters.Add(parameterName, existingParameter);
        }

        /// <summary>
        /// Sets the specified parameter.
        /// </summary>
        /// <param name="descriptionContainer">The description container of the specified parameter.</param>
        /// <param name="parameters">The parameter container of the specified parameter.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public static void SetValue(IParameterDescriptionContainer descriptionContainer,
            IDictionary<string, IParameter> parameters, string parameterName, object value)
        {
            // Only the plain object setter checks the parameters dictionary for null; the typed
            // setters do not.
            if(parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Checks the name only, not the type: mismatched values are left to the parameter's
            // Value setter or CreateParameterFromObject.
            CheckParameter(descriptionContainer, parameterName);
            SetValueInternal(descriptionContainer, parameters, parameterName,
                value);
        }

        /// <summary>
        /// Sets the specified parameter.
        /// </summary>
        /// <param name="descriptionContainer">The description container of the specified parameter.</param>
        /// <param name="parameters">The parameter container of the specified parameter.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <param name="value">The quantity value of the parameter.</param>
        public static void SetQuantity(IParameterDescriptionContainer descriptionContainer,
            IDictionary<string, IParameter> parameters, string parameterName, Quantity value)
        {
            CheckParameter(descriptionContainer, parameterName, typeof(Quantity));

            // Stored as its SI value, so reading it back through GetQuantity returns the same
            // physical amount whatever unit was passed in.
            SetValueInternal(descriptionContainer, parameters, parameterName, value.ValueSI);
        }

        /// <summary>
        /// Sets the specified parameter.
        /// </summary>
        /// <param name="descriptionContainer">The description container of the specified parameter.</param>
        /// <param name="parameters">The parameter container of the specified parameter.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public static void SetValue<T>(IParameterDescriptionContainer descriptionContainer,
            IDictionary<string, IParameter> parameters, string parameterName, T value)
            where T : IComparable<T>, IEquatable<T>
        {
            // Requires exact type equality, so for example an int cannot be set on a double
            // parameter through this overload.
            CheckParameter(descriptionContainer, parameterName, typeof(T));

            SetValueInternal(descriptionContainer, parameters, parameterName, value);
        }
    }
}
