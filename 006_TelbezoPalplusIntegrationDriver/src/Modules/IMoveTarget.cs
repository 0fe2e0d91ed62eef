using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    ///  Contract: Any Module that is moved by the robot arm must implement the IMoveTarget interface.
    /// </summary>
    [DriverModelObject(DriverModelObjectType.Contract, "IMoveTarget")]
    public interface IMoveTarget : IModule
    {
        /// <summary>
        /// The index of the last accessible position. Only use an index for a MoveTarget if it is
        /// possible to directly calculate the position for a given index. If a moveTarget has index 
        /// and multiple and unequally spread positions with the same index. Use RefinedIndex to access 
        /// individual positions.
        /// </summary>
        int? MaxIndex { get; }
    }
}
