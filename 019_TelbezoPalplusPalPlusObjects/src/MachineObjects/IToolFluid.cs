using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IToolFluid capability
    /// </summary>
    public interface IToolFluid : ITool
    {
        /// <summary>
        /// Provides access to the parameter 'NeedleLength'.
        /// </summary>
        /// <remarks>
        /// Length of the needle<para/>
        /// WARNING: If the tool length is changed in any way (e.g. change of parameter 'NeedleLengthVolume')<para/>
        /// also the Tool Position has to be updated!
        /// </remarks>
        ParameterAccessor<double> NeedleLength { get; }

        /// <summary>
        /// Provides access to the parameter 'Volume'.
        /// </summary>
        /// <remarks>
        /// NON ITEX-TOOLS: volume of needle and transfer tube<para/>
        /// 
        /// ITEX-TOOLS: transfer fluid volume of LoopInjector
        /// </remarks>
        ParameterAccessor<double> Volume { get; }

        /// <summary>
        /// Provides access to the parameter 'Length'.
        /// </summary>
        /// <remarks>
        /// Length from the tool tip to the tool changer mounting flange
        /// </remarks>
        ParameterAccessor<double> Length { get; }
    }
}
