using Sage.Common.Logging;

namespace CalbeLor.Admin.Common
{
    /// <summary>Base of the admin services: the logger of the service class <typeparamref name="T"/>.</summary>
    public abstract class ServiceBase<T>
    {
        protected static readonly ILogger Log = LoggingManager.GetLoggerForCurrentType();
    }
}
