/*
 * HTTP listener contract: each request reader is dispatched to it and a bool comes back, and the
 * listener exposes its Uri and its stream upgrade and security providers.
 */
using System;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
	internal interface IHttpListener
	{
		bool DispatchRequest(HttpRequestReader reader);
		Uri Uri { get; }
		StreamUpgradeProvider StreamUpgradeProvider { get; }
		TransportSecurityProvider SecurityProvider { get; }
	}
}
