namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Represents a implementation of a windows service or desktop application
    /// </summary>
    public interface IApplicationService
    {
        /// <summary>
        /// Gets the name of the windows service.
        /// </summary>
        /// <value>The name of the service.</value>
        string Name { get; }

        /// <summary>
        /// Gets the state of the windows service.
        /// </summary>
        /// <value>The current state.</value>
        ServiceState State { get; }

        /// <summary>
        /// Starts the window service implementation.
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the window service implementation.
        /// </summary>
        void Stop();
    }
}
