using Telbezo.Palplus.Base.Mathematics;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    using System.Xml.Serialization;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.PalPlusApi;

    /// <summary>
    /// Interface definition for ISyringeTypeDilutor capability
    /// </summary>
    public interface ISyringeTypeDilutor : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'SyringeVolume'.
        /// </summary>
        /// <remarks>
        /// Maximal syringe volume of the syringe
        /// </remarks>
        ParameterAccessor<double> SyringeVolume { get; }

        /// <summary>
        /// Provides access to the parameter 'ScaleLength'.
        /// </summary>
        /// <remarks>
        /// Length of syringe from start of scale to the end of the scale(not to the needle like HomePosition)
        /// </remarks>
        ParameterAccessor<double> ScaleLength { get; }
    }
}
