using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NLog;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Services are kept in registration order. StartAll goes forward and StopAll goes in reverse,
    /// so later services can depend on earlier ones.
    /// </summary>
    public class ServiceInfrastructure
    {
        /// <summary>
        /// Plain List with no locking, so registration must not run while another thread enumerates
        /// or starts services.
        /// </summary>
        private readonly List<IApplicationService> applicationServices = new List<IApplicationService>();
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Base.ServiceInfrastructure");

        /// <summary>
        ///     returns a list of all registered services.
        /// </summary>
        public IEnumerable<IApplicationService> ApplicationServices
        {
            get { return applicationServices; }
        }

        /// <summary>
        ///     Starts all registered services.
        /// </summary>
        public void StartAll()
        {
            // An exception from one service stops the loop, and the services after it are not
            // started.
            foreach (var service in applicationServices)
            {
                Start(service);
            }
        }

        /// <summary>
        ///     Starts the specified service.
        /// </summary>
        /// <param name="service">The service to start.</param>
        public void Start(IApplicationService service)
        {
            logger.Info("trying to start service {0}", service.Name);
            service.Start();
            logger.Info("started service {0}", service.Name);
        }

        /// <summary>
        ///     Starts the service with the specified service name.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        public void Start(string serviceName)
        {
            if (String.IsNullOrEmpty(serviceName))
            {
                throw new ArgumentException("Invalid serviceName specified");
            }

            foreach (var serviceDescription in applicationServices)
            {
                // Names are compared with ordinal, case-sensitive equality, and the first
                // registered match wins. Duplicate names are not prevented.
                if (serviceName.Equals(serviceDescription.Name))
                {
                    Start(serviceDescription);
                    return;
                }
            }

            // Reached only when no registered service has the given name.
            throw new ArgumentException("Unknown service specified");
        }

        /// <summary>
        ///     Stops the specified service.
        /// </summary>
        /// <param name="service">The service to stop.</param>
        public void Stop(IApplicationService service)
        {
            logger.Info("trying to stop service {0}", service.Name);
            service.Stop();
            logger.Info("stopped service {0}", service.Name);
        }

        /// <summary>
        ///     Stops the service with the specified name.
        /// </summary>
        /// <param name="serviceName">Name of the service to stop.</param>
        public void Stop(string serviceName)
        {
            if (String.IsNullOrEmpty(serviceName))
            {
                throw new ArgumentException("Invalid serviceName specified");
            }

            foreach (var serviceDescription in applicationServices)
            {
                if (serviceName.Equals(serviceDescription.Name))
                {
                    Stop(serviceDescription);
                    return;
                }
            }

            throw new ArgumentException("Unknown service specified");
        }

        /// <summary>
        ///     Stops all services registered.
        /// </summary>
        public void StopAll()
        {
            // Reverse order tears services down before the services they were started after. As
            // with StartAll, an exception aborts the remaining stops.
            foreach (var service in applicationServices.Reverse<IApplicationService>())
            {
                Stop(service);
            }
        }

        /// <summary>
        ///     Registers a new service.
        /// </summary>
        /// <param name="service">The service to register.</param>
        public void RegisterService(IApplicationService service)
        {
            // Registering the same instance twice has no effect, so each service starts only once
            // per StartAll.
            if (!applicationServices.Contains(service))
            {
                applicationServices.Add(service);
            }
        }

        /// <summary>
        ///     Unregisters the specified service.
        /// </summary>
        /// <param name="service">The service to remove from the list.</param>
        public void UnregisterService(IApplicationService service)
        {
            if (applicationServices.Contains(service))
            {
                applicationServices.Remove(service);
            }
        }
    }
}
