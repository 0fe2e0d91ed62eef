/*
 * Manages a data source that must be connected before use. Connect opens the source, replaces the
 * inherited machine services with the ones the source supplies, and then calls the subclass hook
 * OnConnected. Dispose disconnects the source if it is still connected, then disposes it when it
 * implements IDisposable.
 */
#region Using Directives

using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.PalPlusApi;

#endregion Using Directives


namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls {

    public abstract class ActiveControlConfiguration : ControlConfiguration, System.IDisposable {

        /// <summary>
        /// Set by subclasses; IsConnected reports false while this is null.
        /// </summary>
        protected IControlDataSource dataSource;
        private bool disposed;


        protected abstract void OnConnected();


        protected ActiveControlConfiguration(ControlType type, IServiceFactory machineServices) :
            base(machineServices) { }


        public IServiceFactory ServiceFactory {
            get { return machineServices; }
        }


        public bool IsConnected {
            get { return dataSource == null? false: dataSource.IsConnected; }
        }


        public void Connect() {
            if (IsConnected) throw new PalInvalidOperationException("Already connected");
            dataSource.Connect();
            // Replaced before OnConnected runs, so the hook and ServiceFactory both see the
            // connected source's services.
            machineServices = dataSource.GetServices();
            OnConnected();
        }


        public void Disconnect() {
            dataSource.Disconnect();
        }


        #region System.IDisposable Members

        public void Dispose() {
            if (!disposed) {
                // Set first, so repeated Dispose calls do nothing.
                disposed = true;
                if (IsConnected) Disconnect();
                var disposable = dataSource as System.IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        #endregion
    }
}
