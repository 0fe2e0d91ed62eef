/*
 * Gives callers the data packets and configuration objects for the method-editor, tray,
 * tool-update and syringe-exchange user controls. Each request is passed through one wrapped
 * `IUserControlDataPacketAccessor`. Each `Get...Packet` method builds a fresh configuration that
 * describes the request and hands it to `GetUserControlDataFor`. The matching
 * `Get...Configuration` method then calls `CreateConfiguration<T>` on that packet, so every call
 * produces a new configuration instance rather than a shared one.
 */
using System;
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;

namespace Telbezo.Palplus.Integration.Driver.Controls
{
	public class UserControlDataPacketAccessor
	{
		private readonly IUserControlDataPacketAccessor configurationServiceAccess;

		internal UserControlDataPacketAccessor(IUserControlDataPacketAccessor configurationService)
		{
			this.configurationServiceAccess = configurationService;
		}

		/// <summary>
		/// The configuration passed in only identifies the request by `methodName`; the caller gets
		/// the packet back, not this object.
		/// </summary>
		public UserControlDataPacket GetMethodEditorConfigurationPacket(string methodName)
		{
			return configurationServiceAccess.GetUserControlDataFor(new MethodEditorConfigurations.MethodEditorConfiguration(methodName));
		}
        public MethodEditorConfigurations.MethodEditorConfiguration GetMethodEditorConfiguration(string methodName)
        {
            var packet = GetMethodEditorConfigurationPacket(methodName);
            return packet.CreateConfiguration<MethodEditorConfigurations.MethodEditorConfiguration>();
        }

		public UserControlDataPacket GetTrayConfigurationPacket()
		{
            return configurationServiceAccess.GetUserControlDataFor(new TrayConfigurations.TrayConfiguration());
		}

        public TrayConfigurations.TrayConfiguration GetTrayConfiguration()
        {
            var packet = GetTrayConfigurationPacket();
            return packet.CreateConfiguration<TrayConfigurations.TrayConfiguration>();
        }

        /// <summary>
        /// `toolToConfigure` becomes the new configuration's `Tool`, which is its one required
        /// parameter.
        /// </summary>
        public UserControlDataPacket GetToolConfigurationPacket(Uri toolToConfigure)
        {
            return configurationServiceAccess.GetUserControlDataFor(new ToolConfigurations.ToolUpdateConfiguration(toolToConfigure));
        }

        public ToolConfigurations.ToolUpdateConfiguration GetToolConfiguration(Uri toolToConfigure)
        {
            var packet = GetToolConfigurationPacket(toolToConfigure);
            return packet.CreateConfiguration<ToolConfigurations.ToolUpdateConfiguration>();
        }

        [Obsolete("Network information are not needed anymore, use simply GetSyringeExchangeConfigurationPacket(uri);")]
		public UserControlDataPacket GetSyringeExchangeConfigurationPacket(Uri toolToConfigure, string host, int port, TransportProtocol protocol)
		{
			// The host, port and protocol are wrapped in a `PalRemoteAddress` and passed with the
			// tool.
			return configurationServiceAccess.GetUserControlDataFor(new ToolConfigurations.SyringeExchangeConfiguration(toolToConfigure, new PalRemoteAddress(host, port, protocol)));
		}
        public UserControlDataPacket GetSyringeExchangeConfigurationPacket(Uri toolToConfigure)
        {
            // The typed local makes the null argument bind as a `PalRemoteAddress`, so no network
            // address is supplied.
            PalRemoteAddress noAddress = null;
            return configurationServiceAccess.GetUserControlDataFor(new ToolConfigurations.SyringeExchangeConfiguration(toolToConfigure, noAddress));
        }

        public ToolConfigurations.SyringeExchangeConfiguration GetSyringeExchangeConfiguration(Uri toolToConfigure)
        {
            return GetSyringeExchangeConfigurationPacket(toolToConfigure).CreateConfiguration<ToolConfigurations.SyringeExchangeConfiguration>();
        }

        [Obsolete("Network information are not needed anymore, use simply GetSyringeExchangeConfiguration(uri);")]
		public ToolConfigurations.SyringeExchangeConfiguration GetSyringeExchangeConfiguration(Uri toolToConfigure, string host, int port, TransportProtocol protocol)
		{
            return GetSyringeExchangeConfigurationPacket(toolToConfigure, host, port, protocol).CreateConfiguration<ToolConfigurations.SyringeExchangeConfiguration>();
		}
    }
}
