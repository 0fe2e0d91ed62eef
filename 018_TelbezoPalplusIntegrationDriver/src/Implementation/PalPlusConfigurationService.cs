namespace Telbezo.Palplus.Integration.Driver.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;

    using Telbezo.Palplus.Base;
    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Base.Messaging;
    using Telbezo.Palplus.Base.ParameterFramework;
    using Telbezo.Palplus.Integration.Driver.Entities;
    using Telbezo.Palplus.Integration.Driver.Exceptions;
    using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
    using Telbezo.Palplus.PalPlusApi;
    using Telbezo.Palplus.PalPlusApi.Remote;
    using Telbezo.Palplus.Resources;

    using NLog;

    /// <summary>
    /// provides the possibilities to read and modify the equipment configuration of the robot system.
    /// </summary>
    internal class PalPlusConfigurationService : PalPlusConfigurationBaseService, IPalPlusConfigurationService
    {
        /// <summary>
        /// the logger class
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// the <see cref="IMachineStatusService"/>
        /// </summary>
        private readonly IMachineStatusService machineStatusService;

        /// <summary>
        /// The machine execution service.
        /// </summary>
        private readonly IMachineExecutionService machineExecutionService;

        /// <summary>
        /// The machine control service.
        /// </summary>
        private readonly IMachineControlService machineControlService;

        /// <summary>
        /// The machine maintanance service.
        /// </summary>
        private readonly IMachineMaintenanceService machineMaintananceService;

        /// <summary>
        /// The assigned subscription ids
        /// </summary>
        private int[] subscriptionIds;

        #region Properties
        /// <summary>
        /// Gets the tray system configuration object.
        /// </summary>
        /// <value>
        /// The tray configuration.
        /// </value>
        protected internal override TraySystemConfiguration TrayConfiguration
        {
            // No copy is kept here; each access reads the driver's current tray configuration.
            get { return this.Driver.TrayConfiguration; }
        }
        #endregion Properties
    

        #region Internal Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="PalPlusConfigurationService" /> class.
        /// </summary>
        /// <param name="driver">The driver.</param>
        /// <param name="machineRemoteService">The machine remote service.</param>
        /// <param name="machineDataService">The machine data service.</param>
        /// <param name="machineExecutionService">The machine execution service.</param>
        /// <param name="machineControlService">The machine control service.</param>
        /// <param name="machineStatusService">The machine status service.</param>
        /// <param name="machineMaintananceService">The machine maintanance service.</param>
        internal PalPlusConfigurationService(PalPlusDriver driver, IMachineRemoteService machineRemoteService, IMachineDataService machineDataService, IMachineExecutionService machineExecutionService, IMachineControlService machineControlService, IMachineStatusService machineStatusService, IMachineMaintenanceService machineMaintananceService) : base(driver, machineRemoteService, machineDataService)
        {
            if (machineDataService == null)
            {
                throw new ArgumentNullException("machineDataService");
            }

            if (machineStatusService == null)
            {
                throw new ArgumentNullException("machineStatusService");
            }

            if (machineMaintananceService == null)
            {
                throw new ArgumentNullException("machineMaintananceService");
            }

            this.machineStatusService = machineStatusService;
            this.machineExecutionService = machineExecutionService;
            this.machineControlService = machineControlService;          
            this.machineMaintananceService = machineMaintananceService;

            // The driver holds these handlers and keeps this service reachable until Dispose
            // removes them. Data loggers and the object-change handler are set up on connect, not
            // here.
            driver.ConnectDriver += this.HandleConnectDriver;
            driver.DisconnectDriver += this.HandleDisconnectDriver;
        }

        /// <summary>
        /// Handles the ConnectDriver event of the driver control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleConnectDriver(object sender, EventArgs e)
        {
            // Each connect attaches the object-change handler once and relies on
            // HandleDisconnectDriver to detach it. Connects and disconnects must therefore
            // alternate, or the handler runs more than once per change.
            this.InitService();

            this.InitDataLoggers();

            this.machineDataService.MachineObjectChanged += this.machineDataService_MachineObjectChanged;
        }

        /// <summary>
        /// Handles the DisconnectDriver event of the driver control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleDisconnectDriver(object sender, EventArgs e)
        {
            this.RemoveDataLoggers();

            this.machineDataService.MachineObjectChanged -= this.machineDataService_MachineObjectChanged;
            // This disposes only the base-class resources. The driver event handlers stay
            // attached, so the service still reacts to a later connect.
            base.Dispose();
        }

        /// <summary>
        /// Handles the MachineObjectChanged event of the machineDataService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Telbezo.Palplus.PalPlusApi.MachineObjectEventArgs"/> instance containing the event data.</param>
        private void machineDataService_MachineObjectChanged(object sender, MachineObjectEventArgs e)
        {
            IMachineObjectData data = e.ModifiedMachineObject;
            MachineObjectChangedType changedType = e.ChangedType;

            TraySystemChangeEventArgs traySystemArgs;
            // When the tray configuration returns false, the change stops here: the module cache
            // is not updated and no ModuleDataUpdated event fires.
            if (!this.TrayConfiguration.HandleMachineObjectChanged(e, out traySystemArgs))
            {
                return;
            }

            Module module;

            // A module that the tray configuration reports as its own is reused from the tray, so
            // listeners get the instance the tray holds. The cast throws InvalidCastException if
            // that tray object is not a Module. Otherwise the module cache is updated from the
            // changed data.
            if (traySystemArgs != null && traySystemArgs.Tray != null)
            {
                // [210176] if the modified machine object is part of the tray configuration use that tray object instead of creating a new one.
                // this approach can fail in production systems since only the module has been exchanged and not the whole part
                module = (Module)traySystemArgs.Tray;
            }
            else
            {
                // Update cached module
                module = this.moduleManager.UpdateModule(data);
            }
            

            // Fire the module data updated event
            if (this.CanFireModuleDataUpdated)
            {
                // The change type from the data service is passed through. Unlike the
                // parameter-level updates, no parameter name, old value or new value is set.
                ModuleDataUpdateEventArgs args = new ModuleDataUpdateEventArgs(changedType) { Module = module, ObjectId = module.ObjectId };
                this.FireModuleDataUpdated(args);
            }
        }

        #endregion Internal Methods
        #region IDispose implementation

        /// <summary>
        /// Releases all resource used by the <see cref="PalPlusConfigurationService"/> object.
        /// </summary>
        /// <remarks>Call <see cref="M:Dispose"/> when you are finished using the <see cref="PalPlusConfigurationService"/>. 
        /// The <see cref="M:Dispose"/> method leaves the <see cref="PalPlusConfigurationService"/> in an unusable state. 
        /// After calling <see cref="M:Dispose"/>, you must release all references to the <see cref="PalPlusConfigurationService"/> so the garbage 
        /// collector can reclaim the memory that the <see cref="PalPlusConfigurationService"/> was occupying. </remarks>
        public override void Dispose()
        {
            // Detaching from the driver events first means a later connect no longer re-creates
            // subscriptions on this instance. Nulling the module manager afterwards makes both
            // subscription handlers return early for packets that still arrive.
            if (this.Driver != null)
            {
                this.Driver.ConnectDriver -= this.HandleConnectDriver;
                this.Driver.DisconnectDriver -= this.HandleDisconnectDriver;
            }

            // Remove data loggers
            this.RemoveDataLoggers();

            this.machineDataService.MachineObjectChanged -= this.machineDataService_MachineObjectChanged;
            
            // Release module manager
            this.moduleManager = null;
            
            // releases all resources in the base class
            base.Dispose();
        }

        #endregion
        #region Data Loggers

        /// <summary>
        /// Inits the data loggers.
        /// </summary>
        private void InitDataLoggers()
        {
            // Slot 0 holds the temperatures subscription and slot 1 the states subscription. An id
            // below 1 marks a failed subscription, which is only logged, so connect still succeeds
            // without live updates.
            this.subscriptionIds = new int[3];

            // Logger for Temperatures
            StatusSubscriptionData sub;
            sub = new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(this.HandleTemperaturesSubscriptionDataUpdate, true), SubscriptionTopics.Temperatures);
            this.subscriptionIds[0] = this.machineStatusService.AddDataLoggingSubscription(this.Driver.ClientId, sub);
            if (this.subscriptionIds[0] < 1)
            {
                logger.Error("Cannot Subscribe to Temperatures Data Logging Subscription!");
            }

            // Logger for States
            sub = new StatusSubscriptionData(DataLoggerEndpoint.CreateLocal(this.HandleStatesSubscriptionDataUpdate, false), SubscriptionTopics.States);
            this.subscriptionIds[1] = this.machineStatusService.AddDataLoggingSubscription(this.Driver.ClientId, sub);
            if (this.subscriptionIds[1] < 1)
            {
                logger.Error("Cannot Subscribe to States Data Logging Subscription!");
            }
        }

        /// <summary>
        /// Removes the data loggers.
        /// </summary>
        private void RemoveDataLoggers()
        {
            if (this.machineStatusService == null)
            {
                return;
            }

            if (this.subscriptionIds == null)
            {
                return;
            }

            Exception removeSubscriptionsError = null;
            // Only communication, I/O and timeout errors are caught per id, so one failed removal
            // does not stop removal of the others. Any other exception leaves the loop and keeps
            // the ids.
            foreach (int subId in this.subscriptionIds)
            {
                if (subId >= 0)
                {
                    try
                    {
                        this.machineStatusService.RemoveDataLoggingSubscription(subId);
                    }
                    catch (CommunicationException cex)
                    {
                        removeSubscriptionsError = cex;
                    }
                    catch (IOException ioex)
                    {
                        removeSubscriptionsError = ioex;
                    }
                    catch (TimeoutException tex)
                    {
                        removeSubscriptionsError = tex;
                    }

                    if (removeSubscriptionsError != null)
                    {
                        PalPlusConfigurationService.logger.ErrorException("Unable to remove subscriptions.", removeSubscriptionsError);
                    }
                }
            }

            // Clearing the ids makes a second call, from disconnect and then from Dispose, a
            // no-op.
            this.subscriptionIds = null;
        }
        #endregion Data Loggers


        #region Data Logger Handling

        /// <summary>
        /// Handles the states subscription data update.
        /// </summary>
        /// <param name="data">The data.</param>
        private void HandleStatesSubscriptionDataUpdate(object data)
        {
            // Packets that still arrive after Dispose, when the module manager is gone, are
            // dropped here. The packet is cast without a type check, so any other payload throws
            // InvalidCastException.
            if (this.moduleManager == null || data == null)
            {
                PalPlusConfigurationService.logger.Trace("HandleStatesSubscriptionDataUpdate Data is null");
                return;
            }

            var packet = (DataLoggingPacket)data;
            Module module = this.moduleManager.GetCachedModule(packet.ObjectId);
            // Packets for an object id that is not in the module cache are logged and ignored.
            if (module == null)
            {
                if (logger.IsErrorEnabled)
                {
                    logger.Error("Cannot handle STATES Subscription: Id={0} Param={1} Data={2}", packet.ObjectId, packet.ParameterName, packet.Data);
                }

                return;
            }

            if (logger.IsTraceEnabled)
            {
                logger.Trace("Handle STATES Subscription: Id={0} Param={1} Data={2} Module={3}", packet.ObjectId, packet.ParameterName, packet.Data, module);
            }

            // All ParkSlots
            if (module.ModuleTypeName.Equals("ParkSlotDescription"))
            {
                // Update cached UserControl data
                this.RequestUserControlDataCacheUpdate();

                // Park slots react to every parameter, not to a specific one. The cached slot is
                // updated before the event reads ParkStationName and Tool from it.
                this.moduleManager.UpdateParkSlot(module);

                // Fire event
                if (this.CanFireToolOnParkStationChanged)
                {
                    ParkStationToolChangeEventArgs eventArgs =
                        new ParkStationToolChangeEventArgs()
                        {
                            ObjectId = module.ObjectId,
                            ParkStation = (string)module["ParkStationName"],
                            Tool = (IModule)module["Tool"],
                            ParkSlot = module
                        };

                    this.FireToolOnParkStationChanged(eventArgs);
                }
            }

            // All Tool controllers
            else if (module.ModuleTypeName.StartsWith("ToolControl") && packet.ParameterName == "ToolPresent")
            {
                // Update cached UserControl data
                this.RequestUserControlDataCacheUpdate();

                // Tool controllers are matched by type-name prefix, and only ToolPresent is
                // handled here; the data must be a boxed bool or the unboxing throws. Other
                // parameters of a tool controller fall through to the valve checks below.
                bool toolPresent = (bool)packet.Data;
                this.UpdateToolController(module, toolPresent, false);
            }

            else
            {
                // SwitchValve
                bool isValve = false;
                // The two capability checks are separate ifs, so a module with both capabilities
                // handles Status and Port from the same stream. isValve records that either one
                // matched, for the drive-position step below.
                if (module.DataObject.MachineObjectDescription.HasCapability("ITwoPositionNPortValve"))
                {
                    isValve = true;
                    bool isValveStatus = packet.ParameterName.Equals("Status", StringComparison.InvariantCultureIgnoreCase);
                    if (isValveStatus)
                    {
                        // The valve event fires before the cached value is written, so its
                        // handlers still read the old value from the module. ModuleDataUpdated
                        // follows with OldValue left null. The data must be a boxed int.
                        this.OnSwitchValveStatusChanged(new SwitchValveStatusChangedEventArgs(module, (int)packet.Data));

                        module[packet.ParameterName] = (int)packet.Data;

                        // Fire the module data updated event
                        if (this.CanFireModuleDataUpdated)
                        {
                            ModuleDataUpdateEventArgs args = new ModuleDataUpdateEventArgs { Module = module, ParameterName = packet.ParameterName, ObjectId = module.ObjectId, OldValue = null, NewValue = (int)packet.Data };
                            this.FireModuleDataUpdated(args);
                        }
                    }
                }

                // SelectorValve
                if (module.DataObject.MachineObjectDescription.HasCapability("ISelectorValve"))
                {
                    isValve = true;
                    bool isValvePort = packet.ParameterName.Equals("Port", StringComparison.InvariantCultureIgnoreCase);
                    if (isValvePort)
                    {
                        this.OnSelectorValvePortChanged(new SelectorValvePortChangedEventArgs(module, (int)packet.Data));

                        module[packet.ParameterName] = (int)packet.Data;

                        // Fire the module data updated event
                        if (this.CanFireModuleDataUpdated)
                        {
                            ModuleDataUpdateEventArgs args = new ModuleDataUpdateEventArgs { Module = module, ParameterName = packet.ParameterName, ObjectId = module.ObjectId, OldValue = null, NewValue = (int)packet.Data };
                            this.FireModuleDataUpdated(args);
                        }
                    }
                }

                // SPME ArrowCond Gas Valve
                if (module.DataObject.MachineObjectDescription.DescriptionName == "SPMEArrowCondDescription")
                {
                    // WARNING: UI has to refresh the Gas module explicitly (the heartbeat is switched off). Many other values on the UI do not change either, if they are coupled.
                    // Proper: Handle all parameter changes in the UI, too!
                    // For the moment UI stays constant to provide more performance. Only the valve state will change.
                    // (Because the status change will not be catched as module data update and no arrow position update will be fired)
                    
                    // updated: modification for 172126 of draft version as return in order to not have multiple refreshes on UI
                    bool isValveOpen = packet.ParameterName.Equals("GasValveOpened", StringComparison.InvariantCultureIgnoreCase);
                    // Only GasValveOpened returns early, after firing ModuleDataUpdated, and so
                    // skips the drive-position step. Other parameters of this module continue
                    // below.
                    if (isValveOpen)
                    {
                        if (this.CanFireModuleDataUpdated)
                        {
                            ModuleDataUpdateEventArgs args = new ModuleDataUpdateEventArgs { Module = module, ParameterName = packet.ParameterName, ObjectId = module.ObjectId, OldValue = null, NewValue = (bool)packet.Data };
                            this.FireModuleDataUpdated(args);
                        }

                        return;
                    }
                }

                // Valves on Tray
                if (isValve)
                {
                    // Drive position is handled only for modules that matched a valve capability
                    // above.
                    bool isValveDrivePosition = packet.ParameterName.Equals("ValveDrivePosition", StringComparison.InvariantCultureIgnoreCase);
                    if (isValveDrivePosition)
                    {
                        IParameterDescription positionDescription = module.DataObject.DescriptionContainer.GetParameterDescription("ValveDrivePosition");
                        // The packet carries the position in SI units, and it is stored in the
                        // unit of the parameter description. With millimetres as that unit, 0.012
                        // would become a Quantity of 12 mm.
                        Quantity position = new Quantity(positionDescription.Unit.ConvertFromSI((double)packet.Data), positionDescription.Unit.UnitSymbol);
                        module[packet.ParameterName] = position;

                        // Fire the module data updated event
                        if (this.CanFireModuleDataUpdated)
                        {
                            ModuleDataUpdateEventArgs args = new ModuleDataUpdateEventArgs { Module = module, ParameterName = packet.ParameterName, ObjectId = module.ObjectId, OldValue = null, NewValue = position };
                            this.FireModuleDataUpdated(args);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Handles the temperatures subscription data update.
        /// </summary>
        /// <param name="data">The data.</param>
        private void HandleTemperaturesSubscriptionDataUpdate(object data)
        {
            if (this.moduleManager == null || data == null)
            {
                PalPlusConfigurationService.logger.Trace("HandleTemperaturesSubscriptionDataUpdate Data is null");
                return;
            }

            var packet = (DataLoggingPacket)data;

            // A module that is missing from the cache, or has no data object, is ignored without
            // logging.
            Module module = this.moduleManager.GetCachedModule(packet.ObjectId);

            object paramValue = null;
            if (module != null && module.DataObject != null)
            {
                try
                {
                    IParameterDefinition definition = module.Definition.GetParameterDefinition(packet.ParameterName);
                    if (definition.HasUnit)
                    {
                        // For parameters with a unit, the SI value is set on a DataParameter and
                        // read back through Value, so the stored Quantity is in the parameter's
                        // unit rather than in SI.
                        var paramFactory = new DataParameter(module.DataObject, packet.ParameterName);
                        paramFactory.ValueSI = (double)packet.Data;
                        paramValue = new Quantity(paramFactory.Value);
                    }
                    else if (packet.Data is IConvertible || definition.ValueType == typeof(string))
                    {
                        // Values without a unit are stored as received. A value that is not
                        // convertible is accepted only when the parameter is declared as string.
                        paramValue = packet.Data;
                    }
                    else
                    {
                        // paramValue stays null here, so the cache is left unchanged and no event
                        // fires.
                        logger.Error("HandleSubscriptionDataUpdate DataTypeNotSupported: " + definition.ValueType + " Param:" + packet.ParameterName + " =" + packet.Data);
                    }

                }
                catch (Exception ex) // Communication error or not existing parameter
                {
                    // Any failure, such as an unknown parameter name, ends handling of this packet
                    // without touching the cache.
                    logger.DebugException("HandleSubscriptionDataUpdate: " + ex.Message + " Param:" + packet.ParameterName + " =" + packet.Data, ex);
                    return;
                }

                object oldValue =  module[packet.ParameterName];
                // Repeated identical samples change nothing and fire no event. Only a value that
                // differs from the cached one by Equals is stored and reported together with its
                // old value.
                if (paramValue != null && !paramValue.Equals(oldValue))
                {
                    module.Parameters.SetValue(packet.ParameterName, paramValue);

                    // Fire the module data updated event
                    if (this.CanFireModuleDataUpdated)
                    {
                        ModuleDataUpdateEventArgs args = new ModuleDataUpdateEventArgs { Module = module, ParameterName = packet.ParameterName, ObjectId = module.ObjectId, OldValue = oldValue, NewValue = paramValue };
                        this.FireModuleDataUpdated(args);
                    }
                }
            }
        }
        #endregion


        #region Machine Configuration

        /// <summary>
        /// Validates the equipment configuration.
        /// <para>Validation will also be executed by plausibility checks. <see cref="IPalPlusConfigurationService.ValidateConfiguration(bool)"/></para>
        /// </summary>
        /// <returns>
        /// A collection of messages that contain information about the validity of the equipment configuration.
        /// </returns>
        public override IEnumerable<IValidationMessage> ValidateConfiguration()
        {
            // The parameterless overload always runs the plausibility checks.
            return this.ValidateConfiguration(true);
        }

        /// <summary>
        /// Validates the machine configuration.
        /// </summary>
        /// <param name="executePlausibilityChecks"><value>true</value>, as validation result performing additional plausibilty checks; otherwise <value>false</value>, only mount checks performed.</param> <returns>
        /// A collection of messages that contain information about the validity of the equipment configuration.
        /// </returns>
        public override IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks)
        {
            try
            {
                if (executePlausibilityChecks)
                {
                    // Plausibility checks run before any messages are collected.
                    this.machineExecutionService.ExecutePlausibilityChecks();
                }

                var messages = new List<IValidationMessage>();

                // Incomplete Composites
                try
                {
                    // Incomplete composites are reported as errors and missing devices as
                    // warnings. A failure of either query is only logged, so the remaining
                    // messages are still collected.
                    foreach (MachineObjectReference incomplComposite in this.machineMaintananceService.GetIncompleteComposites())
                    {
                        var message = new ValidationMessage("IncompleteComposite", "IncompleteComposite", string.Format(CultureInfo.InvariantCulture, TerminalResources.Task_IncompleteModule, incomplComposite.ObjectName), MessageSeverity.Error);
                        messages.Add(message);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("Error ValidateConfiguration GetIncompleteComposites! " + ex.Message);
                }

                // Missing Modules
                try
                {
                    foreach (MachineObjectReference missingDevice in this.machineMaintananceService.GetMissingDevices())
                    {
                        var message = new ValidationMessage("MissingDevice", "MissingDevice", string.Format(CultureInfo.InvariantCulture, TerminalResources.Task_MissingModule, missingDevice.ObjectName), MessageSeverity.Warning);
                        messages.Add(message);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("Error ValidateConfiguration GetMissingDevices! " + ex.Message);
                }

                // All other messages
                foreach (ISystemMessage sysMessage in this.machineControlService.GetSystemMessages())
                {
                    // System messages have no guard of their own: a failure here goes to the outer
                    // handlers, and the messages gathered so far are discarded.
                    var message = new ValidationMessage(null, null, sysMessage.GetLocalizedMessage(), (MessageSeverity)sysMessage.MessageSeverity);
                    messages.Add(message);
                }

                this.Driver.RobotInformationCenter.SetIssue("$ValidateConfiguration", ControlsResources.RobotInformationCenter_ConfigurationValidation_Title, messages.Select(m => m.ToString()));

                return messages;
            }
            catch (PalException pex)
            {
                // Driver errors become operation-failed exceptions, and WCF communication or
                // timeout errors become driver communication errors. Other exceptions propagate
                // unchanged.
                throw ServiceBase.RaiseDriverOperationFailed("Unable to validate configuration", pex);
            }
            catch (CommunicationException cex)
            {
                throw ServiceBase.RaiseDriverCommunicationError(cex);
            }
            catch (TimeoutException tex)
            {
                throw ServiceBase.RaiseDriverCommunicationError(tex);
            }
        }

        /// <summary>
        /// Changes the currently inserted module in the controller to the specified module.
        /// <para>This method can be implemented as a single step in a Java script: [palPlusConfiguration.ChangeTool({T135})]</para>
        /// </summary>
        /// <param name="tool">The module.</param>
        /// <exception cref="ArgumentException">If the module does not have the ITool capability</exception>
        public void ChangeTool(IModule tool)
        {
            if (!tool.Definition.HasCapability("ITool"))
            {
                throw new ArgumentException("tool must be ITool capability");
            }

            // The cast requires a Module instance. Unlike the ToolPresent subscription path, the
            // third argument here is true.
            this.UpdateToolController((Module)tool, true, true);
        }
        #endregion Machine Configuration

    }
}
