using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Interface definition for IDrawer capability
    /// </summary>
    public interface IDrawer : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
    }
}
