using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IToolLc capability
    /// </summary>
    public interface IToolLc : IToolLiquid, IWashSource
    {
        /// <summary>
        /// Provides access to the parameter 'BubbleFilter'.
        /// </summary>
        /// <remarks>
        /// Present bubble filter (BubbleFilterActive state hold seperatly):<para/>
        /// - No Filter: no bubble filter mounted<para/>
        /// - Large Bubble Filter:bubble filter of type LargeBubbleFilter mounted<para/>
        /// - Standard Bubble Filter: bubble filter of type StandardBubbleFilter mounted<para/>
        /// no driver meaning for display usage only
        /// </remarks>
        ParameterAccessor<int> BubbleFilter { get; }

        /// <summary>
        /// Provides access to the parameter 'NeedleLength'.
        /// </summary>
        /// <remarks>
        /// Length of the needle<para/>
        /// WARNING: If the tool length is changed in any way (e.g. change of parameter 'NeedleLengthVolume')<para/>
        /// also the Tool Position has to be updated!
        /// </remarks>
        new ParameterAccessor<double> NeedleLength { get; }

        /// <summary>
        /// Provides access to the parameter 'Volume'.
        /// </summary>
        /// <remarks>
        /// NON ITEX-TOOLS: volume of needle and transfer tube<para/>
        /// 
        /// ITEX-TOOLS: transfer fluid volume of LoopInjector
        /// </remarks>
        new ParameterAccessor<double> Volume { get; }

        /// <summary>
        /// Provides access to the parameter 'Length'.
        /// </summary>
        /// <remarks>
        /// Length from the tool tip to the tool changer mounting flange
        /// </remarks>
        new ParameterAccessor<double> Length { get; }
    }
}
