using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPalDrive capability
    /// </summary>
    public interface IPalDrive : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
