using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for TrayContainer capability
    /// </summary>
    public interface TrayContainer : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
