/*
 * Acts as a control data source backed by an offline service factory rather than a live machine.
 * The constructor turns on a one-second activity-simulation delay. `Connect` waits one second
 * before reporting the source as connected.
 */
using System;
using Telbezo.Palplus.Integration.Controls;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusApi.Offline;
using System.Threading;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls
{
	internal class ConfigurationOfflineDataSource : IControlDataSource
	{
		private readonly IServiceFactory serviceFactory;
		private readonly IMachineOfflineService offlineService;

		public ConfigurationOfflineDataSource(IServiceFactory offlineServiceFactory)
		{
			this.serviceFactory = offlineServiceFactory;
			this.offlineService = serviceFactory.GetService<IMachineOfflineService>();

			// The cast assumes this exact offline implementation; any other
			// `IMachineOfflineService` throws `InvalidCastException`.
			var offlinePalPlusMachineService = (OfflinePalPlusMachineService)offlineService;
			offlinePalPlusMachineService.ActivityExecutionSimulationDelayTime = TimeSpan.FromSeconds(1);

		}

		public IServiceFactory GetServices()
		{
			return serviceFactory;
		}

		public void Connect()
		{
			// Blocks the calling thread for one second before the source reports itself connected.
			Thread.Sleep(1000);
			isConnected = true;
		}

		public void Disconnect()
		{
			isConnected = false;
		}

		private bool isConnected;

		public bool IsConnected
		{
			get { return isConnected; }
		}
	}
}
