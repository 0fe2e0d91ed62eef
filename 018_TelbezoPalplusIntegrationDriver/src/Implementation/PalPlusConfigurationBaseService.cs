/*
 * Abstract base for a driver's configuration service. It answers module, tray, vial and definition
 * queries through a ModuleDataManager and a tray system, and it builds and applies user-control
 * data packets. A packet request copies machine data into a new offline machine service, chosen by
 * configuration type, and serializes that copy into the configuration. A saved packet is written
 * back to tools, tray slots or method parameters. An optional offline snapshot of the live machine
 * data is shared by the packet builders and dropped on MachineObjectChanged events and after
 * saves. Subclasses must call InitService after construction, because the module manager is
 * created there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.ClientServer;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Scheduler;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using NLog;
using IParameterDescription = Telbezo.Palplus.Base.ParameterFramework.IParameterDescription;
using ParameterFragment = Telbezo.Palplus.Base.ParameterFramework.ParameterFragment;
using Quantity = Telbezo.Palplus.Base.Units.Quantity;
using Module = Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules.Module;
using TrayConfigurations = Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    /// <summary>
    /// Subclasses supply TrayConfiguration and both ValidateConfiguration overloads. The
    /// constructor only stores the live data service and creates the definitions manager, so
    /// InitService must run before anything that touches moduleManager or the tray system.
    /// </summary>
    internal abstract class PalPlusConfigurationBaseService : ServiceBase, IPalPlusConfigurationService, IUserControlDataPacketAccessor, IDisposable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Splits a tray slot path into a holder and a slot number. The holder group is greedy, so
        /// it runs to the last colon that still allows a match. At least one character after that
        /// colon is then skipped lazily before the digits. For "Tray1:Slot3" the holder is "Tray1"
        /// and the slot is "3"; for "A:B:Slot12" the holder is "A:B" and the slot is "12". The
        /// pattern is not anchored at the end, so text after the digits is ignored.
        /// </summary>
        private static readonly Regex holderSlotRegex = new Regex(@"^(?<holder>.+):.+?(?<slot>\d+)", RegexOptions.Compiled);

        /// <summary>
        /// Created on the first read of UserControls and kept for the life of the service.
        /// </summary>
        private UserControlDataPacketAccessor _userControlDataPacketAccessor;

        /// <summary>
        /// Set by ActivateUserControlCache from the driver feature flag. While it is false,
        /// UserControlsDataService hands out the live machineDataService and no snapshot is built.
        /// </summary>
        private bool _enabledControlsCache;

        /// <summary>
        /// Offline snapshot of the live machine data used by the user-control builders. Null means
        /// it is rebuilt on the next read of UserControlsDataService;
        /// RequestUserControlDataCacheUpdate and ActivateUserControlCache both set it to null.
        /// </summary>
        private IMachineDataService _userControlDataService;

        /// <summary>
        /// Filled lazily by GetNetworkInformation. It is cleared on communication or timeout
        /// failures there and on Dispose.
        /// </summary>
        private NetworkInformation networkInformation;

        /// <summary>
        /// Filled lazily by GetSystemInformation. InitService and Dispose set it back to null, so
        /// the next call rebuilds it.
        /// </summary>
        private SystemInformation systemInformation;

        #region Attributes/3. and 4. Level
        /// <summary>
        /// Live data service passed to the constructor. It is the source of every offline copy made
        /// in this class and the target when a tray configuration is stored.
        /// </summary>
        protected IMachineDataService machineDataService;
        /// <summary>
        /// Internal module manager.
        /// </summary>
        internal ModuleDataManager moduleManager;
        /// <summary>
        /// Created in the constructor over the live data service, but loaded only in InitService,
        /// just before the module manager that receives it is built.
        /// </summary>
        private readonly DefinitionsManager definitionsManager;

        /// <summary>
        /// Supplied by subclasses. It holds the tray system used by all vial and tray methods, and
        /// it receives the module manager in InitService.
        /// </summary>
        protected internal abstract TraySystemConfiguration TrayConfiguration { get; }

        #endregion

        #region Implementations
        /// <summary>Validates the configuration.</summary>
        /// <returns>Validation results</returns>
        public abstract IEnumerable<IValidationMessage> ValidateConfiguration();
        /// <summary>Validates the configuration.</summary>
        /// <param name="executePlausibilityChecks">if set to <c>true</c> [execute plausibility checks].</param>
        /// <returns>Validation results</returns>
        public abstract IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks);

        /// <summary>
        /// Gets the user controls.
        /// </summary>
        /// <value>The user controls.</value>
        public UserControlDataPacketAccessor UserControls
        {
            get
            {
                return _userControlDataPacketAccessor ?? (_userControlDataPacketAccessor = new UserControlDataPacketAccessor(this));
            }
        }

        /// <summary>
        /// Turns the snapshot cache on only when the driver reports the machine-data-changed
        /// feature. Removing the handler before adding it keeps repeated calls from subscribing
        /// twice. Clearing the snapshot makes the next read rebuild it from the live service.
        /// </summary>
        internal void ActivateUserControlCache()
        {
            // enabled caching only if method is available
            var enabled = Driver.Features.MachineDataCangedFunctionAvailable;

            _enabledControlsCache = enabled;
            machineDataService.MachineObjectChanged -= machineDataService_MachineObjectChanged; // remove if there
            _userControlDataService = null; // reset

            if (enabled)
                machineDataService.MachineObjectChanged += machineDataService_MachineObjectChanged;
        }

        /// <summary>
        /// Any change reported by the live service, of whatever type, discards the snapshot. The
        /// change details only reach the trace log.
        /// </summary>
        void machineDataService_MachineObjectChanged(object sender, MachineObjectEventArgs e)
        {
            if(logger.IsTraceEnabled)
                logger.Trace("MachineObjectChanged {0} {1}", e.ChangedType, e.ModifiedMachineObject.DescriptionName);

            RequestUserControlDataCacheUpdate();
        }

        /// <summary>
        /// Discards the snapshot; with caching on, the next UserControlsDataService read copies the
        /// live data again. Called after each save and when a tool template lookup on the snapshot
        /// fails.
        /// </summary>
        internal void RequestUserControlDataCacheUpdate()
        {
            _userControlDataService = null;
        }

        /// <summary>
        /// Also stays true while caching is off, since the field is then never assigned.
        /// GetTrayConfigureData reads it before touching UserControlsDataService, because that read
        /// would rebuild the snapshot and turn the flag false.
        /// </summary>
        internal bool UserControlsDataNeedsUpdate
        {
            get { return _userControlDataService == null; }
        }

        /// <summary>
        /// Returns either the live service or the cached copy. A rebuild creates a new offline
        /// factory, synchronizes value fragments and reads the whole live configuration into it. It
        /// then takes that factory's data service, so reads stay off the live service until the
        /// snapshot is dropped.
        /// </summary>
        private IMachineDataService UserControlsDataService
        {
            get
            {
                if (!_enabledControlsCache)
                    return machineDataService; // no cache, do dynamically

                if (_userControlDataService == null)
                {
                    // we have changes
                    var serviceFactory = PalPlusMachineServiceFactory.CreateOffline();
                    var offlineService = serviceFactory.GetService<IMachineOfflineService>();
                    offlineService.SynchronizedParameterFragment = ParameterFragment.Value;
                    offlineService.ReadConfiguration(machineDataService);
                    _userControlDataService = serviceFactory.GetService<IMachineDataService>();
                }

                return _userControlDataService;
            }
        }


        /// <summary>
        /// Creates the configuration, applies the key/value pairs to it and hands it to
        /// GetUserControlDataFor. T needs a parameterless constructor.
        /// </summary>
        [Obsolete("Use distinct Getter methods, e.g. UserControls.GetMethodEditorConfigurationPacket")]
        public UserControlDataPacket GetUserControlDataFor<T>(params KeyValuePair<string, object>[] parameters) where T : ControlConfiguration, new()
        {
            var controlConfiguration = new T();

            // .Net failure: 
            // If the specified order is not set (e.g. configuration.LeftHead = value), than causes an exception:
            // 'Property '...' may only be set before the [ctor] call which constructs the object.'
            controlConfiguration.ApplyParameters(parameters);

            return GetUserControlDataFor(controlConfiguration);
        }

        /// <summary>
        /// Each request gets its own new offline service, separate from the snapshot, which the
        /// type-specific builder fills. The packet leaves in Request state; SaveUserControlData
        /// accepts it only once its state is Result.
        /// </summary>
        public UserControlDataPacket GetUserControlDataFor(ControlConfiguration configuration)
        {
            configuration.ValidateParameters();

            var serviceFactory = PalPlusMachineServiceFactory.CreateOffline();
            var offlineService = serviceFactory.GetService<IMachineOfflineService>();
            offlineService.SynchronizedParameterFragment = ParameterFragment.Value;

            GetSpecificUserControlDataFor(offlineService, configuration);

            var userControlData = new UserControlDataPacket(configuration)
                                      {
                                          ExchangeStateInternal = DataExchange.ExchangeMode.Request
                                      };
            return userControlData;
        }

        /// <summary>
        /// Type tests run in the order client, method editor, tray, tool update, syringe exchange,
        /// and the first match returns. An unsupported type raises InvalidOperationException, which
        /// is not caught here and reaches the caller unchanged. A PalException is logged and turned
        /// into an internal driver error; communication and timeout failures become driver
        /// communication errors.
        /// </summary>
        private void GetSpecificUserControlDataFor(IMachineOfflineService offlineService, ControlConfiguration configuration)
        {
            try
            {

                var clientConfig = configuration as ClientConfiguration;
                if (clientConfig != null)
                {
                    GetClientData(offlineService, clientConfig);
                    return;
                }

                var methodEditConfiguration = configuration as MethodEditorConfiguration;
                if (methodEditConfiguration != null)
                {
                    GetMethodEditData(offlineService, methodEditConfiguration);
                    return;
                }

                var trayConfiguration = configuration as TrayConfigurations.TrayConfiguration;
                if (trayConfiguration != null)
                {
                    GetTrayConfigureData(offlineService, trayConfiguration);
                    return;
                }

                var toolUpdateConfiguration = configuration as ToolUpdateConfiguration;
                if (toolUpdateConfiguration != null)
                {
                    GetToolExchangeData(offlineService, toolUpdateConfiguration);
                    return;
                }

                var syringeExchangeConfiguration = configuration as SyringeExchangeConfiguration;
                if (syringeExchangeConfiguration != null)
                {
                    // Takes the host address from the driver only when the caller left it null.
                    if (syringeExchangeConfiguration.HostAddress == null)
                        syringeExchangeConfiguration.HostAddress = Driver.HostAddress;
                    GetSyringeExchangeData(offlineService, syringeExchangeConfiguration);
                    return;
                }

                throw new InvalidOperationException("Configuration [" + configuration.GetType().Name + "] is not supported");
            }
            catch (PalException ex)
            {
                logger.Error("Error while handling UserControlData.", ex);
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch(TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Requires calibrated drives. The syringe exchange tool is copied into the nested tool
        /// configuration, so the shared builder fills that object's MachineData. Tools whose
        /// description has the "IToolDilutor" capability get needle type templates; other tools get
        /// syringe type templates.
        /// </summary>
        private void GetSyringeExchangeData(IMachineOfflineService offlineService, SyringeExchangeConfiguration syringeExchangeConfiguration)
        {
            if (!moduleManager.AreDriversCalibrated())
            {
                throw new DriverOperationFailedException("The Drives are not calibrated");
            }
            var syringeExchangeToolUri = syringeExchangeConfiguration.Tool;
            var toolUpdateConfiguration = syringeExchangeConfiguration.ToolConfiguration;
            toolUpdateConfiguration.Tool = syringeExchangeToolUri;

            var offline = this.Driver.IsOfflineSimulation;
            syringeExchangeConfiguration.IsOfflineSimulation = offline;
            // The capability is read from the description named in the tool address, through the
            // snapshot when caching is on.
            var dilutorCapability = UserControlsDataService.GetMachineObjectDescription(MachineObjectReference.FromAddress(syringeExchangeToolUri).DescriptionName).HasCapability("IToolDilutor");

            if (dilutorCapability)
            {
                GetDilutorUpdateData(offlineService, toolUpdateConfiguration);
            }
            else
            {
                GetToolUpdateData(offlineService, toolUpdateConfiguration);
            }
        }

        /// <summary>
        /// Requires calibrated drives and picks the template kind in three steps. The dilutor
        /// capability gives "NeedleType", the description name "ToolGenericDescription" gives
        /// "GenericToolType", and anything else gives "SyringeType". The dilutor test comes first,
        /// so it decides even for a generic description.
        /// </summary>
        private void GetToolExchangeData(IMachineOfflineService offlineService, ToolUpdateConfiguration toolUpdateConfiguration)
        {
            if (!moduleManager.AreDriversCalibrated())
            {
                throw new DriverOperationFailedException("The Drives are not calibrated");
            }
            var toolUri = toolUpdateConfiguration.Tool;
            var dilutorCapability = UserControlsDataService.GetMachineObjectDescription(MachineObjectReference.FromAddress(toolUri).DescriptionName).HasCapability("IToolDilutor");
            if (dilutorCapability)
            {
                GetDilutorUpdateData(offlineService, toolUpdateConfiguration);
                return;
            }
            var genericTool = MachineObjectReference.FromAddress(toolUri).DescriptionName.Equals("ToolGenericDescription");
            if (genericTool)
            {
                GetGenericToolUpdateData(offlineService, toolUpdateConfiguration);
            }
            else
            {
                GetToolUpdateData(offlineService, toolUpdateConfiguration);
            }
        }

        private void GetGenericToolUpdateData(IMachineOfflineService offlineService, ToolUpdateConfiguration toolUpdateConfiguration)
        {
            GetToolUpdateDataBase(offlineService, toolUpdateConfiguration, "GenericToolType");
        }

        private void GetDilutorUpdateData(IMachineOfflineService offlineService, ToolUpdateConfiguration toolUpdateConfiguration)
        {
            GetToolUpdateDataBase(offlineService, toolUpdateConfiguration, "NeedleType");
        }

        private void GetToolUpdateData(IMachineOfflineService offlineService, ToolUpdateConfiguration toolUpdateConfiguration)
        {
            GetToolUpdateDataBase(offlineService, toolUpdateConfiguration, "SyringeType");
        }

        /// <summary>
        /// Puts the matching type templates for the tool and the active machine objects into the
        /// offline service, then stores the serialized result in MachineData. A null Tool throws
        /// ArgumentNullException naming "tool".
        /// </summary>
        private void GetToolUpdateDataBase(IMachineOfflineService offlineService, ToolUpdateConfiguration toolUpdateConfiguration, string typeName)
        {
            if (toolUpdateConfiguration.Tool == null) throw new ArgumentNullException("tool");

            var toolReference = MachineObjectReference.FromAddress(toolUpdateConfiguration.Tool);

            logger.Debug("GetToolUpdateDataBase tool:{0}, type:{1}", toolReference, typeName);

            IEnumerable<IMachineObjectData> templates = new IMachineObjectData[0];
            IEnumerable<IMachineObjectData> activeMO = null;

            // With the changed-data feature, templates come from a Robot over the snapshot when
            // the snapshot holds the tool. If it does not, or the lookup throws, the snapshot is
            // dropped and templates come from the module manager's live robot. The
            // UserControlsDataService read further down then builds a new snapshot from the live
            // data.
            if (Driver.Features.MachineDataCangedFunctionAvailable)
            {
                logger.Trace("GetToolUpdateDataBase: MachineDataCangedFunctionAvailable mode");
                var hasMachineObject = UserControlsDataService.HasMachineObject(toolReference);
                logger.Trace("GetToolUpdateDataBase: HasMachineObject {0}", hasMachineObject);
                var readMachineObjs = false;
                if (hasMachineObject)
                {
                    try
                    {
                        var robot = new Robot(UserControlsDataService);
                        templates = robot.GetMatchingTypes(toolReference, typeName);
                        readMachineObjs = true;
                    }
                    catch (Exception)
                    {
                        logger.Error("GetToolUpdateDataBase: Error getting robot.GetMatchingTypes");
                        RequestUserControlDataCacheUpdate();
                    }                     
                }
                else
                {                    
                    RequestUserControlDataCacheUpdate();
                }
                if (!readMachineObjs)
                {
                    templates = moduleManager.robot.GetMatchingTypes(toolReference, typeName);
                    logger.Trace("templates from active config " + templates.Count());
                }
                activeMO = moduleManager.GetActiveMachineDataObjects();
                // Passes no request list here, unlike the older path below, which passes the
                // configuration's RequestMachineDataObjects.
                offlineService.ReadConfiguration(UserControlsDataService, null, templates.Concat(activeMO));
                toolUpdateConfiguration.MachineData = OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
            }
            else
            {
                // Without the feature, templates come straight from the module manager's live
                // robot.
                logger.Trace("GetToolUpdateDataBase: Pre 2.2 mode");
                templates = moduleManager.robot.GetMatchingTypes(toolReference, typeName);
                activeMO = moduleManager.GetActiveMachineDataObjects();
                offlineService.ReadConfiguration(UserControlsDataService, toolUpdateConfiguration.RequestMachineDataObjects, templates.Concat(activeMO));
                toolUpdateConfiguration.MachineData = OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
            }
        }

        /// <summary>
        /// With the feature, the tray system is reloaded from the data service only while the
        /// snapshot is missing, and then the whole data service is copied. Without the feature, the
        /// tray system is reloaded with true, and the read gets the requested objects plus every
        /// tray type and vial type object.
        /// </summary>
        private void GetTrayConfigureData(IMachineOfflineService offlineService, TrayConfigurations.TrayConfiguration trayConfiguration)
        {
            if (Driver.Features.MachineDataCangedFunctionAvailable)
            {
                if (UserControlsDataNeedsUpdate)
                    TrayConfiguration.ReloadTraySystem(UserControlsDataService);
                offlineService.ReadConfiguration(UserControlsDataService);
                trayConfiguration.MachineData = OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
            }
            else
            {
                TrayConfiguration.ReloadTraySystem(true);

                var trayTypes = TrayConfiguration.TraySystem.TrayTypeObjects;
                var vialTypes = TrayConfiguration.TraySystem.VialTypeObjects;

                offlineService.ReadConfiguration(UserControlsDataService, trayConfiguration.RequestMachineDataObjects, trayTypes.Concat(vialTypes));
                trayConfiguration.MachineData = OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
            }

        }

        /// <summary>
        /// Copies the full data service, passes the module manager's active objects to
        /// UpdateConfiguration before serializing, and adds the driver host address.
        /// </summary>
        private void GetClientData(IMachineOfflineService offlineService, ClientConfiguration clientConfiguration)
        {
            logger.Trace("GetClientData");
            offlineService.ReadConfiguration(UserControlsDataService);
            // read active Objects
            var activeMO = moduleManager.GetActiveMachineDataObjects();
            offlineService.UpdateConfiguration(activeMO);
            clientConfiguration.MachineData = OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
            clientConfiguration.HostAddress = Driver.HostAddress;
        }

        /// <summary>
        /// Works only with a ScheduledDriver and a method name that its store knows; otherwise it
        /// throws ArgumentException or DriverException. The cast in the projection requires each
        /// method parameter to be a ParameterDefinition.
        /// </summary>
        private void GetMethodEditData(IMachineOfflineService offlineService, MethodEditorConfiguration methodEditConfiguration)
        {
            if (methodEditConfiguration.MethodName == null)
            {
                throw new ArgumentException("MethodName missing");
            }

            var methodName = methodEditConfiguration.MethodName;
            var driver = this.Driver as ScheduledDriver;
            if (driver == null)
            {
                throw new DriverException("MethodEditor only works with Scheduler Driver");
            }

            if (!driver.MethodStore.HasCycle(methodName))
            {
                throw new DriverException("The specified method name is unknown.");
            }

            var cycle = driver.MethodStore.GetMethodConfiguration(methodName);

            methodEditConfiguration.MethodParameters = cycle.Definition.MethodParameters.Select(d => (IParameterDescription)((ParameterDefinition)d).ParameterDescription).ToList();
            methodEditConfiguration.MethodValues = cycle.Parameters.ToPalPlusDictionaryValues();
            methodEditConfiguration.Groups = cycle.Definition.MethodGroups.ToList();

            // Builds one translation per parameter, using the method definition as translation
            // context. ResolveText with a null key gives the display name, and with "Description"
            // it gives the description.
            var translations = new List<ParameterTranslation>();
            foreach (var parameter in methodEditConfiguration.MethodParameters)
            {
                var parameterScriptName = parameter.Name;
                var parameterDisplayName = ((ITranslationContext)cycle.Definition).ResolveText(parameterScriptName, null);
                var parameterDescription = ((ITranslationContext)cycle.Definition).ResolveText(parameterScriptName, "Description");
                translations.Add(new ParameterTranslation
                                     {
                                         ParameterScriptName = parameterScriptName,
                                         ParameterDisplayName = parameterDisplayName,
                                         ParameterDescription = parameterDescription
                                     });
            }
            methodEditConfiguration.ParameterTranslations = translations;
            methodEditConfiguration.MethodDescription = cycle.Definition.Description;
            // Machine data is attached last, built the same way as for client configurations.
            offlineService.ReadConfiguration(UserControlsDataService);
            //read active Objects
            var activeMO = moduleManager.GetActiveMachineDataObjects();
            offlineService.UpdateConfiguration(activeMO);
            methodEditConfiguration.MachineData = OfflineControlConfiguration.SaveMachineDataToArray(offlineService);
        }

        /// <summary>
        /// Accepts only packets whose state is Result. Method editor, tray and tool update
        /// configurations are dispatched in that order; any other configuration returns without
        /// doing anything. Here a PalException becomes an ApplicationException rather than a driver
        /// error.
        /// </summary>
        public void SaveUserControlData(UserControlDataPacket dataPacket)
        {
            if (dataPacket == null) throw new ArgumentNullException("dataPacket");

            if (dataPacket.ExchangeState != DataExchange.ExchangeMode.Result)
                throw new InvalidDataException("DataPacket is not in Result state!");

            try
            {
                var config = dataPacket.Configuration;
                var methodEditConfiguration = config as MethodEditorConfiguration;
                if (methodEditConfiguration != null)
                {
                    SaveMethodEditData(methodEditConfiguration);
                    return;
                }

                var trayConfiguration = config as TrayConfigurations.TrayConfiguration;
                if (trayConfiguration != null)
                {
                    SaveTrayConfigureData(trayConfiguration, dataPacket);
                    return;
                }
                var toolUpdateConfiguration = config as ToolUpdateConfiguration;
                if (toolUpdateConfiguration != null)
                {
                    //ModuleManager not updated. Get it before setting new head.
                    SaveToolUpdateData(toolUpdateConfiguration);
                    return;
                }
            }
            catch (PalException ex)
            {
                throw new ApplicationException("Internal error while updating module configuration.", ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// RefreshTools runs first, so GetModule resolves the tool against current tool data; a
        /// tool it cannot find throws DriverException. A null syringe or needle address skips that
        /// assignment, while the needle guide type is always assigned. After Save the snapshot is
        /// dropped, so later packets see the change.
        /// </summary>
        private void SaveToolUpdateData(ToolUpdateConfiguration toolConfiguration)
        {
            var tool = toolConfiguration.Tool;
            var syringeUri = toolConfiguration.NewSyringe;
            var needleUri = toolConfiguration.NewNeedle;
            var needleGuideType = toolConfiguration.SelectedNeedleGuidType;
            moduleManager.robot.RefreshTools();
            var toolModule = GetModule(tool);
            if (toolModule == null)
            {
                throw new DriverException("Tool not found to update:" + tool);
            }
            var toolUpdateable = CreateModuleForUpdate<IToolUpdateable>(GetModule(tool));
            if (syringeUri != null)
                toolUpdateable.SyringeType = GetModule(syringeUri);
            if (needleUri != null)
                toolUpdateable.NeedleType = GetModule(needleUri);
            toolUpdateable.NeedleGuideType = needleGuideType;
            toolUpdateable.Save();
            RequestUserControlDataCacheUpdate();
        }

        /// <summary>
        /// Loads the bytes returned by the client into a new offline service, builds a tray system
        /// over that copy and stores it into the live service. The local machineDataService hides
        /// the field, so this.machineDataService is what selects the live target. The tray system
        /// is then reloaded with true and the snapshot is dropped.
        /// </summary>
        private void SaveTrayConfigureData(TrayConfigurations.TrayConfiguration trayConfiguration, UserControlDataPacket dataPacket)
        {
            var serviceFactory = PalPlusMachineServiceFactory.CreateOffline();
            var offlineService = serviceFactory.GetService<IMachineOfflineService>();
            offlineService.SynchronizedParameterFragment = ParameterFragment.Value;
            var stream = new MemoryStream(trayConfiguration.MachineData);
            OfflineControlConfiguration.LoadMachineDataFromStream(offlineService, stream);

            var machineDataService = serviceFactory.GetService<IMachineDataService>();
            var newTraySystem = Telbezo.Palplus.PalPlusObjects.Spezialized.TraySystem.Create(machineDataService);
            newTraySystem.Store(this.machineDataService);
            //reload the setting
            TrayConfiguration.ReloadTraySystem(true);
            RequestUserControlDataCacheUpdate();
        }

        /// <summary>
        /// Runs the same checks as GetMethodEditData. The returned values are converted back into a
        /// ParameterCollection and applied to the stored method configuration with
        /// UpdateParameters.
        /// </summary>
        private void SaveMethodEditData(MethodEditorConfiguration methodEditConfiguration)
        {
            if (methodEditConfiguration.MethodName == null)
            {
                throw new ArgumentException("MethodName missing");
            }

            var methodName = methodEditConfiguration.MethodName;
            var driver = this.Driver as ScheduledDriver;
            if (driver == null)
            {
                throw new DriverException("Method Editor only works with SchedulerDriver");
            }

            if (!driver.MethodStore.HasCycle(methodName))
            {
                throw new DriverException("The specified method name is not known.");
            }

            var cycle = driver.MethodStore.GetMethodConfiguration(methodName);
            var methodValues = ParameterCollection.FromPalPlusDictionaryValues(methodEditConfiguration.MethodValues);
            cycle.UpdateParameters(methodValues);
        }
        #endregion

        #region Interface IMachinePalPlusConfigurator

        /// <summary>
        /// When set to true, the driver prefetches parameters of devices when calling query methods using the platform.
        /// This increases performance on situation when all parameters are needed (e.g. for Initialize methods), but has impact
        /// when only a few parameters are needed.
        /// </summary>
        public bool PrefetchParametersDefault { get; set; }

        internal DefinitionsManager DefinitionsManager
        {
            get { return definitionsManager; }
        }

        /// <summary>Occurs when [status message changed].</summary>
        public event EventHandler<StatusMessageEventArgs> StatusMessageUpdated
        {
            // Handlers are attached directly to the driver's StatusMessageChanged event, so
            // removal needs the same delegate and the sender is whatever the driver passes.
            add
            {
                Driver.StatusMessageChanged += value;
            }
            remove
            {
                Driver.StatusMessageChanged -= value;
            }
        }

        /// <summary>
        /// Triggered when the tray configuration used by the driver is changed.
        /// </summary>
        public event EventHandler<TraySystemChangeEventArgs> TraySystemUpdate
        {
            // Forwards subscriptions to the tray configuration, so TrayConfiguration must be
            // available whenever a handler is added or removed.
            add
            {
                TrayConfiguration.TraySystemUpdate += value;
            }
            remove
            {
                TrayConfiguration.TraySystemUpdate -= value;
            }
        }

        /// <summary>
        /// Backing delegate for ModuleDataUpdated. Synchronized on these instance accessors locks
        /// on this object for each add or remove.
        /// </summary>
        private EventHandler<ModuleDataUpdateEventArgs> ModuleDataUpdatedEvent;
        /// <summary>Occurs when [module data updated].</summary>
        public event EventHandler<ModuleDataUpdateEventArgs> ModuleDataUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ModuleDataUpdatedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ModuleDataUpdatedEvent -= value; }
        }
        /// <summary>
        /// Lets subclasses skip building event arguments when nobody listens.
        /// </summary>
        protected bool CanFireModuleDataUpdated { get { return ModuleDataUpdatedEvent != null; } }
        /// <summary>
        /// Calls subscribers on the caller's thread, with this service as sender, and does nothing
        /// when there are no subscribers.
        /// </summary>
        protected void FireModuleDataUpdated(ModuleDataUpdateEventArgs eventArgs)
        {
            if(CanFireModuleDataUpdated)
                ModuleDataUpdatedEvent(this, eventArgs);
        }


        /// <summary>
        /// Backing delegate for ToolOnHeadChanged, raised from UpdateToolController.
        /// </summary>
        private EventHandler<HeadToolChangeEventArgs> ToolHeadChangedEvent;
        /// <summary>Occurs when [tool change performed].</summary>
        public event EventHandler<HeadToolChangeEventArgs> ToolOnHeadChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ToolHeadChangedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ToolHeadChangedEvent -= value; }
        }
        protected bool CanFireToolOnHeadChanged { get { return ToolHeadChangedEvent != null; } }
        protected void FireToolOnHeadChanged(HeadToolChangeEventArgs eventArgs)
        {
            if(CanFireToolOnHeadChanged)
                ToolHeadChangedEvent(this, eventArgs);
        }

        /// <summary>
        /// Backing delegate for ToolOnParkStationChanged.
        /// </summary>
        private EventHandler<ParkStationToolChangeEventArgs> ParkStationToolChanged;
        /// <summary>Occurs when a tool on a  <see cref="IModule"/> with the capability "IParkSlot" has changed.</summary>
        public event EventHandler<ParkStationToolChangeEventArgs> ToolOnParkStationChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ParkStationToolChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ParkStationToolChanged -= value; }
        }
        protected bool CanFireToolOnParkStationChanged { get { return ParkStationToolChanged != null; } }
        /// <summary>
        /// Writes a debug line on every call, whether or not anyone is subscribed.
        /// </summary>
        protected void FireToolOnParkStationChanged(ParkStationToolChangeEventArgs eventArgs)
        {
            logger.Debug("FireToolOnParkStationChanged");
            if (ParkStationToolChanged != null)
            {
                ParkStationToolChanged(this, eventArgs);
            }
        }


        /// <summary>
        /// Backing delegate for SwitchValveStatusChanged, raised by subclasses through
        /// OnSwitchValveStatusChanged.
        /// </summary>
        private EventHandler<SwitchValveStatusChangedEventArgs> switchValveStatusChanged;
        public event EventHandler<SwitchValveStatusChangedEventArgs> SwitchValveStatusChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { switchValveStatusChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { switchValveStatusChanged -= value; }
        }

        protected void OnSwitchValveStatusChanged(SwitchValveStatusChangedEventArgs eventArgs)
        {
            if (switchValveStatusChanged != null)
            {
                switchValveStatusChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Backing delegate for SelectorValvePortChanged, raised through
        /// OnSelectorValvePortChanged.
        /// </summary>
        private EventHandler<SelectorValvePortChangedEventArgs> selectorValvePortChanged;
        public event EventHandler<SelectorValvePortChangedEventArgs> SelectorValvePortChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { selectorValvePortChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { selectorValvePortChanged -= value; }
        }

        protected void OnSelectorValvePortChanged(SelectorValvePortChangedEventArgs eventArgs)
        {
            if (selectorValvePortChanged != null)
            {
                selectorValvePortChanged(this, eventArgs);
            }
        }
        #endregion

        #region Constructor and Initialization
        /// <summary>
        /// A null data service throws ArgumentNullException. Parameter prefetching starts off, and
        /// the definitions manager is created but not loaded until InitService.
        /// </summary>
        internal PalPlusConfigurationBaseService(PalPlusDriver driver, IMachineRemoteService machineRemoteService, IMachineDataService machineDataService)
            : base(driver, machineRemoteService)
        {
            if (machineDataService == null) throw new ArgumentNullException("machineDataService");
            PrefetchParametersDefault = false;
            this.machineDataService = machineDataService;
            definitionsManager = new DefinitionsManager(machineDataService);
        }

        /// <summary>
        /// Definitions load before the module manager that uses them. The tray configuration
        /// receives the module manager before the tray system is reloaded and before
        /// UpdateTrayConfigurationCache runs. Arms and controllers, tools, head tools and park
        /// stations load ahead of the tray reload; temperature and valve modules follow it.
        /// Clearing systemInformation lets the next GetSystemInformation pick up the new manager's
        /// values.
        /// </summary>
        protected void InitService()
        {
            definitionsManager.LoadDefinitions();
            moduleManager = new ModuleDataManager(Driver, definitionsManager, machineRemoteService, machineDataService, TrayConfiguration);
            TrayConfiguration.ModuleManager = moduleManager;
            moduleManager.LoadRobotArmsAndControllers();
            moduleManager.LoadAllToolsIntoCache();
            moduleManager.LoadToolsFromHeads();
            moduleManager.LoadParkStations();
            TrayConfiguration.ReloadTraySystem(true);
            moduleManager.UpdateTrayConfigurationCache();
            moduleManager.LoadAllTemperatureControledModules();
            moduleManager.LoadAllValvesModules();
            systemInformation = null;
        }

        /// <summary>
        /// Disposes and clears the module manager, detaches the change handler added by
        /// ActivateUserControlCache, and clears both information caches. The live data service
        /// itself is not disposed here.
        /// </summary>
        public virtual void Dispose()
        {
            if (moduleManager != null)
            {
                moduleManager.Dispose();
                moduleManager = null;
            }
            machineDataService.MachineObjectChanged -= machineDataService_MachineObjectChanged;

            systemInformation = null;
            networkInformation = null;
        }
        #endregion

        /// <summary>Gets the network information.</summary>
        /// <returns></returns>
        public INetworkInformation GetNetworkInformation()
        {
            // The first successful call builds and caches the result, and the connection is
            // checked only then. If there is no maintenance service, or it returns no settings, an
            // empty object is cached and returned on every later call. A communication or timeout
            // failure clears the cache, so the next call tries again.
            try
            {
                if (networkInformation == null)
                {
                    CheckConnected();
                    networkInformation = new NetworkInformation();
                    var machineMaintenanceService = Driver.PalPlusServices.GetService<IMachineMaintenanceService>();
                    if (machineMaintenanceService == null)
                    {
                        //return empty information
                        return networkInformation;
                    }
                    var systemSettings = machineMaintenanceService.GetSystemSettings();
                    if (systemSettings != null)
                    {
                        networkInformation.UseDHCP = systemSettings.Network.UseDHCP;
                        networkInformation.IPAddress = systemSettings.Network.IPAddress.ToString();
                        networkInformation.SubnetMask = systemSettings.Network.SubnetMask.ToString();
                        networkInformation.DefaultGateway = systemSettings.Network.DefaultGateway.ToString();
                        networkInformation.MacAddress = systemSettings.Network.MacAddress;
                        networkInformation.NameServer1 = systemSettings.Network.NameServer1.ToString();
                        networkInformation.NameServer2 = systemSettings.Network.NameServer2.ToString();
                        networkInformation.UseDynamicNameservers = systemSettings.Network.UseDynamicNameservers;
                    }

                }
                return networkInformation;
            }
            catch (CommunicationException ex)
            {
                networkInformation = null;
                throw RaiseDriverCommunicationError(ex);
            }
            catch(TimeoutException ex)
            {
                networkInformation = null;
                throw RaiseDriverCommunicationError(ex);
            }
        }

        #region Query/Get/Set/Refresh Module
        /// <summary>Gets or sets the system information.</summary>
        /// <returns></returns>
        public ISystemInformation GetSystemInformation()
        {
            // The first call builds and caches the result; later calls only reset the time offset
            // of the cached object. Versions and name come from the device, and the driver version
            // comes from this assembly. The edition comes from the first non-empty
            // AssemblyConfiguration attribute on the remote service assembly.
            try
            {
                if (systemInformation == null)
                {
                    CheckConnected();
                    PalPlusApi.ISystemInformation deviceSystemInformation = machineDataService.GetSystemInformation();
                    systemInformation = new SystemInformation();
                    if (deviceSystemInformation != null)
                    {
                        systemInformation.AutosamplerSoftwareVersion = deviceSystemInformation.SoftwareVersion;
                        systemInformation.AutosamplerProductVersion = deviceSystemInformation.ProductVersion;
                        systemInformation.AutosamplerProtocolVersion = deviceSystemInformation.ProtocolVersion;
                        systemInformation.SystemName = deviceSystemInformation.Name;
                    }
                    Assembly driver = GetType().Assembly;
                    systemInformation.DriverVersion = driver.GetName().Version;
                    var driverInformationalVersionAttribute = driver.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false).Cast<AssemblyInformationalVersionAttribute>().FirstOrDefault();
                    if (driverInformationalVersionAttribute != null)
                    {
                        systemInformation.DriverProductVersion = driverInformationalVersionAttribute.InformationalVersion;
                    }

                    var deviceAssemblyConfigurationAttributes = typeof(RemotePalPlusMachineService).Assembly.GetCustomAttributes(typeof(AssemblyConfigurationAttribute), false).Select(x => (AssemblyConfigurationAttribute)x);
                    var deviceConfiguration = deviceAssemblyConfigurationAttributes.FirstOrDefault(c => !String.IsNullOrEmpty(c.Configuration));
                    if (deviceConfiguration != null)
                        systemInformation.Edition = deviceConfiguration.Configuration;

                    // Connect validates the features before the module manager is built (InitService
                    // then reads the information afresh).
                    if (moduleManager != null)
                    {
                        systemInformation.ToolHandlingBehaviorLeft = moduleManager.ToolHandlingLeft;
                        systemInformation.ToolHandlingBehaviorRight = moduleManager.ToolHandlingRight;
                    }

                    // These placeholders remain when there is no maintenance service or it returns
                    // no settings.
                    systemInformation.Region = "N/A";
                    systemInformation.Language = "N/A";
                    systemInformation.TimeZone = "N/A";
                    var machineMaintenanceService = Driver.PalPlusServices.GetService<IMachineMaintenanceService>();

                    if (machineMaintenanceService != null)
                    {
                        systemInformation.MachineMaintenanceService = machineMaintenanceService;
                        try
                        {
                            var systemSettings = machineMaintenanceService.GetSystemSettings();
                            if (systemSettings != null)
                            {
                                // GetCultureInfo throws for an unknown or null culture name. The
                                // catch below then sets region, language and time zone all back to
                                // "N/A", even if only one name was bad.
                                Func<string, string> cultureName = cultureShort =>
                                {
                                    var culture = System.Globalization.CultureInfo.GetCultureInfo(cultureShort);
                                    return culture != null ? culture.DisplayName : cultureShort;
                                };
                                systemInformation.Region = cultureName(systemSettings.Culture);
                                systemInformation.Language = cultureName(systemSettings.UICulture);
                                systemInformation.TimeZone = systemSettings.TimeZone;
                            }
                        }
                        catch (Exception)
                        {
                            systemInformation.Region = "N/A";
                            systemInformation.Language = "N/A";
                            systemInformation.TimeZone = "N/A";
                        }
                    }
                }
                else
                {
                    systemInformation.ResetPalTimeOffset();
                }
                return systemInformation;
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }
        #endregion

        #region Vial
        /// <summary>
        /// Thin wrapper that drops the string returned by ValidateVial and returns only the parsed
        /// position.
        /// </summary>
        public ISamplePosition GetVial(string vialPosition)
        {
            ISamplePosition samplePosition;
            ValidateVial(vialPosition, out samplePosition);
            return samplePosition;
        }

        /// <summary>
        /// The rack address must be non-null and the index zero or more. The tray system is
        /// reloaded with false first, as in the other vial queries, while InitService and the save
        /// paths pass true.
        /// </summary>
        internal ISamplePosition GetVial(Uri rackAddress, int index)
        {
            if (rackAddress == null) throw new ArgumentNullException("rackAddress");
            if (index < 0) throw new ArgumentException("index must be zero or geater");
            CheckConnected();
            TrayConfiguration.ReloadTraySystem(false);
            try
            {
                var traySystem = TrayConfiguration.TraySystem;
                return traySystem.GetVialLocation(rackAddress, index);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Checks the connection, reloads the tray system with false and lets
        /// SamplePosition.CheckVialPosition parse the string against it. The position comes back
        /// through the out parameter, and the string result is returned unchanged.
        /// </summary>
        public string ValidateVial(string positionString, out ISamplePosition vialPosition)
        {
            if (positionString == null) throw new ArgumentNullException("positionString");
            CheckConnected();
            TrayConfiguration.ReloadTraySystem(false);
            try
            {
                return SamplePosition.CheckVialPosition(TrayConfiguration.TraySystem, positionString, out vialPosition);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// The range runs from bin 1 of the first tray slot in the first holder with trays to the
        /// last bin (BinCount) of the last tray slot in the last holder. With no holders, or no
        /// tray slot at either end, the result is an empty array. Otherwise GetVialRangeInternal
        /// walks every position between the two.
        /// </summary>
        public IEnumerable<ISamplePosition> GetVialRange()
        {
            try
            {
                TrayConfiguration.ReloadTraySystem(false);
                var traySystem = TrayConfiguration.TraySystem;
                var holders = traySystem.GetContainersWithTrays();

                var firstholder = holders.FirstOrDefault();
                var lastholder = holders.LastOrDefault();
                if (firstholder == null)
                {
                    return new ISamplePosition[0];
                }
                var firstSlot = firstholder.GetSlotsWithTray().FirstOrDefault();
                var lastSlot = lastholder.GetSlotsWithTray().LastOrDefault();

                if (firstSlot == null || lastSlot == null)
                {
                    return new ISamplePosition[0];
                }
                var items = GetVialRangeInternal(SamplePosition.From(firstSlot.TrayContainer.ContainerReference, firstSlot.TrayReference, firstSlot.Index, 1),
                                                 SamplePosition.From(lastSlot.TrayContainer.ContainerReference, lastSlot.TrayReference, lastSlot.Index, lastSlot.BinCount)
                    );
                return items;
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }

        }

        public IEnumerable<ISamplePosition> GetVialRange(ISamplePosition firstVial, ISamplePosition lastVial)
        {
            if (firstVial == null) throw new ArgumentNullException("firstVial");
            if (lastVial == null) throw new ArgumentNullException("lastVial");
            try
            {
                TrayConfiguration.ReloadTraySystem(false);
                return GetVialRangeInternal(firstVial, lastVial);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Returns bins 1 to BinCount of the first slot whose tray address equals the module's
        /// address and whose BinCount is positive, or an empty array when none matches. It uses the
        /// tray system as currently loaded, with no reload first.
        /// </summary>
        public IEnumerable<ISamplePosition> GetVialRange(IModule tray)
        {
            if (tray == null) throw new ArgumentNullException("tray");
            try
            {
                var traySystem = TrayConfiguration.TraySystem;
                foreach (var container in traySystem.Containers)
                {
                    foreach (var slot in container.Slots)
                    {
                        if (slot.HasTray && slot.BinCount > 0 
                            && slot.TrayReference.Address.Equals(tray.Address))
                        {
                            var result = GetVialRangeInternal(SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, 1),
                                                              SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, slot.BinCount));
                            return result;
                        }
                    }
                }
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            return new ISamplePosition[0];
        }
        #region Shared

        /// <summary>
        /// Walks forward from the first position with GetNextSampleTargetInternal. It records
        /// whether the current position equals the last one before adding it, so the last position
        /// is included. If the walk runs out before meeting the last position, the result is empty.
        /// Example: slot 1 has 54 bins, the first position is slot 1 bin 53 and the last is slot 2
        /// bin 2; the result is 1/53, 1/54, 2/1, 2/2.
        /// </summary>
        private IEnumerable<ISamplePosition> GetVialRangeInternal(ISamplePosition firstPosition, ISamplePosition lastPosition)
        {
            if (firstPosition == null) throw new ArgumentNullException("firstPosition");
            if (lastPosition == null) throw new ArgumentNullException("lastPosition");

            var positions = new List<ISamplePosition>();
            bool lastFound;
            var curPos = firstPosition;
            do
            {
                lastFound = curPos.Equals(lastPosition);
                positions.Add(curPos);
                curPos = GetNextSampleTargetInternal(curPos);
            } while (curPos != null && !lastFound);
            if (!lastFound) return
                    new ISamplePosition[0];
            return positions;
        }

        /// <summary>
        /// A null position asks for the start: bin 1 of the first slot, in container and slot
        /// order, whose BinCount is positive, or null if there is none. Otherwise the position
        /// after the given one is returned.
        /// </summary>
        public ISamplePosition GetNextVial(ISamplePosition currentVial)
        {
            CheckConnected();
            try
            {
                if (currentVial == null)
                {
                    var traySystem = TrayConfiguration.TraySystem;
                    foreach (var container in traySystem.Containers)
                    {
                        foreach (var slot in container.Slots)
                        {
                            if (slot.BinCount > 0)
                            {
                                var samplePosition = SamplePosition.From(container.ContainerReference, slot.TrayReference, slot.Index, 1);
                                return samplePosition;
                            }
                        }
                    }
                    return null;
                }
                return GetNextSampleTargetInternal(currentVial);
            }
            catch (PalException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Resolves the position's container and slot. The cast means the position must be a
        /// SamplePosition, and an unknown container gives null.
        /// </summary>
        private TraySlot GetTraySlot(ISamplePosition samplePosition)
        {
            var traySystem = TrayConfiguration.TraySystem;
            var container = traySystem.GetContainer(((SamplePosition)samplePosition).ContainerObjectReference);
            if (container != null)
            {
                return container.GetSlot(samplePosition.SlotIndex);
            }
            return null;
        }

        /// <summary>
        /// The next slot comes from the tray system's ordered list of slots with trays, so it can
        /// belong to another container. The last slot in that list gives null. If the current slot
        /// is not in the list, IndexOf returns -1 and the first slot with a tray is returned.
        /// </summary>
        private TraySlot GetNextTraySlot(ISamplePosition samplePosition)
        {
            var traySystem = TrayConfiguration.TraySystem;
            var container = traySystem.GetContainer(((SamplePosition)samplePosition).ContainerObjectReference);
            if (container != null)
            {
                var currentSlot = container.GetSlot(samplePosition.SlotIndex);
                if (currentSlot != null)
                {
                    var slots = traySystem.GetSlotsWithTrays().ToList();
                    var currentIndex = slots.IndexOf(currentSlot);
                    if (currentIndex + 1 >= slots.Count)
                    {
                        return null;
                    }
                    return slots[currentIndex + 1];
                }
            }
            return null;
        }

        /// <summary>
        /// Inside a slot the index grows by one while it is below BinCount; at the last bin the
        /// walk moves to bin 1 of the next slot with a tray. Example: with 54 bins, bin 12 gives
        /// bin 13, and bin 54 gives bin 1 of the next slot. If there is no next slot, or it has no
        /// bins, the result is null and no further slots are searched.
        /// </summary>
        private ISamplePosition GetNextSampleTargetInternal(ISamplePosition currentPosition)
        {
            if (currentPosition != null)
            {
                var currentSlot = GetTraySlot(currentPosition);
                if (currentSlot != null)
                {
                    if (currentPosition.Index < currentSlot.BinCount)
                    {
                        var samplePosition = (SamplePosition)currentPosition;
                        var nextSamplePosition = SamplePosition.From(samplePosition.ContainerObjectReference,
                                                                     samplePosition.TrayObjectReference,
                                                                     samplePosition.SlotIndex,
                                                                     samplePosition.Index + 1);
                        return nextSamplePosition;
                    }
                    currentSlot = GetNextTraySlot(currentPosition);
                    if (currentSlot != null && currentSlot.BinCount > 0)
                    {
                        var nextSamplePosition = SamplePosition.From(currentSlot.TrayContainer.ContainerReference, currentSlot.TrayReference,
                                                                     currentSlot.Index, 1);
                        return nextSamplePosition;
                    }
                }
            }
            return null;
        }
        #endregion
        #endregion

        #region Tool handling
        /// <summary>
        /// Returns the keys of the module manager's park station map, so InitService must have run.
        /// </summary>
        public IEnumerable<string> GetParkStationNames()
        {
            return moduleManager.ParkStations.Keys;
        }

        /// <summary>
        /// Because this is an iterator, the name check runs when enumeration starts, not at the
        /// call. An unknown name yields nothing.
        /// </summary>
        public IEnumerable<IModule> GetParkSlotsForStationName(string parkStationName)
        {
            if (string.IsNullOrEmpty(parkStationName)) throw new ArgumentNullException("parkStationName");
            List<IModule> modules;
            if (moduleManager.ParkStations.TryGetValue(parkStationName, out modules))
            {
                foreach (var module in modules)
                {
                    yield return module;
                }
            }
        }

        /// <summary>
        /// Only the left and right heads map to a mounted tool; every other resource value returns
        /// null.
        /// </summary>
        public IModule GetMountedToolForHead(PalPlusResourceType head)
        {
            switch (head)
            {
                case PalPlusResourceType.LeftHead:
                    return moduleManager.LeftHeadTool;
                case PalPlusResourceType.RightHead:
                    return moduleManager.RightHeadTool;
            }
            return null;
        }

        /// <summary>
        /// Creates T with its parameterless constructor and binds it to this service and the given
        /// module through Init.
        /// </summary>
        public T CreateModuleForUpdate<T>(IModule module) where T : UpdateableModule, new()
        {
            if (module == null) throw new ArgumentNullException("module");
            var updateableModule = new T();
            updateableModule.Init(this, module);
            return updateableModule;
        }
        #endregion

        #region SyringeExchange
        /// <summary>
        /// Converts each tray type object of the current tray system into a client module as the
        /// sequence is enumerated.
        /// </summary>
        public IEnumerable<IModule> GetRackTypes()
        {
            foreach (var vialObj in TrayConfiguration.TraySystem.TrayTypeObjects)
            {
                yield return moduleManager.ToModule(vialObj, true, ModuleFilter.Client);
            }
        }

        public IEnumerable<IModule> GetRackVialTypes()
        {
            foreach (var vialObj in TrayConfiguration.TraySystem.VialTypeObjects)
            {
                yield return moduleManager.ToModule(vialObj, true, ModuleFilter.Client);
            }
        }

        /// <summary>
        /// Because this is an iterator, the null check runs at enumeration. A vial type qualifies
        /// when its Diameter is within 0.002 in SI units of the rack's CavityDiameter. For a 12 mm
        /// cavity, an 11.5 mm vial (difference 0.0005) is listed and a 15 mm vial (difference
        /// 0.003) is not. Vial types without a Diameter are skipped.
        /// </summary>
        public IEnumerable<IModule> GetRackVialTypes(IModule rackType)
        {
            if (rackType == null) throw new ArgumentNullException("rackType");

            var rackTypeData = Module.GetDataObject(rackType);
            var trayKind = TraySystem.GetTrayKind(rackTypeData.GetReference());

            // do not allow vial types if tray kind is 'none' or well-plate
            if (trayKind == TrayKind.None || trayKind == TrayKind.Wellplate || trayKind == TrayKind.WellplateProxy) yield break;

            var cavityDiameter = rackTypeData.GetQuantity("CavityDiameter");
            foreach (var vialObj in TrayConfiguration.TraySystem.VialTypeObjects)
            {
                var vialObjData = (MachineObjectData)vialObj;
                Quantity diameter;
                if (!vialObjData.TryGetQuantity("Diameter", out diameter))
                    continue;
                if (Math.Abs(cavityDiameter.ValueSI - diameter.ValueSI) < 0.002)
                {   //m
                    yield return moduleManager.ToModule(vialObj, true, ModuleFilter.Client);                    
                }
            }
        }

        /// <summary>
        /// Looks up the holder by name and the slot by index. An unknown holder throws
        /// PalResourceNotAvailableException and an unknown slot throws PalInvalidResourceException,
        /// both before any change.
        /// </summary>
        public void SetRackTypeOnTrayContainerSlot(string trayHolderName, int slotIndex, IModule newRackType, IModule racksVialType)
        {
            if (string.IsNullOrEmpty(trayHolderName)) throw new ArgumentNullException("trayHolderName");
            var traySystem = TrayConfiguration.TraySystem;
            TrayContainer holder = traySystem.GetContainer(trayHolderName);
            if (holder == null)
            {
                throw new PalResourceNotAvailableException("Unkown Trayholder! " + trayHolderName);
            }
            var slot = holder.GetSlot(slotIndex);
            if (slot == null)
            {
                throw new PalInvalidResourceException("Invalid Slot! " + slotIndex);
            }
            ChangeTrayContainerSlot(slot, newRackType, racksVialType);
        }
        
        /// <summary>
        /// Turns the module passed as slot into its data object, and changes the tray slot that
        /// holds that object's reference.
        /// </summary>
        public void SetRackTypeOnTrayContainerSlot(IModule slot, IModule newRackType, IModule racksVialType)
        {
            var traySystem = TrayConfiguration.TraySystem;
            var currentRackModeObj = Module.GetDataObject(slot);
            var traySlot = traySystem.GetSlotOfTray(currentRackModeObj.GetReference());

            ChangeTrayContainerSlot(traySlot, newRackType, racksVialType);
        }

        /// <summary>
        /// Before the change, a Tray or VialHolder rack must list the vial type among
        /// GetRackVialTypes for that rack, so the diameter rule applies. A well plate must come
        /// without a vial type, and other kinds pass unchecked. A null rack or vial type module
        /// becomes a null reference, and a PalException from ChangeSlot becomes a driver exception.
        /// </summary>
        private void ChangeTrayContainerSlot(TraySlot slot, IModule newRackType, IModule racksVialType)
        {
            if (slot == null) throw new ArgumentNullException("slot");
            var traySystemConfiguration = TrayConfiguration;

            var newRackRef = newRackType != null ? Module.GetDataObject(newRackType).GetReference() : null;
            var vialTypeReference = racksVialType != null ? Module.GetDataObject(racksVialType).GetReference() : null;
            var newKind = TraySystem.GetTrayKind(newRackRef);
            switch (newKind)
            {
                case TrayKind.Tray:
                case TrayKind.VialHolder:
                    {
                        var validVialtypes = GetRackVialTypes(newRackType);
                        if (!validVialtypes.Contains(racksVialType))
                            throw new ArgumentException("The specifyed Rack doesn't support the rackVialType:"
                                                        + racksVialType.Name);
                        break;
                    }
                case TrayKind.Wellplate:
                case TrayKind.WellplateProxy:
                    {
                        if (vialTypeReference != null)
                            throw new ArgumentException("The specifyed Wellpalte cannot have a rackVialType!");
                        break;
                    }
            }
            try
            {
                traySystemConfiguration.ChangeSlot(slot, newRackRef, vialTypeReference);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
        }
        #endregion

        /// <summary>
        /// The module manager receives the inverse of the force flag as its third argument. The
        /// head event fires when forced or when the manager reports an update, but only if there
        /// are subscribers and an arm is found for the controller. The arm's orientation is cast
        /// numerically to PalPlusResourceType to give the head.
        /// </summary>
        protected internal void UpdateToolController(Module controller, bool toolSet, bool forceFireToolChangeEvent)
        {
            var updated = moduleManager.UpdateToolController(controller, toolSet, !forceFireToolChangeEvent);
            if (forceFireToolChangeEvent || updated)
            {
                if (CanFireToolOnHeadChanged)
                {
                    var robotArm = moduleManager.GetArmFromControllerOrMountedTool(controller);
                    if (robotArm == null)
                    {
                        return;
                    }
                    var eventArgs = new HeadToolChangeEventArgs
                                        {
                                            ObjectId = controller.ObjectId,
                                            Head = (PalPlusResourceType)robotArm.Orientation,
                                            Tool = (IModule)robotArm.DriverToolModule
                                        };
                    FireToolOnHeadChanged(eventArgs);
                }
            }
        }

        /// <summary>
        /// Copies the container list before yielding, and skips null containers and containers
        /// without a container object.
        /// </summary>
        public IEnumerable<string> GetTrayContainerNames()
        {
            foreach (var container in TrayConfiguration.TraySystem.Containers.ToList())
            {
                if (container != null && container.ContainerObject != null) 
                    yield return container.ContainerObject.Name;
            }
        }

        public IEnumerable<IModule> GetTraysForContainerName(string trayHolderContainerName)
        {
            return GetTraysForContainerName(trayHolderContainerName, false);
        }

		/// <summary>
		/// Because this is an iterator, the name check and tray reload happen at enumeration. A
		/// tray object whose reference matches its slot's reference is refreshed through
		/// UpdateModule; otherwise the module is queried by the slot reference, and any mismatch is
		/// logged. With includeEmptySlots, null is yielded for slots without a tray module, so the
		/// results line up with holder.Slots.
		/// </summary>
		public IEnumerable<IModule> GetTraysForContainerName(string trayHolderContainerName, bool includeEmptySlots)
		{
			if (string.IsNullOrEmpty(trayHolderContainerName)) throw new ArgumentNullException("trayHolderContainerName");
			var traySystem = TrayConfiguration.TraySystem;
			TrayConfiguration.ReloadTraySystem(false);
			var holder = traySystem.GetContainer(trayHolderContainerName);

			if (holder == null) yield break;
			var slots = includeEmptySlots ? holder.Slots : holder.GetSlotsWithTray();
			foreach (var traySlot in slots.ToList())
			{
				if (traySlot.TrayObject != null && !object.Equals(traySlot.TrayObject.GetReference(), traySlot.TrayReference))
					logger.Error("The TrayObject {0} is not the same as its Reference {1}", traySlot.TrayObject, traySlot.TrayReference);

				IModule tray = null;
				if (traySlot.TrayObject != null && object.Equals(traySlot.TrayObject.GetReference(), traySlot.TrayReference))
					tray = moduleManager.UpdateModule(traySlot.TrayObject);
				else if (traySlot.TrayReference != null)
					tray = moduleManager.QueryModulesInternal(traySlot.TrayReference, true, ModuleFilter.Client).FirstOrDefault();

				if (tray != null)
					yield return tray;
				else if (includeEmptySlots)
					yield return null;
			}
		}

        /// <summary>
        /// Paths that do not match holderSlotRegex return null before any reload. Null is also
        /// returned for a missing holder or slot, a slot without a tray type or with fewer than one
        /// bin, and a vial holder without a vial type. Only PalException is converted here.
        /// </summary>
        public IModule GetTrayByContainerPath(string traySlotPath)
        {
            if (string.IsNullOrEmpty(traySlotPath)) throw new ArgumentNullException("traySlotPath");
            try
            {
                var match = holderSlotRegex.Match(traySlotPath);
                if (!match.Success) return null;
                TrayConfiguration.ReloadTraySystem(false);

                var holder = match.Groups["holder"].Value;
                var slot = int.Parse(match.Groups["slot"].Value);

                var traySystem = TrayConfiguration.TraySystem;
                var trayHolder = traySystem.GetContainer(holder);
                if (trayHolder == null) return null;
                var traySlot = trayHolder.GetSlot(slot);
                if (traySlot == null) return null;
                if (traySlot.TrayTypeObject == null || traySlot.BinCount < 1) return null;
                if (traySlot.TrayKind == TrayKind.VialHolder && traySlot.VialTypeObject == null) return null;

                return moduleManager.QueryModulesInternal(traySlot.TrayReference, true, ModuleFilter.Client).FirstOrDefault();
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
        }
        #region QueryModules

        /// <summary>
        /// Uses PrefetchParametersDefault, which starts false.
        /// </summary>
        public IEnumerable<IModule> QueryModules()
        {
            return QueryModules(PrefetchParametersDefault);
        }

        public IEnumerable<IModule> QueryModules(bool prefetchParameters)
        {
            CheckConnected();
            try
            {
                return moduleManager.QueryModulesInternal(null, prefetchParameters, ModuleFilter.Client);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        public IEnumerable<IModule> QueryModules(string moduleType)
        {
            return QueryModules(moduleType, PrefetchParametersDefault);
        }

        /// <summary>
        /// An empty type gives an empty array without calling the service. The type is first looked
        /// up as a module description; if none exists, the same string is used as a capability
        /// reference.
        /// </summary>
        public IEnumerable<IModule> QueryModules(string moduleType, bool prefetchParameters)
        {
            CheckConnected();

            if (string.IsNullOrEmpty(moduleType))
                return new Module[0];

            try
            {
                var moduleTypeObject = machineDataService.GetMachineObjectDescription(moduleType);
                MachineObjectReference reference = moduleTypeObject != null
                                                       ? moduleTypeObject.GetReference()
                                                       : MachineObjectReference.FromCapability(moduleType);
                return moduleManager.QueryModulesInternal(reference, prefetchParameters, ModuleFilter.Client);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Only parameters whose value type is IModule are resolved; others give an empty array.
        /// Each non-null option value is cast to Uri and queried by address, and Distinct removes
        /// modules returned by more than one option. A FormatException from an address becomes an
        /// internal driver error.
        /// </summary>
        public IEnumerable<IModule> QueryModules(IParameterDefinition parameterDefinition)
        {
            if (parameterDefinition == null) throw new ArgumentNullException("parameterDefinition");
            CheckConnected();

            if (parameterDefinition.ValueType != typeof(IModule))
                return new Module[0];

            try
            {
                var moduleList = new List<IModule>();
                foreach (var parameterOption in parameterDefinition.ParameterOptions)
                {
                    if (parameterOption.Value != null)
                    {
                        var moduleRef = MachineObjectReference.FromAddress((Uri)parameterOption.Value);
                        moduleList.AddRange(moduleManager.QueryModulesInternal(moduleRef, PrefetchParametersDefault, ModuleFilter.Client));
                    }
                }
                return moduleList.Distinct();
            }
            catch (FormatException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>Gets all modules of type T containing the specified parameters.</summary>
        public IEnumerable<T> QueryModules<T>() where T : IModule
        {
            CheckConnected();

            try
            {
                return moduleManager.QueryModulesInternal<T>(PrefetchParametersDefault, ModuleFilter.Client);
            }
            catch (FormatException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>Gets all modules of type T containing the specified parameters.</summary>
        public IEnumerable<T> QueryModules<T>(bool prefetchParameters) where T : IModule
        {
            CheckConnected();

            try
            {
                return moduleManager.QueryModulesInternal<T>(prefetchParameters, ModuleFilter.Client);
            }
            catch (FormatException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Converts the address to a module reference and goes through GetModule, which checks the
        /// connection again.
        /// </summary>
        public IModule GetModule(Uri uri)
        {
            CheckConnected();
            return GetModule(ModuleReference.FromAddress(uri));
        }
        #endregion

        #region Module Definition
        /// <summary>
        /// Because this is an iterator, the connection check runs only when enumeration begins.
        /// </summary>
        public IEnumerable<IParameterDefinitionContainer> GetModuleDefinitions()
        {
            CheckConnected();
            foreach (var activityDefinition in DefinitionsManager.Modules.ClientDefinitions)
            {
                yield return activityDefinition;
            }
        }

        public IParameterDefinitionContainer GetModuleDefinition(string moduleDescriptionType)
        {
            CheckConnected();
            return DefinitionsManager.Modules.GetClientDefinition(moduleDescriptionType);
        }
        #endregion

        #region Capability Definition
        /// <summary>
        /// Because this is an iterator, the connection check runs only when enumeration begins.
        /// </summary>
        public IEnumerable<IDriverCapabilityDefinition> GetCapabilityDefinitions()
        {
            CheckConnected();
            foreach (var activityDefinition in DefinitionsManager.Capabilities.Definitions)
            {
                yield return activityDefinition;
            }
        }

        public IDriverCapabilityDefinition GetCapabilityDefinition(string capabilityDescriptionType)
        {
            CheckConnected();
            return DefinitionsManager.Capabilities.GetDefinition(capabilityDescriptionType);
        }
        #endregion
        #region Modules

        /// <summary>
        /// A reference that already is a Module is returned unchanged, with no query or refresh.
        /// Any other reference is resolved by the module manager using the default prefetch
        /// setting.
        /// </summary>
        public IModule GetModule(IModuleReference moduleReference)
        {
            CheckConnected();
            try
            {
                if (moduleReference is Module)
                    return (IModule)moduleReference;
                return moduleManager.GetModule(moduleReference, PrefetchParametersDefault, ModuleFilter.Client);
            }
            catch (FormatException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        public IModule RefreshModule(IModule module)
        {
            CheckConnected();
            try
            {
                return moduleManager.RefreshModule(module);
            }
            catch (FormatException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        /// <summary>
        /// Fetches children with PrefetchParametersDefault; the overload below takes the prefetch
        /// flag from the caller.
        /// </summary>
        public IEnumerable<IModule> GetChildModules(IModule module)
        {
            CheckConnected();
            try
            {
                return moduleManager.GetChildModulesInternal(module, PrefetchParametersDefault, ModuleFilter.Client, null);
            }
            catch (FormatException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        public IEnumerable<IModule> GetChildModules(IModule module, bool prefetchChildernParameter)
        {
            CheckConnected();
            try
            {
                return moduleManager.GetChildModulesInternal(module, prefetchChildernParameter, ModuleFilter.Client, null);
            }
            catch (FormatException ex)
            {
                throw RaiseInternalDriverError(ex);
            }
            catch (PalException ex)
            {
                throw RaiseDriverException(ex);
            }
            catch (CommunicationException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
            catch (TimeoutException ex)
            {
                throw RaiseDriverCommunicationError(ex);
            }
        }

        public bool UseSharedSpace
        {
            get
            {
                CheckConnected();
                return moduleManager.UseSharedSpace;
            }
        }

        /// <summary>
        /// Throws DriverException when shared space is off. The cast requires the module to be a
        /// Module.
        /// </summary>
        public bool IsModuleInsideSharedSpace(IModule module)
        {
            CheckConnected();
            if (!UseSharedSpace)
                throw new DriverException("The CollisionAvoidanceSystem's SharedSpace functions is not enabled!");
            return moduleManager.IsModuleInsideSharedSpace((Module)module);
        }


        #endregion
    }
}
