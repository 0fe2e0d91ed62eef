/*
 * Parameter definition container for modules. It adds nothing to its base beyond an empty
 * constructor and one that takes a name and visibility.
 */
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    internal class DriverModuleDefinition : DriverParameterDefinitionContainer 
    {
        public DriverModuleDefinition()
            :base()
        {
        }

        internal DriverModuleDefinition(string name, VisibilityLevels visability)
            : base(name, visability)
        {
        }
    }
}
