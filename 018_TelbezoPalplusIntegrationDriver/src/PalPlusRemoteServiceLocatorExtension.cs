namespace Telbezo.Palplus.Integration.Driver {
  /// <summary>
  /// Extension methods on <see cref="IServiceLocator"/> to access the remote service.
  /// </summary>
  public static class PalPlusRemoteServiceLocatorExtension {

    /// <summary>
    /// Gets the <see cref="IRemoteService"/> from the service locator.
    /// </summary>
    /// <param name="locator">The service locator.</param>
    /// <returns>The remote service.</returns>
    public static IRemoteService GetRemoteService(this IServiceLocator locator) {
      // On a null locator this throws NullReferenceException. Resolution of an unregistered
      // service is left to the locator.
      return locator.GetService<IRemoteService>();
    }
  }
}
