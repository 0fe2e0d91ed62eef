using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver
{

    /// <summary>
    /// Extension to IServiceLocator interface to obtain the IPalPlusConfigurationService.
    /// </summary>
    public static class PalPlusOfflineConfigurationServiceLocatorExtension
  {
    /// <summary>
		/// Gets the configuration service.
		/// </summary>
		public static IPalPlusOfflineConfigurationService GetOfflineConfigurationService(this IServiceLocator locator)
    {
      // Returns whatever the locator resolves for IPalPlusOfflineConfigurationService; no check or
      // fallback is done here.
      return locator.GetService<IPalPlusOfflineConfigurationService>();
    }

  }
}
