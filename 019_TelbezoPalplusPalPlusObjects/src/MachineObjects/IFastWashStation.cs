using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface describing objects that can perform fast washing - part of FastWash mechanism
    /// </summary>
    public interface IFastWashStation : IWashStation, IIndexableComposite
    {
        /// <summary>
        /// Provides access to the parameter 'WashVialCount'.
        /// </summary>
        /// <remarks>
        /// Number of wash vials
        /// </remarks>
        ParameterAccessor<int> WashVialCount { get; }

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
