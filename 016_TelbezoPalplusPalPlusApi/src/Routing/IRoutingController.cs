/*
 * Exposes a client id, a maintenance access check, and separate incoming and outgoing transport
 * factories.
 */
using System;
using Telbezo.Palplus.PalPlusApi.Remote;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	public interface IRoutingController
	{
		Guid ClientId { get; }
		bool AllowMaintenanceAccess(bool verifyLock);
		
		ITransportFactory GetIncomingTransport();
		ITransportFactory GetOutgoingTransport();
	}
}
