using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IAutomaticallyCreated capability
    /// </summary>
    public interface IAutomaticallyCreated : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
