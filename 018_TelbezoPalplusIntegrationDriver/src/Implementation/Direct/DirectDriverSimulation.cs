using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Direct
{
    /// <summary>
    /// The direct driver on the simple simulation services (a client driver built from a server's
    /// configuration packet).
    /// </summary>
    internal class DirectDriverSimulation : DirectDriver
    {
        internal DirectDriverSimulation(string description, IServiceFactory factory)
            : base(description, factory)
        {
        }
    }
}
