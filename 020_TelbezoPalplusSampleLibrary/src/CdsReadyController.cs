/*
 * Tracks which client ids are busy in one shared instance and wakes a waiting thread whenever that
 * set changes. SetCdsReady edits the set under a lock and signals an auto-reset event,
 * WaitForChangeOfCdsReady blocks on it, and AbortWaitForChangeOfCdsReady signals it without
 * changing state. Each signal releases at most one waiter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Telbezo.Palplus.SampleLibrary
{
    public class CdsReadyController
    {
        private static readonly CdsReadyController instance = new CdsReadyController();
        /// <summary>
        /// Holds busy ids; any id not listed counts as ready.
        /// </summary>
        private readonly IList<String> busyCds = new List<String>();
        private readonly AutoResetEvent waitForCdsReadyChange = new AutoResetEvent(false);


        private CdsReadyController() { }

        public static CdsReadyController Instance()
        {
            return instance;
        }

        public bool IsCdsReady(String clientId)
        {

                lock (this)
                {

                    return (!busyCds.Contains(clientId));

                }

        }

        public void SetCdsReady(String clientId, bool state)
        {

                lock (this)
                {

                    if (state)
                    {

                        // Removing an id that is not listed changes nothing, but the event is
                        // still signalled.
                        busyCds.Remove(clientId);
                        waitForCdsReadyChange.Set();

                    }
                    else
                    {

                        // An id already busy returns early, so it is never added twice and no
                        // signal is sent.
                        if (!IsCdsReady(clientId))
                        {

                            return;

                        }
                        busyCds.Add(clientId);
                        waitForCdsReadyChange.Set();
                    }

                }

        }

        public void WaitForChangeOfCdsReady()
        {
                waitForCdsReadyChange.WaitOne();
        }

        public void AbortWaitForChangeOfCdsReady(String clientId)
        {
            if (String.IsNullOrEmpty(clientId))
            {
                // Empty ids are also rejected with this exception.
                throw new ArgumentNullException("clientId");
            }
            waitForCdsReadyChange.Set();

        }

    }

}
