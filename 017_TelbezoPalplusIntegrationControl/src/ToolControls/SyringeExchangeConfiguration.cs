/*
 * Builds the interactive control configuration for exchanging a syringe over a remote connection.
 * Init packs the tool address, host, port and transport protocol into parameters. The packet
 * constructor wraps the packet in a ToolUpdateConfiguration, reads the three connection values
 * back from its parameters and builds a remote connection data source from them. Results are saved
 * through the wrapped tool configuration.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls;
using Telbezo.Palplus.Integration.Driver.Implementation.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Remote;

#endregion

namespace Telbezo.Palplus.Integration.Controls.ToolControls
{
	public sealed class SyringeExchangeConfiguration : ActiveControlConfiguration
	{
        public static KeyValuePair<string, object>[] Init(Uri toolToConfigure, string host, int port, TransportProtocol protocol)
        {
            var parameters = new Dictionary<string,object>();
            var tool = ToolUpdateConfiguration.Init(toolToConfigure).First();
            parameters[tool.Key] = tool.Value;
            parameters["Host"] = host;
            parameters["Port"] = port;
            // Stored as the enum name because the packet constructor restores it with Enum.Parse.
            parameters["TransportProtocol"] = protocol.ToString();
            return parameters.ToArray();
        }

        public ToolUpdateConfiguration ToolConfiguration
        {
            get { return (ToolUpdateConfiguration)Parameters["ToolConfiguration"]; }
            set { Parameters["ToolConfiguration"] = value; }
        }

        public ToolHandlingBehavior AutosamplerToolHandlingBehavior
        {
            get
            {
                // Without a tool configuration or a robot, the behavior falls back to exchanging
                // the used tool for a new one.
                if (ToolConfiguration == null || ToolConfiguration.Robot == null)
                    return ToolHandlingBehavior.ExchangeUsedToolForNewToolExAxis;
                else
                    return ToolConfiguration.Robot.ToolHandling;
            }
        }

		public SyringeExchangeConfiguration()
		  : base(ControlType.Interactive)
		{
			// Gives the parameterless instance an empty tool configuration, so ValidateParameters
			// passes.
			ToolConfiguration = new ToolUpdateConfiguration();
		}

		protected override void OnConnected()
		{
		}

		/// <summary>
		/// Konstruktor von SyringeExchangeConfiguration.
		/// </summary>
        public SyringeExchangeConfiguration(UserControlDataPacket dataPacket)
            : base(ControlType.Interactive)
		{
            ToolConfiguration = new ToolUpdateConfiguration(dataPacket);
            Dictionary<string, object> param = ToolConfiguration.Parameters;
            // Host, Port and TransportProtocol must be in the packet, as Init puts them there; a
            // missing key throws from the dictionary indexer, and an unknown protocol name throws
            // from Enum.Parse.
            string protName = (string)param["TransportProtocol"];
            TransportProtocol prot = (TransportProtocol)Enum.Parse(typeof(TransportProtocol), protName);
            this.dataSource = new RemoteConnectionDataSource(prot);
            DataSource.Host = (string)param["Host"];
            DataSource.Port = (int)param["Port"];
		}

        protected RemoteConnectionDataSource DataSource { get { return (RemoteConnectionDataSource)dataSource; } }

        public string Host { get { return DataSource.Host; } }

        public int Port { get { return DataSource.Port; } }

        public TransportProtocol TransportProtocol { get { return DataSource.TransportProtocol; } }

        public override void ValidateParameters()
		{
            // Checks only that the key exists; a null value still passes.
            if (!Parameters.ContainsKey("ToolConfiguration"))
                throw new ArgumentNullException("The ToolConfiguration parameter is Null.");
        }

		public override UserControlDataPacket SaveResult()
		{
            // The syringe exchange adds nothing of its own to the saved result; the tool
            // configuration's packet is returned as is.
            return ToolConfiguration.SaveResult();
		}
	}
}
