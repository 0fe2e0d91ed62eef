/*
 * Supplies activity descriptions from the machine data service to the capability-and-filter base,
 * which turns them into activity definitions. Descriptions with the IInternal or IUtilityActivity
 * capability are dropped. The rest are kept by namespace: core activities, the edition's extension
 * namespace, and descriptions with no namespace at all. For each kept description it gives the
 * base its visibility, namespace, input parameters with their own visibility, and capabilities,
 * and it marks definitions that can run without a machine context.
 */
using System;
using System.Collections.Generic;
using  Telbezo.Palplus.Base;
using  Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    class DefinitionActivityManager : DefinitionManagerCapabilityAndFilterBase<DriverActivityDefinition>
    {
        internal DefinitionActivityManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter) :
            base(machineDataService, capabilityManager, applyVisabilityFilter) { }

        #region DefinitionManagerBase Members

        protected override IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container)
        {
            var activityDescription = (IActivityDescriptionData) container;
            return activityDescription.Capabilities;
        }

        protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
        {

            #region Get  ModuleDescriptions
            string extNS = EditionHelper.GetExtensionNamespace();
            foreach (var activityDescription in machineDataService.GetActivityDescriptions(true))
            {
                if (activityDescription.HasCapability("IInternal") || activityDescription.HasCapability("IUtilityActivity"))
                    continue;

                // Lower-cased so the prefix checks ignore case; extNS is lower-cased too.
                var ns = GetContainerNamespace(activityDescription).Trim().ToLower();

                // A description without a namespace is warned about on the console but still kept;
                // GetContainerNamespace has already turned null into an empty string, so Trim
                // cannot fail on it.
                if (string.IsNullOrEmpty(ns))
                {
                    Console.WriteLine("WARNING: ModuleDescription has {0} has no Namespace", activityDescription.ActivityName);
                    yield return activityDescription;
                    continue;
                }

                // Example: "telbezo.palplus.activities.core.motion" is kept at once, while
                // "other.module.x" is logged and kept only if it starts with the lower-cased
                // extension namespace.
                if (!ns.StartsWith("telbezo.palplus.activities.core") )
                {
                    Console.WriteLine("Info: Extra ActivityDescription {0} ns={1}", activityDescription.ActivityName, ns);
                    if (!ns.StartsWith(extNS.ToLower()))
                        continue;
                }
                yield return activityDescription;
            }
            #endregion
        }

        protected override DriverActivityDefinition CreateDefinition(IParameterDescriptionContainer descriptionContainer)
        {
            var activityDescription = (IActivityDescriptionData) descriptionContainer;

            var definition = base.CreateDefinition(descriptionContainer);
            // Sets the definition's no-head-context flag from the CanRunWithoutMachineContext
            // characteristic.
            definition.CanRunOnNoHeadContext = activityDescription.HasCharacteristic(ActivityCharacteristics.CanRunWithoutMachineContext);
            return definition;
        }


        protected override VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container)
        {
            var activityDescription = (IActivityDescriptionData)container;
            return activityDescription.Visibility;
        }

        protected override string GetContainerNamespace(IParameterDescriptionContainer container)
        {
            // Casts to the concrete ActivityDescriptionData, unlike the other overrides, which use
            // the interface, so another implementation throws InvalidCastException.
            var activityDescription = (ActivityDescriptionData)container;
            return activityDescription.Namespace ?? String.Empty;
        }

        protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
        {
            IActivityDescriptionData activityDescription = (IActivityDescriptionData) container;
            // Input parameters only; DefinitionActivityResultsManager overrides this to return
            // output parameters.
            return activityDescription.ParameterDescriptions;
        }

        protected override VisibilityLevels GetParameterVisability(IParameterDescription parameter)
        {
            return parameter.Visibility;
        }
        #endregion
    }
}
