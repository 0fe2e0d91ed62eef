/*
 * Shares one port manager per URI authority (host and port) among HTTP listeners through a static
 * dictionary. OpenEndpoint creates, configures and opens a manager on first use. Every listener,
 * including later ones, must then carry the same security provider. CloseEndpoint unregisters the
 * listener and, once no endpoints remain, closes the manager and removes it, so the next open
 * builds a new one.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
	internal class HttpPortBase<THttpPortManager> where THttpPortManager : HttpPortManager, new()
	{
		public static void OpenEndpoint(IHttpListener listener)
		{
			Uri uri = listener.Uri;
			THttpPortManager port;
			bool exists = _ports.TryGetValue(uri.Authority, out port);

			if (exists == false)
			{
				port = new THttpPortManager();
				port.BaseUri = new Uri(uri.Scheme + "://" + uri.Authority);
				_ports[uri.Authority] = port;
				port._securityProvider = listener.SecurityProvider;
				port._streamUpgradeProvider = listener.StreamUpgradeProvider;
				port.Open();
			}

			// A newly created port always passes this check. The stream upgrade provider is not
			// compared.
			exists = port._securityProvider == listener.SecurityProvider;

			if (!exists)
			{
				throw new InvalidOperationException(String.Format("The address '{0}' is already used by secure endpoint and cannot be shared.", uri.Host));
			}

			port.RegisterEndpoint(listener);
		}

		public static void CloseEndpoint(IHttpListener listener)
		{
			Uri uri = listener.Uri;
			THttpPortManager port;

			if (_ports.TryGetValue(uri.Authority, out port))
			{
				port.UnregisterEndpoint(listener);
				if (port.EndpointCount == 0)
				{
					port.Close();

					_ports.Remove(uri.Authority);
				}
			}
		}


		/// <summary>
		/// Static in a generic type, so each closed instantiation such as HttpPort has its own
		/// dictionary.
		/// </summary>
		private static Dictionary<String, THttpPortManager> _ports = new Dictionary<String, THttpPortManager>();
	}

	internal sealed class HttpPort : HttpPortBase<HttpExclusivePortManager> { }
}
