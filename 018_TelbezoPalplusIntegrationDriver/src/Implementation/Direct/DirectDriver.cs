using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    /// The driver that executes activities directly on the machine through its direct service.
    /// </summary>
    internal class DirectDriver : PalPlusDriver
    {
        internal DirectDriver(string description, IServiceFactory factory)
            : base(description, factory)
        {
        }

        /// <summary>Set by the factory when it registers the services.</summary>
        internal PalPlusDriverDirectService DirectService { get; set; }

        /// <summary>Open execution sessions end with the connection.</summary>
        protected override void DisconnectInternal()
        {
            if (DirectService != null)
            {
                DirectService.Disconnect();
            }
        }
    }
}
