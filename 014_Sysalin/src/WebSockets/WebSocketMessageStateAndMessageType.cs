namespace Sysalin.WebSockets
{
	public enum WebSocketMessageState
	{
		/// <summary>
		/// Members are listed in lifecycle order: Created, then Read, then Closed.
		/// </summary>
		Created,
		Read,
		Closed
	}

	public enum WebSocketMessageType
	{
		Text,
		Binary,
		Custom
	}
}
