using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ILcInjectorValve capability
    /// </summary>
    public interface ILcInjectorValve : ITwoPositionNPortValve 
    {
        /// <summary>
        /// Provides access to the parameter 'SwitchTime'.
        /// </summary>
        /// <remarks>
        /// Time used for switching (out of TwoPosNPortValve_SwitchTime in [msec])
        /// </remarks>
        ParameterAccessor<double> SwitchTime { get; }
    }
}
