using System;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary> Defines remote communication for the PAL+Service (machine). </summary>
	public interface IMachineRemoteService : IService
	{
		/// <summary> Occurs when the service connection state changes. </summary>
		event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
		
		/// <summary> Occurs when the PAL+Service provides a progress notification on the connection. </summary>
		event EventHandler<ConnectionProgressEventArgs> ConnectionProgressUpdated;
		
		/// <summary> Queries server availability.</summary>
		ClientCheckResult CheckAvailability(string host, int port, string role);
		/// <summary>
		/// Same check as the overload above, but also returns server-provided information text
		/// through the out parameter.
		/// </summary>
		ClientCheckResult CheckAvailability(string host, int port, string role, out string information);
		
		/// <summary> Connect to a remote PAL+Service. </summary>
		void Connect(string host, int port, string role, string description);
		
		/// <summary> Disconnect from the current remote service. </summary>
		void Disconnect();
		
		/// <summary> If true, indicates that a PAL+Service instance is contacted and ready to receive communication. </summary>
		bool IsConnected { get; }
		
		/// <summary> Determines the current connection state. As a client this property can be read at any time. </summary>
		ConnectionState ConnectionState { get; }
		
		/// <summary> Represents the availability and error state of our communcation channel. This includes a retry scenario where we
		///           aren't technically disconnected. Since we allow the communication channel to reconnect in certain scenarios, this
		///           attribute isn't equivalent to <see cref="ConnectionState" />. The latter indicates if we're currently connected,
		///           disconnected or trying to reconnect. In addition to that, the channel might become faulted, meaning its communication
		///           state might change to faulted even if we're trying to recover. The <see cref="ChannelState" /> reflects the channel state
		///           as provided by the channel itself, the <see cref="ConnectionState" /> is our own logic transforming a channel state to
		///           the state required by our original API design. </summary>
		ChannelState ChannelState { get; }
		
		/// <summary> Retrieves the remote endpoint address used for the current connection.</summary>
		Uri ConnectedEndpoint { get; }
		
		/// <summary> If true, the client object is going to automatically reconnect after a connection failure. </summary>
		/// <seealso cref="ChannelState" />
		/// <seealso cref="ConnectionState" />
		bool AutoReconnect { get; set; }
		
		/// <summary>
		/// Registers a consumer for events of the given type; the consumer receives the message and
		/// its arguments.
		/// </summary>
		void RegisterEventConsumer(string type, Action<object, object> consumer);
		/// <summary>
		/// Removes the consumer registered for the given event type.
		/// </summary>
		void UnregisterEventConsumer(string type);
		
		/// <summary> Gets the factory used to create transport bindings and endpoint addresses. </summary>
		ITransportFactory TransportFactory { get; }
		
		/// <summary> Returns the shared context for the current connection. The context provides the status
		///           of the currently established connection. </summary>
		/// <seealso cref="IConnectionContext" />
		IConnectionContext ConnectionContext { get; }
	}
}
