using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: Any tool must implement the ITool interface.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "ITool")]
    public interface ITool : IModule
    {
        /// <summary>
        /// The tool’s volume in the syringe in microliter.
        /// </summary>
        Quantity Volume { get; }

        /// <summary>
        /// The tool’s length in millimeter.
        /// </summary>
        Quantity Length { get; }

        /// <summary>
        /// The tool type.
        /// </summary>
        string Type { get; }
    }
}
