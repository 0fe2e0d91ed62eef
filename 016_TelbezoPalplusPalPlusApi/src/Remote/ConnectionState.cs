namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary> Simplified availability status of a communication channel. This enumeration
	///           is provided as a simplified alternative to the much more detailed
	///           <see cref="System.ServiceModel.CommunicationState" /> enumeration for clients with
	///           robustness requirements that don't necessarily need detailed status information.
	/// </summary>
	/// <seealso cref="System.ServiceModel.CommunicationState" />
	public enum ConnectionState
	{
		/// <summary> The channel is not connected. </summary>
		Disconnected = 0,
		
		/// <summary> The channel is offline, has been disconnected and is currently trying to restore the communication. </summary>
		Reconnecting = 1,
		
		/// <summary> The channel is connected. </summary>
		Connected = 2,
		/// <summary> Same as <see cref="Disconnected"/>. </summary>
		NotConnected = Disconnected,
		/// <summary> No connection has been attempted yet. </summary>
		Undefined = 3,
		/// <summary> The first connection is being established. </summary>
		InitialConnect = 4,
		/// <summary> The channel is connected and the machine configuration is loaded. </summary>
		ConnectedWithConfiguration = 5
	}
}
