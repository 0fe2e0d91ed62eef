using System.Collections.Generic;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// Interface for all parameter containers.
    /// </summary>
    public interface IParameterContainer
    {
        /// <summary>
        /// Gets the parameter container's name.
        /// </summary>
        /// <value>The parameter container's name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the description container.
        /// </summary>
        /// <value>The description container.</value>
        IParameterDescriptionContainer DescriptionContainer { get; }

        /// <summary>
        /// Gets the collection of all the parameters in the container.
        /// </summary>
        /// <value>The collection of all the parameters in the container.</value>
        IEnumerable<IParameter> Parameters { get; }

        /// <summary>
        /// Gets the parameter for the provided name from the container.
        /// </summary>
        /// <param name="parameterName">The name of <see cref="IParameter"/>.</param>
        /// <returns>The requested instance of <see cref="IParameter"/>.</returns>
        /// <exception cref="ParameterFramework.ParameterNotFoundException">No parameter of requested name was found in the collection.</exception>
        IParameter GetParameter(string parameterName);

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        void SetParameter(IParameter parameter);

        /// <summary>
        /// Gets a parameter from the container with the given name and type.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        /// <returns>A parameter of the corresponding name and type.</returns>
        Parameter<T> GetParameter<T>(string parameterName) where T : System.IComparable<T>, System.IEquatable<T>;

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="value">The value.</param>
        void SetValue<T>(string parameterName, T value) where T : System.IComparable<T>, System.IEquatable<T>;

        /// <summary>
        /// Try to get a paramter value.
        /// </summary>
        /// <typeparam name="T">the parameter type.</typeparam>
        /// <param name="parameterName">name of the parameter.</param>
        /// <param name="value">the parameter value if any.</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        bool TryGetValue<T>(string parameterName, out T value) where T : System.IComparable<T>, System.IEquatable<T>;

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <typeparam name="T">Type of the parameter value.</typeparam>
        /// <param name="parameterName">The parameter name.</param>
        /// <returns>The value.</returns>
        T GetValue<T>(string parameterName) where T : System.IComparable<T>, System.IEquatable<T>;

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <returns>The value.</returns>
        object GetValue(string parameterName);

        /// <summary>
        /// Gets the physical <see cref="Quantity"/> for the specified parameter.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>Physical quantity of the parameter.</returns>
        Quantity GetQuantity(string parameterName);

        /// <summary>
        /// Gets the physical <see cref="Quantity"/> for the specified parameter if it exists.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="quantity">The desired quantity</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        bool TryGetQuantity(string parameterName, out Quantity quantity);
   
        /// <summary>
        /// Sets the value for the specified parameter.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The value.</param>
        void SetValue(string parameterName, object value);

        /// <summary>
        /// Sets the physical <see cref="Quantity"/> for the specified parameter.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="value">The quantity.</param>
        void SetQuantity(string parameterName, Quantity value);
    }
}
