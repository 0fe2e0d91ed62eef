/*
 * Keeps the old factory interface working by building a single driver through
 * SchedulerDriverFactory in the constructor. That same driver is handed out by CreateDriver, and
 * service lookups are forwarded to the driver's service container. Both the parameterless
 * constructor and the one taking a string delegate to the script-extension constructor with an
 * empty provider array.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// Provides an obsolete shim for the old driver interface construction.
    /// </summary>
    [Obsolete("Use SchedulerDriverFactory.Create function to obtain a driver")]
    internal class ObsoleteDriverFactory : IObsoleteServiceFactory
    {
        /// <summary>
        /// Created once during construction and returned unchanged by every CreateDriver call.
        /// </summary>
        private readonly Implementation.PalPlusDriver driver;
        private bool initialized;

        [Obsolete("Use SchedulerDriverFactory.Create function to obtain a driver")]
        internal ObsoleteDriverFactory(string instanceName)
            : this (new IScriptExtensionProvider[]{})
        {
        }

        [Obsolete("Use SchedulerDriverFactory.Create function to obtain a driver")]
        internal ObsoleteDriverFactory()
            : this(new IScriptExtensionProvider[] { })
        {
        }

        /// <summary>
        /// The new factory is given the fixed name "Unknown CDS". Its result is cast to
        /// PalPlusDriver, so a driver of any other type would throw InvalidCastException here.
        /// </summary>
        [Obsolete("Use SchedulerDriverFactory.Create function to obtain a driver")]
        internal ObsoleteDriverFactory(IEnumerable<IScriptExtensionProvider> scriptExtensions)
        {
            // delegate to the new factory for constructing a driver with name unknown

            this.driver = (PalPlusDriver) new SchedulerDriverFactory("Unknown CDS")
            {
                ScriptExtensions = scriptExtensions
            }.Create();
        }

        [Obsolete("Use IPalPlusDriver.Services.GetService()")]
        public object GetService(Type interfaceType)
        {
            // delegate to new service reporting
            return driver.Services.GetService(interfaceType);
        }

        /// <summary>
        /// Never creates a driver. Every call returns the instance built in the constructor.
        /// </summary>
        [Obsolete("Use SchedulerDriverFactory.Create function to obtain a driver")]
        public IPalPlusDriver CreateDriver()
        {
            if (!initialized)
            {
                initialized = true;
            }
            return driver;
        }
    }
}
