using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: the driver side of the machine capability I3SlotTrayHolder; it adds no members of its own.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "I3SlotTrayHolder")]
    public interface I3SlotTrayHolder : IModule
    {
    }
}
