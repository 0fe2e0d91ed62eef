/*
 * Supplies the module descriptions and their accessors to the shared definition-manager base,
 * together with the capability manager and the visibility-filter flag.
 * ProvideDescriptionContainers decides which module descriptions take part, based on their
 * namespace. Descriptions with no namespace are kept with a warning, and core namespaces are
 * always kept. Any other namespace is kept only if it starts with the edition's extension
 * namespace. The remaining overrides cast the generic container back to a module description to
 * read its visibility, namespace, capabilities and parameters.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    internal class DefinitionModuleManager : DefinitionManagerCapabilityAndFilterBase<DriverModuleDefinition>
    {
        internal DefinitionModuleManager(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
            : base(machineDataService, capabilityManager, applyVisabilityFilter)
        {
                
        }

        protected override IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers()
        {
            string extNS = EditionHelper.GetExtensionNamespace();

            foreach (IMachineObjectDescriptionData moduleDescription in machineDataService.GetMachineObjectDescriptions())
            {
                // GetContainerNamespace turns a null namespace into an empty string, so Trim never
                // sees null. Lower-casing makes the core prefix check ignore case. For example,
                // "Telbezo.PalPlus.MachineObjects.Core.Arm" is kept.
                string nameSpace = GetContainerNamespace(moduleDescription).Trim().ToLower();
                if (string.IsNullOrEmpty(nameSpace))
                {
                    // Because the method is an iterator, this console output happens while the
                    // sequence is enumerated, not when the method is called.
                    Console.WriteLine("WARNING: ModuleDescription has {0} has no Namespace", moduleDescription.Name);
                    yield return moduleDescription;
                }
                else if (!nameSpace.StartsWith("telbezo.palplus.machineobjects.core"))
                {
                    Console.WriteLine("Info: Extra ModuleDescription has {0} ns={1}", moduleDescription.Name, nameSpace);
                    // Both the namespace and extNS are lower-cased, so the extension prefix
                    // check is case-insensitive.
                    if (nameSpace.StartsWith(extNS.ToLower()))
                    {
                        yield return moduleDescription;
                    }
                }
                else
                {
                    yield return moduleDescription;
                }
            }
        }

        protected override VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container)
        {
            // Throws InvalidCastException for any container that is not a module description.
            IMachineObjectDescriptionData module = (IMachineObjectDescriptionData)container;
            return module.Visibility;
        }

        protected override string GetContainerNamespace(IParameterDescriptionContainer container)
        {
            // Casts to the concrete class rather than the interface, so only that implementation
            // supplies a namespace.
            MachineObjectDescriptionData module = (MachineObjectDescriptionData)container;
            return module.Namespace??string.Empty;
        }

        protected override IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container)
        {
            IMachineObjectDescriptionData module = (IMachineObjectDescriptionData)container;
            return module.Capabilities;
        }

        protected override IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container)
        {
            return container.ParameterDescriptions;
        }

        protected override VisibilityLevels GetParameterVisability(IParameterDescription parameter)
        {
            return parameter.Visibility;
        }
    }
}
