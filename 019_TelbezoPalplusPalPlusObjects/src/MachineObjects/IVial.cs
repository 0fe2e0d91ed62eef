using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IVial capability
    /// </summary>
    public interface IVial : IPenetratable
    {
        /// <summary>
        /// Provides access to the parameter 'MaxIndex'.
        /// </summary>
        /// <remarks>
        /// Calculation: MaxIndex = SlotCount - 1<para/>
        /// This should not be used by the method or the driver developer. It will eventually be removed.<para/>
        /// Returned when for compatibility with methods. Now: TraySlot_Vial_MaxReturnedSlotIndex = 8
        /// </remarks>
        ParameterAccessor<int> MaxIndex { get; }
    }
}
