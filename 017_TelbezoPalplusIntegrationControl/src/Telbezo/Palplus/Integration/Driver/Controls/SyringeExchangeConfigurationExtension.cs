using System;
using ControlData = Telbezo.Palplus.Integration.Driver.Controls.UserControlDataPacket;
using Telbezo.Palplus.PalPlusApi.Remote;
using Telbezo.Palplus.Integration.Controls.ToolControls;

namespace Telbezo.Palplus.Integration.Driver.Controls {
  /// <summary>
  /// <b>Extension Methods for SyringeExchangeConfiguration</b><br/>
  /// Extension class containing methods to compose the UserControlDataPacket for SyringeExchnageConfigurations.
  /// </summary>
  /// <seealso cref="SyringeExchangeConfiguration"/>
  public static class SyringeExchangeConfigurationExtension {

    /// <summary>Gets the <see cref="SyringeExchangeConfiguration"/> data packet for the specified robot.</summary>
    /// <param name="accessor">The accessor.</param>
    /// <param name="toolToConfigure">The tool to configure.</param>
    /// <param name="host">The host which provides the robot.</param>
    /// <param name="port">The port through which the robot can be reached.</param>
    /// <param name="protocol">The TCP/IP protocol (<see cref="TransportProtocol.Tcp"/> or <see cref="TransportProtocol.NamedPipe"/>).</param>
    /// <returns>The data packet.</returns>
    public static ControlData GetSyringeExchangeConfigurationPacket(this UserControlDataPacketAccessor accessor, Uri toolToConfigure, string host, int port, TransportProtocol protocol) {
      // Init builds the initial packet from the tool, host, port and protocol; the accessor then
      // returns the packet for this configuration type, so callers get raw data, not a parsed
      // configuration.
      return accessor.GetDataFor<SyringeExchangeConfiguration>(SyringeExchangeConfiguration.Init(toolToConfigure, host, port, protocol));
    }

    ///<summary>Gets the initialized <see cref="SyringeExchangeConfiguration"/> data packet for the specified robot</summary>
    /// <param name="accessor">The accessor.</param>
    /// <param name="toolToConfigure">The tool to configure.</param>
    /// <param name="host">The host which provides the robot.</param>
    /// <param name="port">The port through which the robot can be reached.</param>
    /// <param name="protocol">The TCP/IP protocol (<see cref="TransportProtocol.Tcp"/> or <see cref="TransportProtocol.NamedPipe"/>).</param>
    /// <returns>The <see cref="SyringeExchangeConfiguration"/>.</returns>
    public static SyringeExchangeConfiguration GetSyringeExchangeConfiguration(this UserControlDataPacketAccessor accessor, Uri toolToConfigure, string host, int port, TransportProtocol protocol) {
      // Same packet as GetSyringeExchangeConfigurationPacket, wrapped in a new
      // SyringeExchangeConfiguration so callers can read it through typed members; each call
      // builds a fresh packet and instance.
      return new SyringeExchangeConfiguration(accessor.GetDataFor<SyringeExchangeConfiguration>(SyringeExchangeConfiguration.Init(toolToConfigure, host, port, protocol)));
    }
  }
}
