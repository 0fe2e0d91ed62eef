using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ICalibratableValveDrive capability
    /// </summary>
    public interface ICalibratableValveDrive : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
