using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPalDriveRotative capability
    /// </summary>
    public interface IPalDriveRotative : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
