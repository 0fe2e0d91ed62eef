using System;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Interface for the service locator.
    /// </summary>
    public interface IServiceLocator
    {
        /// <summary>
        /// Get service by type.
        /// </summary>
        /// <param name="interfaceType">The type of the service.</param>
        /// <returns>service instance</returns>
        object GetService(Type interfaceType);

        /// <summary>
        /// Get service by generic typ
        /// </summary>
        /// <typeparam name="T">Type of the service</typeparam>
        /// <returns>service instance</returns>
        T GetService<T>();
    }
}
