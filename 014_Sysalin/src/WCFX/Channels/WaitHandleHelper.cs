using System;
using System.Threading;
namespace Sysalin.WCFX.Channels
{
	static class WaitHandleHelper
	{
		public static bool WaitOne(WaitHandle waitHandle, TimeSpan timeout)
		{
			// The cast truncates fractions, so 1.9 ms waits 1 ms; int.MaxValue ms or more
			// (TimeSpan.MaxValue among them) waits without limit.
			return WaitOne(waitHandle, timeout.TotalMilliseconds >= int.MaxValue ? Timeout.Infinite : (int)timeout.TotalMilliseconds);
        }

		public static bool WaitOne(WaitHandle waitHandle, int timeout)
		{
			return waitHandle.WaitOne(timeout, false);
        }
    }
}
