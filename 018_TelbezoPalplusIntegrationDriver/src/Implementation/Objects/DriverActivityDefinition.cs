/*
 * Parameter definition container for activities. It adds nothing to its base beyond an empty
 * constructor and one that takes a name and visibility.
 */
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects
{
    internal class DriverActivityDefinition: DriverParameterDefinitionContainer
    {
        public DriverActivityDefinition()
            :base()
        {

        }

        internal DriverActivityDefinition(string name, VisibilityLevels visability)
            : base(name, visability)
        {

        }
    }
}
