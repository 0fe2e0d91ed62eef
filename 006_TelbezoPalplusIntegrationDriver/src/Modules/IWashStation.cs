using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: Interface for wash stations which provides wash-station specific properties
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IWashStation")]
    public interface IWashStation : IMoveTarget, IWashSource, IWasteTarget
    {
        /// <summary>
        /// Type of the wash station.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Number of wash vials placed on this position of e.g. an option tray.
        /// </summary>
        int? WashVialCount { get; }
    }
}
