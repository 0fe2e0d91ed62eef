/*
 * Builds a PALplus driver in a fixed sequence that subclasses fill in. Create gets a service
 * factory from the subclass's CreateServiceFactory, or the internal overload takes one from the
 * caller. CreateInternal then logs component information and passes the factory and Description to
 * the subclass's CreateDriver.
 */
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;
using NLog;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.PalPlusObjects;
using Telbezo.Palplus.Base.Configuration;
using Telbezo.Palplus.Base.Exceptions;

namespace Telbezo.Palplus.Integration.Driver
{
    public abstract class DriverFactoryBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        protected DriverFactoryBase(string description)
        {
            Description = description;
        }

        /// <summary>
        /// Description of the driver
        /// </summary>
        public string Description { get; private set; }

        public IPalPlusDriver Create()
        {
            return CreateInternal(CreateServiceFactory(), Description);
        }

        /// <summary>
        /// Skips CreateServiceFactory so that code inside the assembly can supply a factory it has
        /// already prepared.
        /// </summary>
        internal IPalPlusDriver Create(IServiceFactory factory)
        {
            return CreateInternal(factory, Description);
        }

        protected abstract IServiceFactory CreateServiceFactory();

        private IPalPlusDriver CreateInternal(IServiceFactory factory, string description)
        {
            // GetType() returns the concrete subclass, so the logged assembly is the derived
            // factory's assembly. The logging runs again on every Create call.
            ServiceLogging.LogComponentInformation(logger, "PALplus Integration Driver", this.GetType().Assembly);
            return CreateDriver(factory, description);
        }

        protected abstract IPalPlusDriver CreateDriver(IServiceFactory serviceFactory, string description);
    }
}
