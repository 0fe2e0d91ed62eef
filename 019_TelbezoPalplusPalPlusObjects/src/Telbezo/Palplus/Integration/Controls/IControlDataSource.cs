using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls
{
    /// <summary>
    /// Provides all information for connecting to a control.
    /// </summary>
    public interface IControlDataSource
    {
        /// <summary>
        /// Factory for services to get the connection for accessing device methods.
        /// </summary>
        /// <returns>
        /// Service factory for the control.
        /// </returns>
        IServiceFactory GetServices();

        /// <summary>
        /// Try to connect the device startup process.
        /// </summary>
        void Connect();

        /// <summary>
        /// Try to disconnect device shutdown process.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Gets a value indicating whether the controls device driver is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if the device is connected; otherwise, <c>false</c>.
        /// </value>
        bool IsConnected { get; }
    }
}
