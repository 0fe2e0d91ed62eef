using Telbezo.Palplus.Base.Units;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IToolGLSGripper capability
    /// </summary>
    public interface IToolGLSGripper : IToolGripper
    {
        /// <summary>
        /// Provides access to the parameter 'Length'.
        /// </summary>
        /// <remarks>
        /// Length from the tool tip to the tool changer mounting flange<para/>
        /// </remarks>
        ParameterAccessor<double> Length { get; }
    }
}
