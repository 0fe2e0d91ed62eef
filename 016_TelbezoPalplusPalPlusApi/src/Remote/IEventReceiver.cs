/*
 * Public disposable event receiver that exposes only Start and Stop.
 */
using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	public interface IEventReceiver : IDisposable
	{
		void Start();
		void Stop();
	}
}
