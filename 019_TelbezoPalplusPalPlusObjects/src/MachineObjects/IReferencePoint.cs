using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IReferencePoint capability
    /// </summary>
    public interface IReferencePoint : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
