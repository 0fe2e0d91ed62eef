using Telbezo.Palplus.Base.Units;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IConstForceInjector capability
    /// </summary>
    public interface IConstForceInjector : IInjector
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
