/*
 * Runs a callback once on a dedicated thread, passing it the state given to Start. Any exception
 * the callback throws is caught and discarded, so the exception does not escape the thread.
 */
using System;
using System.Threading;

namespace Sysalin.Utils
{
    internal sealed class ExtendedThread
    {
        Thread _thread;
        WaitCallback _callback;
        Object _state;

        public ExtendedThread(WaitCallback callback)
        {
            _callback = callback;
            _thread = new Thread(new ThreadStart(ThreadStart));
        }

        private void ThreadStart()
        {
            if (_callback != null)
            {
                try
                {
                    _callback(_state);
                }
                catch
                {
                }
            }
        }

        public void Start(object state)
        {
            // The state is stored before the thread starts, so ThreadStart reads it on the new
            // thread.
            _state = state;
            _thread.Start();
        }
    }
}
