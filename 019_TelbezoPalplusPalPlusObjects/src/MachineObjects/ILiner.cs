using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ILiner capability
    /// </summary>
    public interface ILiner : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
