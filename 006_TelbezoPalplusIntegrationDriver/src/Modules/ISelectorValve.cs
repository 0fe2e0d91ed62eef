using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: valve to chose a specified port
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "ISelectorValve")]
    public interface ISelectorValve : IModule
    {
        /// <summary>
        /// The number of ports on the valve (equals number of channels) e.g. 4 = A, B, C, D or 12 = A, B, C, D, E, F, G, H, I, J, K, L
        /// </summary>
        int? NumberOfPorts { get; }

        /// <summary>
        /// Time it takes the valve to switch positions
        /// </summary>
        Quantity SwitchTime { get; }
    }
}
