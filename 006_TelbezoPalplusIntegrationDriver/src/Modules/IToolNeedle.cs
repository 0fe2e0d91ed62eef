using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: provides properties of the needle tool
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IToolNeedle")]
    public interface IToolNeedle : ITool
    {       
        /// <summary>
        /// The tool's needle length in millimeter
        /// In liquid mode it is expected that the full needle length is immersed into the liquid.
        /// </summary>
        Quantity NeedleLength { get; }
    }
}
