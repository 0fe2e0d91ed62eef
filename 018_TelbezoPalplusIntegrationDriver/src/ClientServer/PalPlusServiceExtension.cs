using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Scheduled;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Telbezo.Palplus.Integration.Driver.ClientServer
{
    /// <summary>
    /// Extension methods inproving the PalPlus driver service usability.
    /// </summary>
    public static class PalPlusServiceExtension
    {
        #region Client server Configuration

        /// <summary>
        /// Gets the client configuration.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        /// <returns>A packet of client configuration data.</returns>
        public static ExchangeDataPackage GetClientConfiguration(this IPalPlusConfigurationService configurationService)
        {
            // Throws InvalidCastException if the configuration service does not also implement
            // IUserControlDataPacketAccessor.
            var accessor = (IUserControlDataPacketAccessor)configurationService;

            return accessor.GetUserControlDataFor(new ClientConfiguration());
        }
        #endregion

        #region Meta Data management
        /// <summary>
        /// Exports the given methods into an exchange package.
        /// </summary>
        /// <param name="sourceSchedulerService">The source scheduler service.</param>
        /// <param name="methodNamesToExport">The method names to export.</param>
        /// <returns>An exchange package.</returns>
        public static ExchangeDataPackage ExportMethods(this IPalPlusSchedulerService sourceSchedulerService, params string[] methodNamesToExport)
        {
            IEnumerable<string> methodNames = null;

            // A null or empty name list means export every method the scheduler knows.
            if (methodNamesToExport == null || methodNamesToExport.Length == 0)
            {
                methodNames = sourceSchedulerService.GetMethodNames();
            }
            else
            {
                methodNames = methodNamesToExport;
            }

            Dictionary<string, byte[]> data = new Dictionary<string, byte[]>();

            foreach (var name in methodNames)
            {
                // Each method gets its own stream so one method's bytes never mix with another's.
                var stream = new MemoryStream();
                sourceSchedulerService.SaveMethod(name, stream);
                // A repeated name overwrites the earlier entry, so duplicates are exported once.
                data[name] = ExchangeHelper.Compress(stream.ToArray());
            }

            var package = new MethodExchangeDataPackage(data);
            package.ExchangeStateInternal = ExchangeMode.Entire;

            return package;
        }

        /// <summary>
        /// Imports methods from an exchange package.
        /// </summary>
        /// <param name="targetSchedulerService">The target scheduler service.</param>
        /// <param name="methodsPackage">The methods package.</param>
        public static void ImportMethods(this IPalPlusSchedulerService targetSchedulerService, ExchangeDataPackage methodsPackage)
        {
            ImportMethods(targetSchedulerService, methodsPackage, null);
        }

        /// <summary>
        /// Imports methods from an exchange package.
        /// </summary>
        /// <param name="targetSchedulerService">The target scheduler service.</param>
        /// <param name="methodsPackage">The methods package.</param>
        /// <param name="targetConfiguration">If given the data will be loaded to this configuration.</param>
        public static void ImportMethods(this IPalPlusSchedulerService targetSchedulerService, ExchangeDataPackage methodsPackage, IPalPlusConfigurationService targetConfiguration)
        {
            // Only packages produced by ExportMethods can be imported; other package types throw
            // InvalidCastException.
            var exportData = (MethodExchangeDataPackage)methodsPackage;
            var data = exportData.methodData;

            if (targetConfiguration == null)
            {
                // With no explicit target, an offline simulation driver loads the methods into its
                // own configuration service; otherwise null is passed on.
                if ((targetSchedulerService as PalPlusDriverScheduledService)?.Driver.IsOfflineSimulation == true)
                { 
                    targetConfiguration = (targetSchedulerService as PalPlusDriverScheduledService).Driver.Services.GetConfigurationService();
                }
            }

            foreach (var item in data)
            {
                // Methods are decompressed in the reverse of the export order of steps, one stream
                // per method.
                targetSchedulerService.LoadMethod(new MemoryStream(ExchangeHelper.Decompress(item.Value)), targetConfiguration);
            }
        }
        #endregion
    }

}
