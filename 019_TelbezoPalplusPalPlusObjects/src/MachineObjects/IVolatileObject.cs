using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for volatile objects
    /// </summary>
    public interface IVolatileObject : IAttachable 
    {
        /// <summary>
        /// Provides access to the parameter 'MaxIndex'.
        /// </summary>
        /// <remarks>
        /// Calculation: MaxIndex = SlotCount - 1
        /// This should not be used by the method or the driver developer. It will eventually be removed.
        /// </remarks>
        ParameterAccessor<int> MaxIndex { get; }
    }
}
