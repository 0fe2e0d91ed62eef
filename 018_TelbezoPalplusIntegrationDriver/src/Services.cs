/*
 * Top-level service contracts: the driver starts on an IPEndPoint and exposes an IServiceLocator.
 * The configuration service reads trays, vials, racks, park stations, tools and modules and raises
 * change events, and an offline variant reads and writes configuration from a stream or file. The
 * remote service connects to an instrument host in a role, and system information reports versions
 * and robot settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Resources;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Modules.Updateable;
using Telbezo.Palplus.Integration.Driver.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver
{
    public interface IPalPlusConfigurationService
    {
        /// <summary>
        /// Returns a string and hands the parsed position back through out, so the position comes
        /// from the out argument, not the return value.
        /// </summary>
        string ValidateVial(string positionString, out ISamplePosition vialPosition);
        ISamplePosition GetVial(string vialPosition);
        ISamplePosition GetNextVial(ISamplePosition currentVial);
        IEnumerable<ISamplePosition> GetVialRange();
        /// <summary>
        /// Three ways to select: no argument, a first and last vial, or a tray module.
        /// </summary>
        IEnumerable<ISamplePosition> GetVialRange(ISamplePosition firstVial, ISamplePosition lastVial);
        IEnumerable<ISamplePosition> GetVialRange(IModule tray);

        event EventHandler<TraySystemChangeEventArgs> TraySystemUpdate;

        IEnumerable<string> GetTrayContainerNames();
        IEnumerable<IModule> GetTraysForContainerName(string trayHolderContainerName);
        IEnumerable<IModule> GetTraysForContainerName(string trayHolderContainerName, bool includeEmptySlots);
        IModule GetTrayByContainerPath(string traySlotPathLocation);
        IEnumerable<IModule> GetRackTypes();
        IEnumerable<IModule> GetRackVialTypes();
        IEnumerable<IModule> GetRackVialTypes(IModule rackType);
        void SetRackTypeOnTrayContainerSlot(IModule slot, IModule newRackType, IModule racksVialType);
        void SetRackTypeOnTrayContainerSlot(string trayHolderName, int slotIndex, IModule newRackType, IModule racksVialType);
        IEnumerable<string> GetParkStationNames();
        IEnumerable<IModule> GetParkSlotsForStationName(string parkStationName);
        IModule GetMountedToolForHead(PalPlusResourceType head);

        event EventHandler<HeadToolChangeEventArgs> ToolOnHeadChanged;
        event EventHandler<ParkStationToolChangeEventArgs> ToolOnParkStationChanged;
        event EventHandler<SwitchValveStatusChangedEventArgs> SwitchValveStatusChanged;
        event EventHandler<SelectorValvePortChangedEventArgs> SelectorValvePortChanged;

        /// <summary>
        /// PrefetchParametersDefault is settable, and QueryModules and GetChildModules each have
        /// overloads taking an explicit prefetch bool.
        /// </summary>
        bool PrefetchParametersDefault { get; set; }

        IEnumerable<IModule> QueryModules();
        IEnumerable<IModule> QueryModules(bool prefetchParameters);
        IEnumerable<IModule> QueryModules(string moduleType);
        IEnumerable<IModule> QueryModules(string moduleType, bool prefetchParameters);
        IEnumerable<IModule> QueryModules(IParameterDefinition parameterDefinition);
        /// <summary>
        /// T is constrained to IModule, so results come back typed without casting.
        /// </summary>
        IEnumerable<T> QueryModules<T>() where T : IModule;
        IEnumerable<T> QueryModules<T>(bool prefetchParameters) where T : IModule;
        IEnumerable<IParameterDefinitionContainer> GetModuleDefinitions();
        IParameterDefinitionContainer GetModuleDefinition(string moduleDescriptionType);
        IEnumerable<IDriverCapabilityDefinition> GetCapabilityDefinitions();
        IDriverCapabilityDefinition GetCapabilityDefinition(string capabilityDescriptionType);
        IModule GetModule(Uri uri);
        IModule GetModule(IModuleReference moduleReference);
        IModule RefreshModule(IModule module);
        IEnumerable<IModule> GetChildModules(IModule module);
        IEnumerable<IModule> GetChildModules(IModule module, bool prefetchChildernsParameter);

        event EventHandler<ModuleDataUpdateEventArgs> ModuleDataUpdated;

        UserControlDataPacketAccessor UserControls { get; }

        void SaveUserControlData(UserControlDataPacket dataPacket);
        ISystemInformation GetSystemInformation();
        INetworkInformation GetNetworkInformation();
        IEnumerable<IValidationMessage> ValidateConfiguration();
        IEnumerable<IValidationMessage> ValidateConfiguration(bool executePlausibilityChecks);
        /// <summary>
        /// T must derive from UpdateableModule and have a public parameterless constructor, per the
        /// new() constraint.
        /// </summary>
        T CreateModuleForUpdate<T>(IModule module) where T : UpdateableModule, new();

        bool UseSharedSpace { get; }

        bool IsModuleInsideSharedSpace(IModule module);
    }

    /// <summary>
    /// IDisposable as well as Shutdown, so a caller can wrap the driver in a using block.
    /// </summary>
    public interface IPalPlusDriver : IDisposable
    {
        /// <summary>
        /// Startup takes an IPEndPoint, an IP address plus port.
        /// </summary>
        void Startup(IPEndPoint driverEndpoint);
        RemoteAddress GetHostAddress();
        void Shutdown();

        bool IsRunning { get; }

        IServiceLocator Services { get; }

        event EventHandler<DriverStatusEventArgs> DriverStatusChanged;

        PalPlusDriverState DriverStatus { get; }
    }

    public interface IPalPlusOfflineConfigurationService : IPalPlusConfigurationService
    {
        bool HasConfigurationLoaded { get; }

        /// <summary>
        /// Configuration can come from the active connection, a stream or a file name, and can be
        /// written back to a stream or a file name.
        /// </summary>
        void ReadConfigurationFromActiveConnection();
        void ReadConfiguration(Stream stream);
        void ReadConfiguration(string configFileName);
        void WriteConfiguration(Stream stream);
        void WriteConfiguration(string configFileName);
    }

    public interface IRemoteService
    {
        /// <summary>
        /// Role can be passed as a ClientRole or a string; only the string form also takes a port
        /// and returns information through out.
        /// </summary>
        bool CheckAvailability(string host, ClientRole role);
        bool CheckAvailability(string host, string role);
        bool CheckAvailability(string host, int port, string role, out string information);
        void Connect(string instrumentHost, string role);
        void Connect(string instrumentHost, ClientRole role);
        void Connect(string instrumentHost, string role, string instanceName);
        void Connect(string instrumentHost, ClientRole role, string instanceName);
        void Disconnect();

        bool IsConnected { get; }

        /// <summary>
        /// AutoReconnect is settable, unlike IsConnected and ConnectedEndpointAddress.
        /// </summary>
        bool AutoReconnect { get; set; }

        Uri ConnectedEndpointAddress { get; }
    }

    public interface IScriptExtensionProvider
    {
        IEnumerable<ScriptResource> GetScripts();
        /// <summary>
        /// ResourceSet is the System.Resources key/value set, returned beside the script list.
        /// </summary>
        ResourceSet GetResources();
    }

    public interface ISystemInformation
    {
        /// <summary>
        /// Robot time is fetched by a method rather than a property, unlike the other members.
        /// </summary>
        DateTime GetCurrentRobotDateTime();

        string SystemName { get; }

        /// <summary>
        /// Version properties use System.Version with numeric major, minor, build and revision
        /// parts, while the ProductVersion strings can carry text a Version cannot.
        /// </summary>
        Version DriverVersion { get; }

        string DriverProductVersion { get; }

        string Edition { get; }

        Version AutosamplerSoftwareVersion { get; }

        string AutosamplerProductVersion { get; }

        Version AutosamplerProtocolVersion { get; }

        /// <summary>
        /// The compiler warns on use; ToolHandlingBehaviorLeft takes its place.
        /// </summary>
        [Obsolete("Use ToolHandlingBehaviorLeft")]
        ToolHandlingBehavior AutosamplerToolHandlingBehavior { get; }

        ToolHandlingBehavior ToolHandlingBehaviorLeft { get; }

        ToolHandlingBehavior ToolHandlingBehaviorRight { get; }

        PALRobotType RobotType { get; }

        string AutosamplerTypeInformation { get; }

        string Region { get; }

        string Language { get; }

        string TimeZone { get; }
    }
}
