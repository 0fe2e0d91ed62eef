namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary> Represents the state of a communication channel as reported
	///           by the channel itself. </summary>
	public enum ChannelState
	{
		/// <summary> The channel has been closed. </summary>
		Closed = 0,
		
		/// <summary> The channel has encountered an error. </summary>
		Faulted = 1,
		
		/// <summary> Some part of the opening process has been completed but the object is not yet in the Opened state. </summary>
		Opening = 2,
		
		/// <summary> The object can send and receive messages. </summary>
		Opened = 3,
		
		/// <summary> The object is in the process of transitioning from the Opened to the Closed state. </summary>
		Closing = 4,
		/// <summary> Same as <see cref="Opened"/>. </summary>
		Open = Opened,
		/// <summary> Same as <see cref="Closed"/>. </summary>
		Close = Closed,
		/// <summary> No channel exists. </summary>
		None = 5
	}
}
