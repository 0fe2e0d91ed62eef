using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IObstacle capability
    /// </summary>
    public interface IObstacle : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
