using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for ITeachingGeometryInfo capability
    /// </summary>
    public interface ITeachingGeometryInfo : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
