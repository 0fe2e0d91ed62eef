using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base.ParameterFramework;

    /// <summary>
    /// Interface definition for IToolGripper capability
    /// </summary>
    public interface IToolGripper : ITool
    {
        /// <summary>
        /// Provides access to the parameter 'Length'.
        /// </summary>
        /// <remarks>
        /// Length from the tool tip to the tool changer mounting flange
        /// </remarks>
        ParameterAccessor<double> Length { get; }
    }
}
