using Telbezo.Palplus.Integration.Driver.Apps;

namespace Telbezo.Palplus.Integration.Driver.Apps
{
    using Apps;

    /// <summary>
    /// Provides access to the palplus applications launcher service.
    /// </summary>
    public static class PalPlusAppsLauncherServiceExtension
    {
        /// <summary>
        /// Gets the apps service.
        /// </summary>
        /// <param name="locator">The locator.</param>
        /// <returns>The service.</returns>
        public static IPalPlusAppsLauncherService GetAppsService(this IServiceLocator locator)
        {
            // Thin wrapper so callers can write locator.GetAppsService() instead of the generic
            // call.
            return locator.GetService<IPalPlusAppsLauncherService>();
        }
    }
}
