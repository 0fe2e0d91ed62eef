/*
 * Hands out IServiceFactory instances: the remote methods build a RemoteMachineServiceFactory over
 * a transport (HTTP when none is given), optionally tagged with a client id. The offline methods
 * build an OfflineMachineServiceFactory, optionally with an activity execution delay.
 */
using Telbezo.Palplus.PalPlusApi.Offline;
using Telbezo.Palplus.PalPlusApi.Remote;
using System;

namespace Telbezo.Palplus.PalPlusApi
{
	public class PalPlusMachineServiceFactory
	{
		/// <summary>
		/// The private constructor means the class is only used through its static methods.
		/// </summary>
		private PalPlusMachineServiceFactory()
		{
		}

		public static IServiceFactory CreateRemote()
		{
			return CreateRemote(TransportProtocol.Http);
		}


		public static IServiceFactory CreateRemote(TransportProtocol transport)
		{
			return new RemoteMachineServiceFactory(transport);
		}

		public static IServiceFactory CreateRemote(TransportProtocol transport, Guid clientId)
		{
			return new RemoteMachineServiceFactory(transport, clientId);
		}

		public static IServiceFactory CreateOffline()
		{
			return new OfflineMachineServiceFactory();
		}

		public static IServiceFactory CreateOffline(TimeSpan? activityExecutionTimeDelay)
		{
			return new OfflineMachineServiceFactory(activityExecutionTimeDelay);
		}
	}
}
