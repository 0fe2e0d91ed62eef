using System;

namespace Sysalin.WebSockets
{
	public class WebSocketUsernamePasswordCredentials
	{
		public string Username { get; set; }

		public string Password { get; set; }

		/// <summary>
		/// Whether there is a user name to answer a login challenge with.
		/// </summary>
		internal bool Check()
		{
			return !String.IsNullOrEmpty(Username);
		}
	}
}
