using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: Fluid tool provides fluid-specific properties.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IToolFluid")]
    public interface IToolFluid : ITool
    { 
        /// <summary>
        /// The needle length in millimeters.
        /// </summary>
        Quantity NeedleLength { get; }
    }
}
