/*
 * Disposable observer, started and stopped on its own, that begins and ends observing a given
 * machine webservice client proxy.
 */
using System;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	interface IChannelObserver : IDisposable
	{
		void Start();
		void Stop();
		
		void BeginObserve(PalPlusMachineWebserviceSoapClient clientProxy);
		void EndObserve(PalPlusMachineWebserviceSoapClient clientProxy);
	}
}
