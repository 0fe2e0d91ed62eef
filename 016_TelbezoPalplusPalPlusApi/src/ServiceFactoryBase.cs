namespace Telbezo.Palplus.PalPlusApi
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Telbezo.Palplus.Base;

    /// <summary>
    /// Simple service factory creating an immutable set of services.
    /// </summary>
    public abstract class ServiceFactoryBase : IServiceFactory, IEnumerable<ServiceSetup>
    {
        /// <summary>
        /// Keyed by contract type, so at most one setup exists per contract; enumeration follows
        /// the dictionary's value order.
        /// </summary>
        private readonly Dictionary<Type, ServiceSetup> registrations =
            new Dictionary<Type, ServiceSetup>();

        /// <summary>
        /// Returns a strongly-typed <see cref="IEnumerator{T}"/> that describes the
        /// service setups.
        /// </summary>
        /// <returns>An enumerator.</returns>
        public IEnumerator<ServiceSetup> GetEnumerator()
        {
            return this.registrations.Values.GetEnumerator();
        }

        /// <summary>
        /// Registers the specified service implementation for later usage.
        /// </summary>
        /// <param name="serviceType">The service contract type.</param>
        /// <param name="implementation">The service implementation.</param>
        protected void RegisterService(Type serviceType, IService implementation)
        {
            if (serviceType == null)
            {
                throw new ArgumentNullException("serviceType");
            }

            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }

            // Indexer assignment, not Add: registering the same contract twice silently replaces
            // the earlier implementation instead of throwing.
            this.registrations[serviceType] = new ServiceSetup(serviceType, implementation);
        }

        /// <summary>
        /// Returns a non-generic <see cref="IEnumerator"/> that describes the
        /// service setups.
        /// </summary>
        /// <returns>An enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>Gets a service of the specified type.</summary>
        /// <param name="interfaceType">An <see cref="T:System.Type"></see> object that specifies the type of service object to get. </param>
        /// <returns>A service object of type serviceType, or null if there is no service object of type serviceType.</returns>
        public virtual IService GetService(Type interfaceType)
        {
            ServiceSetup registration;
            // TryGetValue throws ArgumentNullException for a null interfaceType; an unknown type
            // leaves registration null.
            this.registrations.TryGetValue(interfaceType, out registration);

            if (registration == null)
            {
                return null;
            }

            return registration.ServiceInstance;
        }

        /// <summary>
        /// Gets a service of the specified type.
        /// </summary>
        /// <typeparam name="TServiceType">
        /// The type of service object to return.
        /// </typeparam>
        /// <returns>The service object.</returns>
        public virtual TServiceType GetService<TServiceType>() where TServiceType : IService
        {
            // A hard cast: an unregistered contract yields null (default for reference types), but
            // a registered instance not implementing TServiceType throws InvalidCastException.
            return (TServiceType)this.GetService(typeof(TServiceType));
        }
    }
}
