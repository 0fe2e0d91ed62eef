// Stand-in for the accounting host's diagnostics (Sage.Common.Logging): the process's managed memory, for log lines.
using System;

namespace Sage.Common.Logging
{
    public static class MemoryCounters
    {
        public static string GetPrivateManagedMBMessage()
        {
            return string.Format("ManagedMB={0:F1}", GC.GetTotalMemory(false) / (1024.0 * 1024.0));
        }
    }
}
