using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IIdentifiableObject capability
    /// </summary>
    public interface IIdentifiableObject : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Provides access to the parameter 'ShowLocation'.
        /// </summary>
        /// <remarks>
        /// Single platform specific variant if object should be shown in a multiple tray view<para/>
        /// This parameter is for methods only<para/>
        /// For TELBEZO SampleStations no influence on workbench.<para/>
        /// For other platform variants this parameter controls the way this object will be shown within the multiple Tray overview:<para/>
        /// 0 object is hidden within the overview<para/>
        /// 1 object is shown within the overview
        /// </remarks>
        ParameterAccessor<bool> ShowLocation { get; }
    }
}
