using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IComposite capability
    /// </summary>
    public interface IComposite : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
