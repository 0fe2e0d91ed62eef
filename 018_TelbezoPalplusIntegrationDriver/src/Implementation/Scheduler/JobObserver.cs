/*
 * Watches a fixed set of scheduled jobs through the scheduler's JobUpdated event, which the
 * constructor subscribes to. An update is forwarded to the observer's own JobUpdated subscribers
 * when its job is still pending or when it reports a skipped sample or an aborted or terminated
 * sequence. Each completed update removes its job from the pending set. Wait returns once all jobs
 * are done and a completed update reports a terminated sequence, which also unsubscribes from the
 * scheduler. MethodPersistance is a data-contract holder for a method name, its values and a
 * script document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml.Linq;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Scheduled;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Scheduler
{
    public class JobObserver : IPalPlusJobObserver, IEnumerable<string>
    {
        IPalPlusSchedulerService scheduler;
        /// <summary>
        /// Manual reset: once set it stays set, so every later Wait returns at once.
        /// </summary>
        ManualResetEvent waitHandle = new ManualResetEvent(false);

        HashSet<string> remainingUncompletedIDs;
        List<IPalPlusJobInfo> jobs;
        List<string> jobIDs;
        public IEnumerable<IPalPlusJobInfo> Jobs { get { return jobs; } }
        public IEnumerable<string> JobIDs { get { return jobIDs; } }

        internal JobObserver(IPalPlusSchedulerService scheduler, IEnumerable<IPalPlusJobInfo> jobs)
        {
            if (scheduler == null)
                throw new ArgumentNullException("scheduler");
            if (jobs == null)
                throw new ArgumentNullException("jobs");

            this.scheduler = scheduler;
            this.jobs = jobs.ToList();
            jobIDs = jobs.Select(j => j.JobId).ToList();
            // Duplicate IDs collapse in the set: for IDs a, a, b, completion of a and b is enough,
            // while JobIDs still lists all three.
            this.remainingUncompletedIDs = new HashSet<string>(jobIDs);

            scheduler.JobUpdated += new EventHandler<JobEventArgs>(scheduler_JobUpdated);
        }

        ~JobObserver()
        {
            scheduler.JobUpdated -= new EventHandler<JobEventArgs>(scheduler_JobUpdated); 
        }


        event EventHandler<JobEventArgs>  jobUpdated;
        public event EventHandler<JobEventArgs> JobUpdated
        {
            // Synchronized locks the observer instance during add and remove.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                jobUpdated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                jobUpdated -= value;
            }
        }

        void scheduler_JobUpdated(object sender, JobEventArgs e)
        {
            var info = e.JobInfo;
            // Flagged updates are forwarded even for jobs that have already completed or do not
            // belong to this observer.
            if (jobUpdated != null)
                if (remainingUncompletedIDs.Contains(info.JobId) || info.SkippedSample || info.SequenceAborted || info.SequenceTerminated)              
                   jobUpdated(this, e);

            if (info.HasCompleted)
            {
                //housekeeping
                remainingUncompletedIDs.Remove(info.JobId);

                //test if we are done to signal to exit wait method.
                if (HasCompleted)
                {
                    // If the last job completes without SequenceTerminated, Wait keeps blocking
                    // until a later completed update with that flag arrives, since the pending set
                    // stays empty.
                    if (info.SequenceTerminated)
                    {
                        waitHandle.Set();
                        scheduler.JobUpdated -= scheduler_JobUpdated;
                    }           
                }
            }
        }

        #region IScheduleObserver Members

        public bool HasCompleted
        {
            // True at once for an empty job list, though Wait still needs a terminated sequence.
            get { return remainingUncompletedIDs.Count == 0; }
        }

        public void Wait()
        {
            waitHandle.WaitOne();           
        }

        #endregion

        #region IEnumerable<String> Members

        public IEnumerator<string> GetEnumerator()
        {
            return jobIDs.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return jobIDs.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Used for persistance
    /// </summary>
    [DataContract]
    internal class MethodPersistance
    {
        internal MethodPersistance() { }

        internal MethodPersistance(string methodName)
        {
            MethodName = methodName;
        }

        [DataMember]
        public string MethodName { get; internal set; }

        [DataMember]
        public IDictionary<string, object> MethodValues { get; internal set; }

        [DataMember]
        public XDocument ScriptDocument { get; set; }
    }
}
