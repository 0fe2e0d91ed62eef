using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPalDriveLinear capability
    /// </summary>
    public interface IPalDriveLinear : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
