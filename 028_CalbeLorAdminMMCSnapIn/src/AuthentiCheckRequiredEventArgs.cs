using System;

namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
	/// Arguments of the AuthentiCheckRequired event; the event carries no data beyond its sender.
	/// </summary>
	public class AuthentiCheckRequiredEventArgs : EventArgs
	{
	}
}
