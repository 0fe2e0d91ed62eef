using System;
using System.Threading;
namespace Sysalin.WCFX.Channels
{
	static class WaitHandleHelper
	{
		public static bool WaitOne(WaitHandle waitHandle, TimeSpan timeout)
		{
			// The cast truncates fractions, so 1.9 ms waits 1 ms.
			return WaitOne(waitHandle, timeout == TimeSpan.MaxValue ? Timeout.Infinite : (int)timeout.TotalMilliseconds);
        }

		public static bool WaitOne(WaitHandle waitHandle, int timeout)
		{
			return waitHandle.WaitOne(timeout, false);
        }
    }
}
