using Telbezo.Palplus.Base.Units;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IRack
    /// MaxIndex = SlotCount * VialCount, not - 1 (needed for TraySlot)
    /// </summary>
    public interface IRack : ITray, IVolatileObjectFactory
    {
        /// <summary>
        /// Provides access to the parameter 'MaxIndex'.
        /// </summary>
        /// <remarks>
        /// Calculation: MaxIndex = SlotCount * VialCount, not - 1 (needed for TraySlot)
        /// </remarks>
        ParameterAccessor<int> MaxIndex { get; }
    }
}
