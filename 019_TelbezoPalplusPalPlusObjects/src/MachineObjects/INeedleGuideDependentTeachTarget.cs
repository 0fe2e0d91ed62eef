using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for INeedleGuideDependentTeachTarget capability
    /// </summary>
    public interface INeedleGuideDependentTeachTarget : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
