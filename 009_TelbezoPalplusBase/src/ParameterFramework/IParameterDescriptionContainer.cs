using System.Collections.Generic;

namespace Telbezo.Palplus.Base.ParameterFramework
{
    /// <summary>
    /// The interface of all parameter description containers.
    /// </summary>
    public interface IParameterDescriptionContainer
    {
        /// <summary>
        /// Gets a value containing the name.
        /// </summary>
        /// <value>The name.</value>
        string DescriptionName { get; }

        /// <summary>
        /// Checks if the container contains a parameter with the specified name.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>True if the parameter exists, false otherwise.</returns>
        bool HasParameter(string parameterName);

        /// <summary>
        /// Gets the count of parameters.
        /// </summary>
        /// <value>The count of parameters.</value>
        int ParameterCount { get; }

        /// <summary>
        /// Gets the parameter descriptions.
        /// </summary>
        /// <value>The parameter descriptions.</value>
        IEnumerable<IParameterDescription> ParameterDescriptions { get; }

        /// <summary>
        /// Gets the description of the specified parameter.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The description for the parameter.</returns>
        IParameterDescription GetParameterDescription(string parameterName);

        /// <summary>
        /// Gets the description of the specified parameter.
        /// </summary>
        /// <typeparam name="T">Type of the parameter.</typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>The typed description for the parameter.</returns>
        IParameterDescription<T> GetParameterDescription<T>(string parameterName) where T : System.IComparable<T>, System.IEquatable<T>;
    }
}
