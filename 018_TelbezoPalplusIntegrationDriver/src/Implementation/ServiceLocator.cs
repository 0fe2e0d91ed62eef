/*
 * Maps contract names to registered service objects or types, handing them out by name, by Type or
 * by generic parameter, and disposes the disposable registered objects when it is itself disposed.
 * Lookups by Type use only Type.Name, so contracts with the same short name in different
 * namespaces share one slot.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Exceptions;


namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    internal class ServiceLocator : IServiceLocator, IDisposable
    {
        private readonly PalPlusDriver driver;
        private readonly Dictionary<string, object> services = new Dictionary<string, object>();

        internal ServiceLocator(PalPlusDriver driver)
        {
            this.driver = driver;
        }

        internal void RegisterService(string serviceContractName, object serviceImplementation)
        {
            if (driver == null)
            {
                throw new DriverException("The Service Locator is not properly initialized. The Driver is null");
            }

            // Duplicate names are rejected rather than overwritten, so a second type with the same
            // short name also fails here.
            if (services.ContainsKey(serviceContractName))
            {
                throw new DriverException(string.Format("A Service with the name {0} is already registred!", serviceContractName));
            }

            services[serviceContractName] = serviceImplementation;
        }

        internal void RegisterService(Type serviceContract, object serviceImplementation)
        {
            RegisterService(serviceContract.Name, serviceImplementation);
        }


        #region IServiceLocator

        public object GetService(string serviceContractName)
        {
            object serviceObject = null;

            if (services.TryGetValue(serviceContractName, out serviceObject))
            {
                // A Type registration acts as a factory: each call creates a fresh instance
                // through its public parameterless constructor, while any other object is returned
                // as the same shared instance.
                if (serviceObject is Type)
                {
                    serviceObject = Activator.CreateInstance((Type)serviceObject);
                }
                return serviceObject;
            }

            throw new DriverException(string.Format("Cannot locate Service for the contract:{0}! The Service may not be registred.", serviceContractName));
        }

        public bool HasService(string serviceContractName)
        {
            return services.ContainsKey(serviceContractName);
        }

        public bool HasService(Type serviceContract)
        {
            return services.ContainsKey(serviceContract.Name);
        }

        public object GetService(Type serviceContract)
        {
            return GetService(serviceContract.Name);
        }

        public T GetService<T>()
        {
            // The cast throws InvalidCastException if the object registered under T's short name
            // is not a T.
            return (T)GetService(typeof(T).Name);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Only stored objects are disposed; instances created from Type registrations are
            // never stored, and a Type itself is not IDisposable.
            foreach (KeyValuePair<string, object> value in services)
            {
                IDisposable disposable = value.Value as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        #endregion IDisposable
    }
}
