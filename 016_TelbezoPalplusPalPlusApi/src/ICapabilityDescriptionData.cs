using System.Collections.Generic;
using System.Xml.Serialization;

using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// Interface for accessing the description of the activity.
    /// This defines the characteristics of the activity as used in task programming.
    /// </summary>
    public interface ICapabilityDescriptionData: IParameterDescriptionContainer, IXmlSerializable
    {
        /// <summary>
        /// Gets the name of the capability
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the list of inherited <see cref="CapabilityDescriptionData"></see>.
        /// </summary>
        /// <returns></returns>
        IEnumerable<string> InheritedCapabilities { get; }

        /// <summary>
        /// Returns the machine object reference of this capability.
        /// </summary>
        MachineObjectReference GetReference();

        /// <summary>
        /// Determines whether this capability inherits from the specified capability.
        /// </summary>
        /// <param name="capabilityName">Name of the capability to test.</param>
        /// <returns></returns>
        bool InheritsFrom(string capabilityName);

        /// <summary>
        /// Determines whether this capability inherits from the specified capability.
        /// </summary>
        /// <param name="capabilityDescription">Capability description to test.</param>
        /// <returns></returns>
        bool InheritsFrom(ICapabilityDescriptionData capabilityDescription);

        /// <summary>
        /// Determines whether the specified machine object description implements this capability.
        /// </summary>
        /// <param name="machineObjectDescription"><see cref="MachineObjectDescriptionData"></see> to test</param>
        /// <returns></returns>
        bool ImplementedBy(IMachineObjectDescriptionData machineObjectDescription);

        /// <summary>
        /// States whether a machine object supports the capability with the specified name.
        /// </summary>
        /// <remarks>
        /// The method returns true not only when the machine object directly supports the specified capability,
        /// but also when any of its super types support this capability.
        /// </remarks>
        /// <param name="capabilityName">The name of the capability</param>
        /// <exception cref="ArgumentException"><paramref name="capabilityName"></paramref> is not a valid capability</exception>
        bool Implements(string capabilityName);

        /// <summary>
        /// States whether a machine object supports the capability with the specified name.
        /// </summary>
        /// <remarks>
        /// The method returns true not only when the machine object directly supports the specified capability,
        /// but also when any of its super types support this capability.
        /// </remarks>
        /// <param name="capabilityDescription">The type of the capability</param>
        bool Implements(ICapabilityDescriptionData capabilityDescription);
    }
}
