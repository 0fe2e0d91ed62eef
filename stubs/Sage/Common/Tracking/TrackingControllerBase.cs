// Stand-in for the accounting host's usage analytics (Sage.Common.Tracking): the updates are written to the trace.
using System.Diagnostics;

namespace Sage.Common.Tracking
{
    public enum TrackingUpdateType
    {
        MMSDownloadsConfiguration,
        Cyralia
    }

    public abstract class TrackingControllerBase
    {
        public static void UpdateAnalytics(TrackingUpdateType type, object[] data)
        {
            Trace.WriteLine(string.Format("Analytics {0}: {1}", type, data != null && data.Length > 0 ? data[0] : null));
        }
    }
}
