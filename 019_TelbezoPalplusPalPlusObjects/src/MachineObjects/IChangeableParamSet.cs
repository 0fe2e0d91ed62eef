using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IChangeableParamSet capability
    /// </summary>
    public interface IChangeableParamSet : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
