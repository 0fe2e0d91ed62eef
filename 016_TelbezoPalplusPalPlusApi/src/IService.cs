namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Marker of the services an <see cref="IServiceFactory"/> hands out.
    /// </summary>
    public interface IService
    {
    }
}
