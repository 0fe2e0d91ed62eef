using System.Diagnostics;

namespace Sysalin.WCFX
{
    /// <summary>
    /// The trace source of the WCF transports; its listeners and switch come from the
    /// system.diagnostics section under the name "Sysalin.WCFX".
    /// </summary>
    internal static class WCFXTrace
    {
        public static readonly TraceSource Source = new TraceSource("Sysalin.WCFX");
    }
}
