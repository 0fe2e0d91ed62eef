// Stand-in for the accounting host's logging framework (Sage.Common.Logging): a logger named after the class
// that asks for it, writing to System.Diagnostics.Trace. Partial, so that each part can add the members it calls.
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Sage.Common.Logging
{
    public partial interface ILogger
    {
        void Debug(string message);

        void Error(string message, Exception exception);
    }

    public static partial class LoggingManager
    {
        /// <summary>A logger named after the class whose static initialiser or method calls this.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILogger GetLoggerForCurrentType()
        {
            Type caller = new StackFrame(1, false).GetMethod().DeclaringType;
            return new TraceLogger(caller != null ? caller.FullName : string.Empty);
        }
    }

    internal partial class TraceLogger : ILogger
    {
        private readonly string name;

        internal TraceLogger(string name)
        {
            this.name = name;
        }

        private void Write(string level, string message)
        {
            Trace.WriteLine(string.Format("{0:O} {1} {2}: {3}", DateTime.Now, level, name, message));
        }

        public void Debug(string message)
        {
            Write("DEBUG", message);
        }

        public void Error(string message, Exception exception)
        {
            Write("ERROR", exception == null ? message : message + ": " + exception);
        }
    }
}
