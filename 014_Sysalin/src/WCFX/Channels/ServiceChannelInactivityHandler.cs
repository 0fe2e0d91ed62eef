/*
 * Closes SOAP TCP connections that stay idle for a set number of minutes. CreateConnection sets a
 * connection's counter to its timeout in minutes and queues a weak reference to it. While the
 * queue holds entries, a one-minute timer decrements each live, active connection's counter and
 * drops collected or inactive ones. Connections whose counter is down to zero go to KillDead on
 * another thread, which re-queues them if the counter has been raised since and closes them
 * otherwise. The queue doubles as the lock guarding timer restarts.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    internal static class ServiceChannelInactivityHandler
    {

        public static SoapTcpConnection CreateConnection(int inactivityTimeoutMinutes)
        {
            SoapTcpConnection conn = new SoapTcpConnection();

            // Example: a 2-minute timeout gives counter 2; two ticks take it to 1 and then 0, and
            // the third tick hands it to KillDead, so an untouched connection closes after about
            // three minutes.
            conn.InactivityTimeoutMinutes = conn.InactivityCounter = inactivityTimeoutMinutes;

            lock (_connections)
            {
                // An empty queue means the timer is suspended or not yet created, so the first
                // registration restarts it.
                if (_connections.Count == 0)
                    StartTimer();

                _connections.Enqueue(new WeakReference(conn));
            }

            return conn;
        }

        private static void StartTimer()
        {
            if (_timer == null)
                _timer = new Timer(new TimerCallback(TimerTask), null, 60000, 60000);
            else
                _timer.Change(60000, 60000);
        }

        private static void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        private static void TimerTask(object state)
        {
            try
            {
                List<SoapTcpConnection> deadConnections = new List<SoapTcpConnection>();
                Queue<WeakReference> newRefs = new Queue<WeakReference>();

                lock (_connections)
                {
                    WeakReference[] refs = _connections.ToArray();

                    foreach (WeakReference connRef in refs)
                    {
                        // Weak references let unused connections be collected; collected or
                        // inactive connections are not copied to newRefs and so leave the queue.
                        if (connRef.IsAlive)
                        {
                            SoapTcpConnection connection = connRef.Target as SoapTcpConnection;

                            if (connection != null)
                            {
                                if (connection.Active)
                                {
                                    if (connection.InactivityCounter <= 0)
                                        deadConnections.Add(connection);
                                    else
                                    {
                                        connection.InactivityCounter--;
                                        newRefs.Enqueue(connRef);
                                    }
                                }
                            }
                        }
                    }

                    // The queue is rebuilt from survivors only; dead connections stay out of it
                    // while KillDead decides their fate.
                    _connections.Clear();
                    foreach (WeakReference connRef in newRefs)
                        _connections.Enqueue(connRef);

                    if (deadConnections.Count > 0)
                    {
                        // If the thread pool refuses the work item, a dedicated thread runs
                        // KillDead instead.
                        if (!ThreadPool.QueueUserWorkItem(new WaitCallback(KillDead), deadConnections))
                        {
                            ExtendedThread thread = new ExtendedThread(new WaitCallback(KillDead));
                            thread.Start(deadConnections);
                        }
                    }

                    // With no survivors the timer is suspended; the next enqueue from
                    // CreateConnection or KillDead restarts it.
                    if (newRefs.Count == 0)
                        _timer.Change(Timeout.Infinite, Timeout.Infinite);
                }

                GC.Collect();
            }
            catch
            {
            }
        }

        static void KillDead(object state)
        {
            try
            {
                List<SoapTcpConnection> deadConnections = state as List<SoapTcpConnection>;

                foreach (SoapTcpConnection connection in deadConnections)
                {
                    // A counter above zero means something raised it after the tick, so the
                    // connection is re-queued instead of closed.
                    if (connection.InactivityCounter > 0)
                    {
                        lock (_connections)
                        {
                            if (_connections.Count == 0)
                                StartTimer();

                            _connections.Enqueue(new WeakReference(connection));
                        }
                    }
                    else
                    {
                        try
                        {
                            if (connection.Active)
                                connection.Close();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private static Queue<WeakReference> _connections = new Queue<WeakReference>();
        private static Timer _timer;
    }
}
