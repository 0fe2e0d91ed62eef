/*
 * Definition container for a module: it adds only constructors to the base container, passing a
 * name and visibility through.
 */
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DriverModuleDefinition : DriverParameterDefinitionContainer
    {
        public DriverModuleDefinition()
        {
        }

        internal DriverModuleDefinition(string name, VisibilityLevels visability)
            : base(name, visability)
        {
        }
    }
}
