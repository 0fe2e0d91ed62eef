/*
 * Builds definitions from activity outputs instead of inputs, reusing the activity manager's other
 * overrides. Every activity with at least one output parameter is kept, with none of the
 * capability or namespace filtering of the base class. The visibility filter is turned off, so
 * enumeration and client lookups return all definitions.
 */
using System.Collections.Generic;
using System.Linq;
using  Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    class DefinitionActivityResultsManager: DefinitionActivityManager
    {
        internal DefinitionActivityResultsManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager)  :
            base(machineDataService, capabilityManager, false) {}

        #region DefinitionManagerBase Members

        protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
        {

            #region Get  ModuleDescriptions
            foreach (var activityDescription in machineDataService.GetActivityDescriptions(true))
            {
                // Activities without any output parameter get no result definition.
                if (activityDescription.OutputParameterDescriptions.Any())
                    yield return activityDescription;
            }
            #endregion
        }

        protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
        {
            IActivityDescriptionData activityDescription = (IActivityDescriptionData)container;
            return activityDescription.OutputParameterDescriptions;
        }

        #endregion
    }
}
