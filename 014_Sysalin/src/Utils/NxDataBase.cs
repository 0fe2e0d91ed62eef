using Sysalin.Messaging.Properties;
using Sysalin.GZip;
using System.Security.Cryptography;
using System.ServiceModel;
using Sysalin.FastInfoset.Serializers;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using Stat = Sysalin.Messaging.StatisticsSupport;
using Sr = Sysalin.Messaging.Counters.ServicePerformanceCounters;
using Ss = Sysalin.Messaging.Counters.SessionPerformanceCounters;
using Co = Sysalin.Messaging.Counters.OperationPerformanceCounters;

namespace Sysalin.Utils
{
    /// <summary>
    /// Reports bytes read through a ByteCounterStream; the sender is passed so one handler can
    /// serve several streams.
    /// </summary>
    public delegate void BytesReadCallback(Utils.ByteCounterStream sender, long byteRead);
}
