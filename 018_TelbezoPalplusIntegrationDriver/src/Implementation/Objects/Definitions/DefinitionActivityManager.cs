using System;
using System.Collections.Generic;
using  Telbezo.Palplus.Base;
using  Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    /// <summary>
    /// Activity definitions: hides internal and utility activities and limits namespaces to core
    /// and the edition's extension namespace.
    /// </summary>
    class DefinitionActivityManager : DefinitionManagerCapabilityAndFilterBase<DriverActivityDefinition>
    {
        internal DefinitionActivityManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter) :
            base(machineDataService, capabilityManager, applyVisabilityFilter) { }

        #region DefinitionManagerBase Members

        protected override IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container)
        {
            var md = (IActivityDescriptionData) container;
            return md.Capabilities;
        }

        protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
        {

            #region Get  ModuleDescriptions
            string extNS = EditionHelper.GetExtensionNamespace();
            foreach (var md in machineDataService.GetActivityDescriptions(true))
            {
                if (md.HasCapability("IInternal") || md.HasCapability("IUtilityActivity"))
                    continue;

                // Lower-cased so the prefix checks ignore case; extNS is lower-cased too.
                var ns = GetContainerNamespace(md).Trim().ToLower();

                // Activities with no namespace are kept, only with a warning.
                if (string.IsNullOrEmpty(ns))
                {
                    Console.WriteLine("WARNING: ModuleDescription has {0} has no Namespace", md.ActivityName);
                    yield return md;
                    continue;
                }

                if (!ns.StartsWith("telbezo.palplus.activities.core") )
                {
                    Console.WriteLine("Info: Extra ActivityDescription {0} ns={1}", md.ActivityName, ns);
                    // Non-core activities are kept only under the edition's extension namespace.
                    if (!ns.StartsWith(extNS.ToLower()))
                        continue;
                }
                yield return md;
            }
            #endregion
        }

        protected override DriverActivityDefinition CreateDefinition(IParameterDescriptionContainer descriptionContainer)
        {
            var md = (IActivityDescriptionData) descriptionContainer;

            var definition = base.CreateDefinition(descriptionContainer);
            definition.CanRunOnNoHeadContext = md.HasCharacteristic(ActivityCharacteristics.CanRunWithoutMachineContext);
            return definition;
        }


        protected override VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container)
        {
            var moduleDescription = (IActivityDescriptionData)container;
            return moduleDescription.Visibility;
        }

        protected override string GetContainerNamespace(IParameterDescriptionContainer container)
        {
            // Casts to the concrete ActivityDescriptionData, so other
            // IParameterDescriptionContainer types throw here.
            var md = (ActivityDescriptionData)container;
            return md.Namespace ?? String.Empty;
        }

        protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
        {
            IActivityDescriptionData moduleDescription = (IActivityDescriptionData) container;
            return moduleDescription.ParameterDescriptions;
        }

        protected override VisibilityLevels GetParameterVisability(IParameterDescription parameter)
        {
            return parameter.Visibility;
        }
        #endregion
    }
}
