using Telbezo.Palplus.Integration.Driver.Scheduled;

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// An extension class for <see cref="IServiceLocator"/> to handle service instances of type <see cref="IPalPlusSchedulerService"/>.
    /// </summary>
    public static class PalPlusSchedulerServiceLocatorExtension
    {
        /// <summary>
        /// Gets the scheduler service.
        /// </summary>
        /// <param name="locator">The locator.</param>
        /// <returns>The scheduler service.</returns>
        public static IPalPlusSchedulerService GetSchedulerService(this IServiceLocator locator)
        {
            // A thin typed wrapper around GetService; how a missing service is handled depends on
            // the locator.
            return locator.GetService<IPalPlusSchedulerService>();
        }
    }
}
