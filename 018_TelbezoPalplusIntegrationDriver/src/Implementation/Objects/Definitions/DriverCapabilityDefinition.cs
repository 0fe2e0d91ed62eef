/*
 * Describes a named capability as a parameter container and answers inheritance questions about
 * it. Every inheritance check reads the inherited-capabilities list held by the base class,
 * matches entries by name, and treats a null list as "inherits nothing".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions {
	/// <summary>
	/// Gibt allgemeine Daten einer Fähigkeit an, d.h. Paramter, Namen, Feature Level, und nichts von einer konkreten Maschine.
	/// </summary>
	internal class DriverCapabilityDefinition : DriverParameterDefinitionContainer, IDriverCapabilityDefinition {
		internal DriverCapabilityDefinition(String name, VisibilityLevels visability) : base(name, visability) {
		}
		/// <see cref="IDriverCapabilityDefinition"/>
		public IEnumerable<IParameterDefinition> GetNoneInheritedParameters() {
			// A parameter counts as the capability's own only when no directly inherited
			// capability declares the same name; with no inherited list, every parameter is
			// returned.
			return from param in this where !IsInheritedParameter(param.Name) select param;
		}

		/// <see cref="IDriverCapabilityDefinition"/>
		public bool IsInheritedParameter(string parameterName) {
			// Only the capabilities listed directly are asked, so a parameter held deeper in their
			// own inheritance is not found here.
			return this.inheritedCapabilities != null && this.inheritedCapabilities.Any(inheritedCapability => inheritedCapability.HasParameter(parameterName));
		}

		/// <see cref="IDriverCapabilityDefinition"/>
		public bool InheritsFrom(String capabilityName) {
			if (capabilityName == null) {
				throw new ArgumentNullException("capabilityName");
			}
			// Matches by name against the direct list, which yields nothing when the list is null.
			return this.InheritedCapabilities.Contains(capabilityName);
		}

		/// <see cref="IDriverCapabilityDefinition"/>
		public bool InheritsFrom(DriverCapabilityDefinition capabilityDescription) {
			if (capabilityDescription == null) {
				throw new ArgumentNullException("capabilityDescription");
			}
			return this.InheritsFrom(capabilityDescription.Name);
		}

		/// <see cref="IDriverCapabilityDefinition"/>
		public bool Implements(String capabilityName) {
			if (capabilityName == null) {
				throw new ArgumentNullException("capabilityName");
			}
			// Unlike InheritsFrom, this is also true for the capability's own name, so "A"
			// implements "A".
			return this.Name == capabilityName || this.InheritsFrom(capabilityName);
		}

		/// <see cref="IDriverCapabilityDefinition"/>
		public bool Implements(DriverCapabilityDefinition capabilityDescription) {
			if (capabilityDescription == null) {
				throw new ArgumentNullException("capabilityDescription");
			}
			return this.Name == capabilityDescription.Name || this.InheritsFrom(capabilityDescription);
		}

		/// <see cref="IDriverCapabilityDefinition"/>
		public bool ImplementedBy(IParameterDefinitionContainer machineObjectDescription) {
			if (machineObjectDescription == null) {
				throw new ArgumentNullException("machineObjectDescription");
			}
			// Asks the machine object whether this name is among its own inherited capabilities.
			return machineObjectDescription.HasCapability(this.Name);
		}
	}
}
