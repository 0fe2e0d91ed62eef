using System;
using Telbezo.Palplus.Base.Exceptions;
using System.Collections.Generic;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Provides helper functions to handle a collection of parameter descriptions.
    /// </summary>
    /// <typeparam name="TParameterDescription">The specific type of the parameter description.</typeparam>
    public static class ParameterDescriptionContainerUtility<TParameterDescription>
        where TParameterDescription : IParameterDescription
    {
        /// <summary>
        /// Determines if a parameter with the specified name exists.
        /// </summary>
        /// <param name="collection">The collection of descriptions </param>
        /// <param name="name">The name of the parameter which is checked for existence.</param>
        /// <returns><c>true</c> if the parameter exists, <c>false</c> if no such parameter exists.</returns>
        public static bool HasParameter(IDictionary<string, TParameterDescription> collection, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                // An empty name is also reported as ArgumentNullException here, unlike the
                // ArgumentException thrown by CheckParameter.
                throw new ArgumentNullException("name");
            }

            return collection.ContainsKey(name);
        }

        /// <summary>
        /// Gets the number of parameters in the container.
        /// </summary>
        /// <value>A positive value describing the number of parameters or zero if no parameters exist.</value>
        public static int GetParameterCount(IDictionary<string, TParameterDescription> collection)
        {
            return collection.Count;
        }


        /// <summary>
        /// Gets the description for the requested parameter.
		/// </summary>
		/// <param name="parameterDescriptions">A collection of descriptions.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        /// <returns>A <see cref="IParameterDescription" /> instance containing information about a parameter of the
        /// requested name.</returns>
        public static TParameterDescription GetParameterDescription(IDictionary<string, TParameterDescription> parameterDescriptions
            , string parameterName)
        {
            // Unknown names raise PalResourceNotAvailableException instead of the dictionary's
            // KeyNotFoundException.
            CheckParameter(parameterDescriptions, parameterName);

            return parameterDescriptions[parameterName];
        }

        /// <summary>
        /// Retrieves the parameter description for the specified parameter name as parameter description of type <see cref="T" />.
        /// </summary>
		/// <param name="parameterDescriptions">A collection of descriptions.</param>
        /// <param name="parameterName">The parameter name to request the parameter description for.</param>
        /// <returns>A parameter description containing a parameter with the specified name and the specified data type.</returns>
        public static IParameterDescription<T> GetParameterDescription<T>( IDictionary<string, TParameterDescription> parameterDescriptions, string parameterName )
            where T : IComparable<T>, IEquatable<T>
        {
            CheckParameter( parameterDescriptions, parameterName, typeof( T ) );

            // Can be null if the description's ValueType is T but it does not implement
            // IParameterDescription<T>.
            return parameterDescriptions[ parameterName ] as IParameterDescription<T>;
        }


        /// <summary>
        /// Checks if the specified parameter and if it exists within this container.
        /// </summary>
		/// <param name="parameterDescriptions">A collection of descriptions.</param>
        /// <param name="parameterName">The parameter name to check.</param>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">if the parameter name is not part of this description container.</exception>
        private static void CheckParameter(IDictionary<string, TParameterDescription> parameterDescriptions, string parameterName)
        {
            // This null or empty check comes first, so HasParameter's ArgumentNullException is
            // never reached from here.
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (HasParameter(parameterDescriptions, parameterName) == false)
            {
                throw new PalResourceNotAvailableException(parameterName);
            }
        }

        /// <summary>
        /// Checks if the specified parameter and if it exists within this container and is of the specified type.
        /// </summary>
		/// <param name="parameterDescriptions">A collection of descriptions.</param>
        /// <param name="parameterName">The parameter name to check.</param>
        /// <param name="type">The type of the parameter to check against.</param>
        /// <exception cref="ArgumentException">if the parameter name is empty.</exception>
        /// <exception cref="PalResourceNotAvailableException">if the parameter name is not part of this description container.</exception>
        /// <exception cref="PalInvalidResourceException">if the parameter does not use the specified type.</exception>
        private static void CheckParameter( IDictionary<string, TParameterDescription> parameterDescriptions, string parameterName, Type type )
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException("Invalid parameter name specified.");
            }

            if (HasParameter(parameterDescriptions, parameterName) == false)
            {
                throw new PalResourceNotAvailableException(parameterName);
            }

            // Exact Type equality; unlike ParameterContainerUtility, there is no
            // Quantity-to-double allowance here.
            if (GetParameterDescription(parameterDescriptions, parameterName).ValueType != type)
            {
                throw new PalInvalidResourceException("The parameter is not of the specified type");
            }
        }
    }
}
