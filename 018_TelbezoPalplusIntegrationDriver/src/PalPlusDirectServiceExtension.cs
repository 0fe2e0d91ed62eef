using Telbezo.Palplus.Integration.Driver.Direct;

namespace Telbezo.Palplus.Integration.Driver
{

  /// <summary>
  /// Extension to IServiceLocator interface to obtain the Direct Execution Service.
  /// </summary>
  public static class PalPlusDirectServiceExtension
  {
    /// <summary>
		/// Gets the direct execution service.
		/// </summary>
		public static IPalPlusDirectService GetDirectExecutionService(this IServiceLocator locator)
    {
      // Returns whatever the locator resolves for IPalPlusDirectService; no check or fallback is
      // done here.
      return locator.GetService<IPalPlusDirectService>();
    }

  }
}
