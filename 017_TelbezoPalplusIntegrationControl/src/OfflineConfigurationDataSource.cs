/*
 * Data source for an offline machine configuration. One constructor uses a supplied service
 * factory and has no data provider, so Connect does nothing. The other creates an offline factory
 * and keeps the provider, so Connect reads the configuration from it. IsConnected reports whether
 * the offline service has a configuration loaded, and Disconnect does nothing.
 */
namespace Telbezo.Palplus.Integration.Controls
{
    public class OfflineConfigurationDataSource : IControlDataSource
    {
        readonly PalPlusApi.IServiceFactory serviceFactory;
        readonly PalPlusApi.Offline.IMachineOfflineService offlineService;
        readonly PalPlusApi.Offline.IPalPlusDataProvider dataProvider;

        public OfflineConfigurationDataSource(PalPlusApi.IServiceFactory offlineServiceFactory)
        {
            serviceFactory = offlineServiceFactory;
            offlineService = serviceFactory.GetService<PalPlusApi.Offline.IMachineOfflineService>();
        }

        public OfflineConfigurationDataSource(PalPlusApi.Offline.IPalPlusDataProvider dataProvider)
        {
            this.dataProvider = dataProvider;
            serviceFactory = PalPlusApi.PalPlusMachineServiceFactory.CreateOffline();
            offlineService = serviceFactory.GetService<PalPlusApi.Offline.IMachineOfflineService>();
        }

        #region IControlDataSource Member

        public PalPlusApi.IServiceFactory GetServices()
        {
            return serviceFactory;
        }

        public void Connect()
        {
            if (dataProvider != null)
                offlineService.ReadConfiguration(dataProvider);
        }

        public void Disconnect()
        {
        }

        public bool IsConnected
        {
            get { return offlineService.IsLoaded; }
        }

        #endregion
    }
}
