using System;

using Telbezo.Palplus.Integration.Driver.DataExchange;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations
{
	/// <summary>
	/// Control-Configuration
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public sealed class SyringeExchangeConfiguration : ControlConfiguration
	{
		/// <summary>
		/// Initializes an instance of the <see cref="SyringeExchangeConfiguration"/> class.
		/// </summary>
		internal SyringeExchangeConfiguration()
			: base(null)
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="SyringeExchangeConfiguration"/> class.
		/// </summary>
		/// <param name="toolToConfigure">The tool to configure.</param>
		/// <param name="hostAddress">The host address.</param>
		internal SyringeExchangeConfiguration(Uri toolToConfigure, PalRemoteAddress hostAddress)
			: base(null)
		{
			// The wrapped tool configuration does the real work; this class passes Initialize and
			// SaveResult on to it.
			this.ToolConfiguration = new ToolUpdateConfiguration(toolToConfigure);
			this.IsOfflineSimulation = false;
			this.Tool = toolToConfigure;
			this.HostAddress = hostAddress;
		}

		/// <summary>
		/// Initializes the instance.
		/// </summary>
		protected internal override void Initialize()
		{
			// The inner configuration is set up before this one raises LoadModel. A null
			// ToolConfiguration throws here.
			this.ToolConfiguration.Initialize();

			base.Initialize();
		}

		/// <summary>
		/// Gets the autosampler tool handling behavoir for <see cref="DataExchange.ToolExchangeMode.AutosamplerExchange"/> tool exchange.
		/// </summary>
		/// <value>The autosampler tool handling behavoir.</value>
		public ToolHandlingBehavior AutosamplerToolHandlingBehavoir {
			get {
				// Only a missing ToolConfiguration counts as NotInstalled. A null Robot still
				// throws.
				return ToolConfiguration == null ? ToolHandlingBehavior.NotInstalled : this.ToolConfiguration.Robot.ToolHandlingLeft;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is offline simulation.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is offline simulation; otherwise, <c>false</c>.
		/// </value>
		[System.Runtime.Serialization.DataMember()]
		internal bool IsOfflineSimulation { get; set; }

		/// <summary>
		/// Gets the URI of the tool to configure.
		/// </summary>
		/// <value>The tool.</value>
		[System.Runtime.Serialization.DataMember()]
		public Uri Tool { get; set; }

		/// <summary>
		/// Gets or sets the tool configuration.
		/// </summary>
		/// <value>The tool configuration.</value>
		[System.Runtime.Serialization.DataMember()]
		public ToolUpdateConfiguration ToolConfiguration { get; set; }

		/// <summary>
		/// Gets the host address to communicate to offline tool.
		/// </summary>
		/// <value>The host.</value>
		[System.Runtime.Serialization.DataMember()]
		public PalRemoteAddress HostAddress { get; internal set; }

		/// <summary>
		/// Validates the required parameters are available for the operation.
		/// </summary>
		public override void ValidateParameters()
		{
			if (this.ToolConfiguration == null)
			{
				// The text passed is the parameter name argument, so it shows up as the parameter
				// name.
				throw new ArgumentNullException("The ToolConfiguration parameter is Null.");
			}
		}

		public override UserControlDataPacket SaveResult(bool retainMachineData)
		{
			// This returns the inner configuration's packet, not one wrapping this instance, and
			// OnSaveModel on this object is never raised.
			return this.ToolConfiguration.SaveResult(retainMachineData);
		}

	}
}
