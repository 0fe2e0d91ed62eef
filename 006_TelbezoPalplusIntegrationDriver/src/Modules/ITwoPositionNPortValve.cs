using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: provides properties of an N port valve that can be switched between load and inject
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "ITwoPositionNPortValve")]
    public interface ITwoPositionNPortValve : IModule
    {
        /// <summary>
        /// Time it takes the valve to switch between positions
        /// </summary>
        Quantity SwitchTime { get; }
    }
}
