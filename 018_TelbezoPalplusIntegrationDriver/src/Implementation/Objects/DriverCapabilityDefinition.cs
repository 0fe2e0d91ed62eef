using System;
using System.Linq;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    /// <summary>
    /// Capability definition whose inheritance is given by the inherited capability list of the
    /// base container.
    /// </summary>
    internal class DriverCapabilityDefinition : DriverParameterDefinitionContainer
    {

        internal DriverCapabilityDefinition(string name, VisibilityLevels visibility)
            : base(name, visibility)
        {
        }

        /// <summary>
        /// Checks direct entries only; an ancestor reachable solely through another inherited
        /// capability is not found here.
        /// </summary>
        public bool InheritsFrom(string capabilityName)
        {
            if (capabilityName == null)
                throw new ArgumentNullException("capabilityName");
            return this.InheritedCapabilities.Contains(capabilityName);
        }

        /// <summary>
        /// Returns if this capability implements another specific capability.
        /// </summary>
        /// <param name="capabilityDescription">The desciption of anoher capability.</param>
        /// <returns>A value indicating if this capability impelements another capability description.</returns>
        public bool InheritsFrom(DriverCapabilityDefinition capabilityDescription)
        {
            if (capabilityDescription == null)
                throw new ArgumentNullException("capabilityDescription");
            return this.InheritsFrom(capabilityDescription.Name);
        }

        /// <summary>
        /// Returns if this capability description implements another capability, either by being the same capability or through inheritance.
        /// </summary>
        /// <param name="capabilityName">Specifies the name of the capability</param>
        /// <returns>A value indicating if this capability description implements the other capability.</returns>
        public bool Implements(string capabilityName)
        {
            if (capabilityName == null)
                throw new ArgumentNullException("capabilityName");
            // Example: capability B with inherited list [A] implements both "B" and "A", but not a
            // capability C that only A inherits.
            return this.Name == capabilityName || this.InheritsFrom(capabilityName);
        }

        /// <summary>
        /// Returns if this capability description implements another capability, either by being the same capability or through inheritance.
        /// </summary>
        /// <param name="capabilityDescription">Specifies the capability description.</param>
        /// <returns>A value indicating if this capability description implements the other capability.</returns>
        public bool Implements(DriverCapabilityDefinition capabilityDescription)
        {
            if (capabilityDescription == null)
                throw new ArgumentNullException("capabilityDescription");
            return this.Name == capabilityDescription.Name || this.InheritsFrom(capabilityDescription);
        }

        /// <summary>
        /// Reverses the check: asks the other container whether it lists this capability's name, so
        /// a name match alone decides.
        /// </summary>
        public bool ImplementedBy(IParameterDefinitionContainer machineObjectDescription)
        {
            if (machineObjectDescription == null)
                throw new ArgumentNullException("machineObjectDescription");
            return machineObjectDescription.HasCapability(this.Name);
        }

    }
}
