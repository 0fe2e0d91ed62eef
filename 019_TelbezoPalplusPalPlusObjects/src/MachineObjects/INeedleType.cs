using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for INeedleType capability
    /// </summary>
    public interface INeedleType : IMachineObjectData, IParameterContainer, IXmlSerializable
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
        /// Provides access to the parameter 'PenDepthMax'.
        /// </summary>
        /// <remarks>
        /// Maximum penetration depth of the needle
        /// </remarks>
        ParameterAccessor<double> PenDepthMax { get; }

        /// <summary>
        /// Provides access to the parameter 'BottomSense'.
        /// </summary>
        /// <remarks>
        /// States if bottom sensing is allowed(true ) or not(false)
        /// </remarks>
        ParameterAccessor<bool> BottomSense { get; }
    }
}
