/*
 * Forwards each log message to the given logger and also appends it, prefixed by its level, to one
 * process-wide buffer, so a run's messages can be collected as text. Init clears the buffer, and
 * GetString returns everything added since. The buffer is static, so every caller in the process
 * writes into the same one.
 */
using Sage.Common.Logging;
using System;
using System.Text;

namespace CalbeLorAdmin.AddOns
{
    internal static class ResultLogger
    {
        private static StringBuilder _sb = new StringBuilder();

        internal static void Init()
        {
            _sb.Clear();
        }

        internal static string GetString()
        {
            return _sb.ToString();
        }

        /// <summary>
        /// The format string is applied twice, once by the logger and once here; a format whose
        /// placeholders args cannot fill throws FormatException from string.Format after the
        /// message has already gone to the logger.
        /// </summary>
        internal static void DebugFormat(ILogger logger, string format, params object[] args)
        {
            logger.DebugFormat(format, args);
            string s = string.Format(format, args);
            _sb.AppendLine("DEBUG: " + s);
        }

        internal static void Debug(ILogger logger, string msg)
        {
            logger.Debug(msg);
            _sb.AppendLine("DEBUG: " + msg);
        }

        internal static void InfoFormat(ILogger logger, string format, params object[] args)
        {
            logger.InfoFormat(format, args);
            string s = string.Format(format, args);
            // Level tags are padded to the same width, so buffered INFO and WARN lines align with
            // DEBUG and ERROR lines.
            _sb.AppendLine("INFO:  " + s);
        }

        internal static void Info(ILogger logger, string msg)
        {
            logger.Info(msg);
            _sb.AppendLine("INFO:  " + msg);
        }

        internal static void WarnFormat(ILogger logger, string format, params object[] args)
        {
            logger.WarnFormat(format, args);
            string s = string.Format(format, args);
            _sb.AppendLine("WARN:  " + s);
        }

        internal static void Warn(ILogger logger, string msg)
        {
            logger.Warn(msg);
            _sb.AppendLine("WARN:  " + msg);
        }

        internal static void ErrorFormat(ILogger logger, string format, params object[] args)
        {
            logger.ErrorFormat(format, args);
            string s = string.Format(format, args);
            _sb.AppendLine("ERROR: " + s);
        }

        internal static void Error(ILogger logger, string msg)
        {
            logger.Error(msg);
            _sb.AppendLine("ERROR: " + msg);
        }

        /// <summary>
        /// The buffer keeps only the exception's Message, not its type or any inner exceptions.
        /// </summary>
        internal static void Error(ILogger logger, string msg, Exception ex)
        {
            logger.Error(msg, ex);
            _sb.AppendLine("ERROR: " + msg + ", " + ex.Message);
        }

        internal static void UnhandledException(ILogger logger, Exception ex)
        {
            logger.UnhandledException(ex);
            _sb.AppendLine("ERROR: " + ex.Message);
        }

    }
}
