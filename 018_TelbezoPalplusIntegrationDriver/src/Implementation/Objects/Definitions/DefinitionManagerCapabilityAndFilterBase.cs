/*
 * Template for definition managers: subclasses supply description containers, their visibility,
 * namespace, parameters with visibility, and capabilities, and InitializeDefinitions assembles
 * these into definitions. It keeps two maps, the full one from the base class and a filtered one
 * holding only definitions whose visibility includes the Driver component. The flag passed to the
 * constructor picks which map enumeration, ClientDefinitions and GetClientDefinition use, while
 * GetDefinition always reads the full map. InitializeDefinitions must run before any of them is
 * used.
 */
using System.Collections.Generic;
using  Telbezo.Palplus.PalPlusApi;
using  Telbezo.Palplus.Base;
using  Telbezo.Palplus.Base.ParameterFramework;
using  Telbezo.Palplus.Integration.Driver.Implementation.Objects;
using NLog;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions
{
    abstract class DefinitionManagerCapabilityAndFilterBase<TDefinition>: DefinitionManagerBase<TDefinition> 
        where TDefinition : DriverParameterDefinitionContainer, new()
    {
        readonly DefinitionCapabilityManager capabilityManager;
        /// <summary>
        /// The initializer's true is always replaced by the constructor argument.
        /// </summary>
        readonly bool hasVisabilityFilter = true;
        Dictionary<string, TDefinition> _filteredDefinitions;

        protected abstract IEnumerable<IParameterDescriptionContainer> ProvideDescriptionContainers();

        protected abstract VisibilityLevels GetContainerVisability(IParameterDescriptionContainer container);

        protected abstract string GetContainerNamespace(IParameterDescriptionContainer container);

        protected abstract IEnumerable<IParameterDescription> ProvideParameters(IParameterDescriptionContainer container);

        protected abstract VisibilityLevels GetParameterVisability(IParameterDescription parameter);

        protected abstract IEnumerable<string> ProvideCapabilities(IParameterDescriptionContainer container);

        internal DefinitionManagerCapabilityAndFilterBase(IMachineDataService machineDataService, DefinitionCapabilityManager capabilityManager, bool applyVisabilityFilter)
            : base(machineDataService)
        {
            this.capabilityManager = capabilityManager;
            hasVisabilityFilter = applyVisabilityFilter;    
        }

        #region  DefinitionManagerBase<TDefinition> Members

        /// <summary>
        /// Builds a definition per description container: its own parameters first, then those of its
        /// capabilities; the client (filtered) definitions are the ones visible to the driver.
        /// </summary>
        protected internal override void InitializeDefinitions()
        {
            base.InitializeDefinitions();
            // Both maps are rebuilt from scratch, so a second call drops every earlier definition.
            _filteredDefinitions = new Dictionary<string, TDefinition>();
            foreach (IParameterDescriptionContainer container in ProvideDescriptionContainers())
            {
                TDefinition definition = CreateDefinition(container);
                foreach (IParameterDescription parameter in ProvideParameters(container))
                {
                    // DoNothingIfExisting keeps the first mapping of a parameter name, so a
                    // duplicate parameter in one container does not replace the earlier one.
                    definition.MapParameterDefinition(new DriverParameterDefinition(parameter, GetParameterVisability(parameter)), MapParameterBehavior.DoNothingIfExisting);
                }
                capabilityManager.SetCapabilityParameters(definition, ProvideCapabilities(container));
                // A later container with the same name replaces an earlier one. Example: an
                // earlier visible "Move" followed by a hidden "Move" leaves the hidden one in the
                // full map, while the earlier visible one stays in the filtered map.
                definitions[definition.Name] = definition;

                if (definition.Visability.HasComponent(VisibilityComponents.Driver))
                    _filteredDefinitions[definition.Name] = definition;
                else
                    logger.Trace("Omitted client definition {0} because it is not VisibilityComponents.Driver", definition.Name);
            }
        }

        public override IEnumerator<TDefinition> GetEnumerator()
        {
            // With the filter off, this enumerates the full map, matching ClientDefinitions.
            if (!hasVisabilityFilter)
                return base.GetEnumerator();
            
            return _filteredDefinitions.Values.GetEnumerator();
        }
        #endregion

        internal IEnumerable<TDefinition> ClientDefinitions
        {
            get
            {
                if (!hasVisabilityFilter)
                    return Definitions;

                return _filteredDefinitions.Values;
            }
        }

        #region custom members

        public TDefinition GetClientDefinition(DriverObject driverObject)
        {
            return GetClientDefinition(driverObject.TypeName);
        }

        public TDefinition GetClientDefinition(string typeName)
        {
            // Example: with the filter on, a definition lacking the Driver component gives null
            // here while GetDefinition still finds it.
            if (!hasVisabilityFilter)
                return GetDefinition(typeName);

            TDefinition definition;
            definition = default(TDefinition);
            _filteredDefinitions.TryGetValue(typeName, out definition);
            return definition;
        }

        protected virtual TDefinition CreateDefinition(IParameterDescriptionContainer descriptionContainer)
        {
            // Name comes from DescriptionName and is the key both maps use, so lookups must pass
            // that same string.
            TDefinition newDefinition = new TDefinition()
                                                 {
                                                     Name = descriptionContainer.DescriptionName,
                                                     Visability = GetContainerVisability(descriptionContainer),
                                                     Namespace = GetContainerNamespace(descriptionContainer)
                                                 };
            return newDefinition;
        }

        #endregion custom members
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

    }
}
