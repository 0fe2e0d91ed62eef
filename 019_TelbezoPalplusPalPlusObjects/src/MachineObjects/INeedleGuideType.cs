using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for INeedleGuideType capability
    /// </summary>
    public interface INeedleGuideType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
