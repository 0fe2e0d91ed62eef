using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IVialContainer capability
    /// </summary>
    public interface IVialContainer : IObjectContainer
    {
        /// <summary>
        /// Provides access to the parameter 'MaxIndex'.
        /// </summary>
        /// <remarks>
        /// Calculation: MaxIndex = (SlotCount * VialCount) - 1
        /// This should not be used by the method or the driver developer. It will eventually be removed.
        /// </remarks>
        ParameterAccessor<int> MaxIndex { get; }
    }
}
