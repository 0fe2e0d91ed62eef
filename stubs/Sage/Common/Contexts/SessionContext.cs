// Stand-in for the accounting host's session contexts (Sage.Common.Contexts): the session a thread works in,
// carried over to worker threads with ThreadSessionContext.
using System;
using System.Collections.Generic;

namespace Sage.Common.Contexts
{
    public class SessionContext
    {
        [ThreadStatic]
        private static SessionContext _current;

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>The thread's session; a new one is started where the thread has none.</summary>
        public static SessionContext Context
        {
            get { return _current ?? (_current = new SessionContext()); }
        }

        /// <summary>The thread's session, or null.</summary>
        public static SessionContext TryGetContext
        {
            get { return _current; }
        }

        public object this[string key]
        {
            get { object value; return _values.TryGetValue(key, out value) ? value : null; }
            set { _values[key] = value; }
        }

        internal static SessionContext Swap(SessionContext context)
        {
            SessionContext previous = _current;
            _current = context;
            return previous;
        }
    }

    /// <summary>Makes a session the current thread's until disposed.</summary>
    public sealed class ThreadSessionContext : IDisposable
    {
        private readonly SessionContext _previous;

        public ThreadSessionContext(SessionContext context)
        {
            _previous = SessionContext.Swap(context);
        }

        public void Dispose()
        {
            SessionContext.Swap(_previous);
        }
    }
}
