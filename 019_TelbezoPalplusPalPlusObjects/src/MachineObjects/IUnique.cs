using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IUnique capability
    /// </summary>
    public interface IUnique : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
