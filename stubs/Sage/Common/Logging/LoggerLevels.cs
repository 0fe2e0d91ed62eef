// Stand-in for the accounting host's logging framework (Sage.Common.Logging): the levels and formatted
// forms the add-on installer calls, and the correlation scope it opens per activity.
using System;

namespace Sage.Common.Logging
{
    public partial interface ILogger
    {
        void Debug(string message, Exception exception);

        void DebugFormat(string format, params object[] args);

        void Info(string message);

        void InfoFormat(string format, params object[] args);

        void Warn(string message);

        void WarnFormat(string format, params object[] args);

        void Error(string message);

        void ErrorFormat(string format, params object[] args);

        void UnhandledException(Exception exception);
    }

    internal partial class TraceLogger
    {
        public void Debug(string message, Exception exception)
        {
            Write("DEBUG", message + ": " + exception.Message);
        }

        public void DebugFormat(string format, params object[] args)
        {
            Write("DEBUG", string.Format(format, args));
        }

        public void Info(string message)
        {
            Write("INFO", message);
        }

        public void InfoFormat(string format, params object[] args)
        {
            Write("INFO", string.Format(format, args));
        }

        public void Warn(string message)
        {
            Write("WARN", message);
        }

        public void WarnFormat(string format, params object[] args)
        {
            Write("WARN", string.Format(format, args));
        }

        public void Error(string message)
        {
            Write("ERROR", message);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            Write("ERROR", string.Format(format, args));
        }

        public void UnhandledException(Exception exception)
        {
            Write("FATAL", exception.ToString());
        }
    }

    /// <summary>Logs the start and end of one activity.</summary>
    public sealed class CorrelationItem : IDisposable
    {
        private readonly ILogger _logger;
        private readonly string _activity;

        public CorrelationItem(ILogger logger, string activity)
        {
            _logger = logger;
            _activity = activity;
            _logger.Debug("Begin " + activity);
        }

        public void Dispose()
        {
            _logger.Debug("End " + _activity);
        }
    }
}
