using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver
{
    using Telbezo.Palplus.Integration.Driver.Direct;
    /// <summary>
    /// Extension for easy access to the offline direct execution service.
    /// </summary>
    public static class PalPlusOfflineDirectServiceExtension
    {
        /// <summary>
        /// Gets the service for offline direct execution.
        /// </summary>
        /// <param name="locator">The locator.</param>
        /// <returns>The service.</returns>
        public static IPalPlusOfflineDirectService GetOfflineDirectExecutionService(this IServiceLocator locator)
        {
            // Thin wrapper so callers can write locator.GetOfflineDirectExecutionService().
            return locator.GetService<IPalPlusOfflineDirectService>();
        }
    }
}
