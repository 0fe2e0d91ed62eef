using Sysalin.Utils;
using System;

namespace Sysalin.WebSockets
{
	internal delegate void OnHandshakeDelegate(WebSocketHandshake handshake);

	/// <summary>
	/// What one side of an opening handshake offered. A handler refuses the connection by clearing
	/// Accept; what it leaves in Context becomes the connection's Context.
	/// </summary>
	public class WebSocketHandshake
	{
		public WebSocketHandshake(Uri uri)
		{
			Uri = uri;
			Accept = true;
		}

		public Uri Uri { get; private set; }

		public string Origin { get; set; }

		public string Protocol { get; set; }

		public string Extensions { get; set; }

		public bool Accept { get; set; }

		public object Context { get; set; }
	}
}
