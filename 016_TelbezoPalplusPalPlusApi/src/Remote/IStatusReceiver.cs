/*
 * Disposable status receiver with separate connect/disconnect and start/stop operations.
 */
using System;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	public interface IStatusReceiver : IDisposable
	{
		void Connect();
		void Disconnect();
		void Start();
		void Stop();
	}
}
