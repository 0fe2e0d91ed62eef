using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IImportExportDeviceConfig capability
    /// </summary>
    public interface IImportExportDeviceConfig : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
