using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IObjectContainer capability
    /// </summary>
    public interface IObjectContainer : IMoveTarget 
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
