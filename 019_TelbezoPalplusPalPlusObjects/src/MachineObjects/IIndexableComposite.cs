using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IIndexableComposite capability
    /// </summary>
    public interface IIndexableComposite : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
