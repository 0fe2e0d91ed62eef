namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    /// An extension class for <see cref="IServiceLocator"/> to handle service instances of type <see cref="IPalPlusConfigurationService"/>.
    /// </summary>
    public static class PalPlusConfigurationServiceLocatorExtension
    {
        /// <summary>
        /// Gets the configuration service.
        /// </summary>
        /// <param name="locator">The locator.</param>
        /// <returns>The configuration service.</returns>
        public static IPalPlusConfigurationService GetConfigurationService(this IServiceLocator locator)
        {
            // Returns whatever the locator gives back for this service type; this extension does
            // not check the result for null.
            return locator.GetService<IPalPlusConfigurationService>();
        }
    }
}
