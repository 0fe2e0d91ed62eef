using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IWellPlateType capability
    /// </summary>
    public interface IWellPlateType : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
