using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IDilutor capability
    /// </summary>
    public interface IDilutor : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
