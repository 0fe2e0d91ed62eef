using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: provides properties of the dilutor tool
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IToolDilutor")]
    public interface IToolDilutor : IToolNeedle
    {
        /// <summary>
        /// The dilutor tool's tube module volume in microliter
        /// </summary>
        Quantity TransferTubeVolume { get; }
    }
}
