using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
{
    /// <summary>
    /// Describes a template based machine object. Template based machine objects can be instanciated from templates storen in the library or on the USB drive.
    /// Templates contained in the machine configuration are not mutable.
    /// </summary>
    public interface ITemplateBasedMachineObject : IMachineObjectData, IParameterContainer, IXmlSerializable
    {
        /// <summary>
        /// Gets the is immutable parameter access.
        /// </summary>
        /// <value>
        /// The is immutable.
        /// </value>
        ParameterAccessor<bool> IsImmutable { get; }

        /// <summary>
        /// Gets the is embedded resource parameter access.
        /// </summary>
        /// <value>
        /// The is embedded resource.
        /// </value>
        ParameterAccessor<bool> IsEmbeddedResource { get; }
    }
}
