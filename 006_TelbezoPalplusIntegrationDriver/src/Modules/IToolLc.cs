using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: provides properties of the lc tool
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IToolLc")]
    public interface IToolLc : IToolLiquid, IWashSource
    {
        /// <summary>
        /// Indicates the filter type
        /// Normal = 0 (filter with volume of &lt;25uL)
        /// Large = 1 (filter with 25uL &lt; volume &lt; 250uL)
        /// </summary>
        int? BubbleFilter { get; }
    }
}
