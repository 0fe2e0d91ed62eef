using System;
namespace Telbezo.Palplus.PalPlusApi
{
    using System.Collections.Generic;

    /// <summary>
    /// This class describes the interface of a Service.
    /// </summary>
    public interface IServiceFactory : IEnumerable<ServiceSetup>
    {
        /// <summary>
        /// Gets the <see cref="IService"/> instance for the given interface type.
        /// </summary>
        /// <param name="interfaceType">The service interface type.</param>
        /// <returns>The service instance.</returns>
        IService GetService(Type interfaceType);

        /// <summary>
        /// Gets the <see cref="IService"/> instance for the given interface type.
        /// </summary>
        /// <typeparam name="TServiceType">The service interface type.</typeparam>
        /// <returns>The service instance.</returns>
        TServiceType GetService<TServiceType>() where TServiceType : IService;
    }
}
