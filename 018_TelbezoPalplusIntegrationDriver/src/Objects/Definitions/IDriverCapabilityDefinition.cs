/*
 * A capability definition that is also an enumerable parameter container, adding queries that
 * separate inherited parameters from the capability's own and test inheritance or implementation
 * by name.
 */
using System.Collections;
using System.Collections.Generic;

namespace Telbezo.Palplus.Integration.Driver.Objects.Definitions
{
    public interface IDriverCapabilityDefinition : IParameterDefinitionContainer, IEnumerable<IParameterDefinition>, IEnumerable
    {
        IEnumerable<IParameterDefinition> GetNoneInheritedParameters();
        bool IsInheritedParameter(string parameterName);
        bool InheritsFrom(string capabilityName);
        bool Implements(string capabilityName);
    }
}
