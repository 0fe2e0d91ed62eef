using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: the driver side of the machine capability ITeachTarget; it adds no members of its own.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "ITeachTarget")]
    public interface ITeachTarget : IModule
    {
    }
}
