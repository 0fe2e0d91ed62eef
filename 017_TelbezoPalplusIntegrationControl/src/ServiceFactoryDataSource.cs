/*
 * Adapts an existing service factory to the data source interface. Connect and Disconnect do
 * nothing here, and the connection state is read from the factory's services.
 */
using System;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls
{
    public class ServiceFactoryDataSource : IControlDataSource
    {
        private readonly IServiceFactory serviceFactory;
        public ServiceFactoryDataSource(IServiceFactory serviceFactory)
        {
            if (serviceFactory==null)
            {
                throw new ArgumentNullException("serviceFactory");
            }
            this.serviceFactory = serviceFactory;
        }
        public IServiceFactory GetServices()
        {
            return serviceFactory;
        }

        public void Connect()
        {
        }
        public void Disconnect()
        {
        }
        /// <summary>
        /// False when the factory has no machine remote service; otherwise true for any connection
        /// state other than Disconnected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                var service = serviceFactory.GetService<Telbezo.Palplus.PalPlusApi.Remote.IMachineRemoteService>();
                if (service==null)
                {
                    return false;
                }
                return service.ConnectionState != Telbezo.Palplus.PalPlusApi.Remote.ConnectionState.Disconnected;
            }
        }
    }
}
