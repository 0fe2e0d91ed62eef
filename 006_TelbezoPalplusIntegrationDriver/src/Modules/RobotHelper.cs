using System;
using System.Collections.Generic;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Helper;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// The robot object helper to find modules for a physical robot instance.
    /// </summary>
    public class RobotHelper
    {
        #region Properties
        /// <summary>
        ///The associated PalPlus Configuration Service
        /// </summary>
        public IPalPlusConfigurationService Configuration { get; private set; }
        #endregion
        /// <summary>
        /// Intialize the robot helper with the PalPlus Integration configuration service instance
        /// </summary>
        /// <param name="configService">provides the PalPlus Integration configuration service instance</param>
        public RobotHelper(IPalPlusConfigurationService configService)
        {
            // The configuration service is stored as given, with no null check. Every module query
            // and lazy helper on this instance reads it later, so a null here surfaces only at
            // first use.
            Configuration = configService;
        }

        #region Methods
        /// <summary>
        /// Used to get the Syringe Exchange helper object for a provided IL head (arm) resource.
        /// </summary>
        /// <param name="resource"></param>
        /// <returns>SyringeExchangeHelper object</returns>
        public SyringeExchangeHelper GetSyringeExchangeHelper(PalPlusResourceType resource)
        {
            // The interface is cast down to the concrete service because only that type exposes
            // the driver. Any other implementation of the interface yields null here and is
            // rejected below.
            var cfg = Configuration as PalPlusConfigurationService;
            if (cfg == null)
            {
                // The exception is thrown both for a null configuration and for one of another
                // type. The text passed becomes the parameter name rather than the message.
                throw new ArgumentNullException("No Configuration Service");
            }

            // This checks for a direct execution service before the helper is built, so that a
            // driver without direct support fails here and not later during an exchange. The
            // returned service itself is not kept.
            var service = cfg.Driver.Services.GetDirectExecutionService();
            if (service == null)
            {
                throw new InvalidOperationException("The Driver must support Direct API");
            }
            // The helper receives the driver and the head resource, not the configuration service.
            return new SyringeExchangeHelper(cfg.Driver, resource);
        }
        #endregion

        #region GC and LC Modules
        /// <summary>
        /// Gets all GCs configured to the robot instance
        /// </summary>
        public IEnumerable<GasChromatograph> GCs { get { return Configuration.QueryModules<GasChromatograph>(); } }
        /// <summary>
        /// Gets all LCs configured to the robot instance
        /// </summary>
        public IEnumerable<LC> LCs { get { return Configuration.QueryModules<LC>(); } }
        #endregion

        #region WashStation
        /// <summary>
        /// This field is created on first read of WashStations and reused afterward. The creation
        /// is not locked, so concurrent first reads may each build a helper. Because a helper holds
        /// only the robot reference and queries on every enumeration, this stays harmless.
        /// </summary>
        WashstationHelper washStations;

        /// <summary>
        /// Gets all wash stations configured to the robot instance
        /// </summary>
        public WashstationHelper WashStations { get { if (washStations == null) { washStations = new WashstationHelper(this); } return washStations; } }
        #endregion

        #region  Tools Module
        /// <summary>
        /// This field is created lazily, like the wash station helper. One instance is reused for
        /// the lifetime of this robot helper.
        /// </summary>
        ToolsHelper tools;

        /// <summary>
        /// Gets all tools configured to the robot instance
        /// </summary>
        public ToolsHelper Tools { get { if (tools == null) { tools = new ToolsHelper(this); } return tools; } }
        #endregion

        #region Injector Module
        /// <summary>
        /// Gets all injectors configured to the robot instance
        /// </summary>
        public IEnumerable<IInjector> Injectors { get { return Configuration.QueryModules<IInjector>(); } }
        #endregion

        #region Agitators Module
        /// <summary>
        /// Gets all agitators configured to the robot instance
        /// </summary>
        public IEnumerable<Agitator> Agitators { get { return Configuration.QueryModules<Agitator>(); } }
        #endregion

        #region Trays Module
        /// <summary>
        /// This field is created lazily, like the other helpers. Each enumeration of the cached
        /// helper still queries the configuration again, so it never holds a stale list.
        /// </summary>
        TrayHelper trays;

        /// <summary>
        /// Gets all Trays configured to the robot instance
        /// </summary>
        public TrayHelper Trays { get { if (trays == null) { trays = new TrayHelper(this); } return trays; } }
        #endregion
    }
}
