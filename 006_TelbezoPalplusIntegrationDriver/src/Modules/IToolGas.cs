using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Contract: provides properties of the gas tool
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IToolGas")]
    public interface IToolGas : IToolFluid, IPurgeable
    {
        /// <summary>
        /// ModuleReference to syringe heater if attached
        /// </summary>
        IModuleReference SyringeHeaterReference { get; }
    }
}
