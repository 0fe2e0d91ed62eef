/*
 * Contract for a listener that takes over accepted ConnectionStream objects for its ListenUri,
 * plus a callback type that receives a via Uri.
 */
using System;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX.Channels.Activation
{
	internal interface IConnectionListener
	{
		void AcceptConnection(ConnectionStream stream);
		Uri ListenUri { get; }
	}

	internal delegate void OnViaActivateCallback(Uri via);
}
