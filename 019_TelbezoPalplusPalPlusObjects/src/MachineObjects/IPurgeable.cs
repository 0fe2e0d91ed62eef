using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IPurgeable capability
    /// </summary>
    public interface IPurgeable : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
