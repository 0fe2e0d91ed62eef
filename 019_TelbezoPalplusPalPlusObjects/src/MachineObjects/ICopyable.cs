using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ICopyable capability
    /// </summary>
    public interface ICopyable : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
