using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: Park slot on a park station.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IParkSlot")]
    public interface IParkSlot : IModule
    {
        /// <summary>
        /// Park station where the tool is parked on.
        /// </summary>
        string ParkStationName { get; }

        /// <summary>
        /// The tool that is parked on the park station.
        /// </summary>
        IModuleReference Tool { get; }
    }
}
