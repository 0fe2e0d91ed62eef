using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation.Direct;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Activities;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Driver.Direct
{
    /// <summary>
    /// A named group of Activities that are executed together
    /// </summary>
    public class ActivityBatch : IActivityBatch, IEnumerable<IActivity>
    {
        /// <summary>
        /// Null until the batch is executed; IsCompelete and Results both depend on it.
        /// </summary>
        internal IAsyncResult SyncToken;

        /// <summary>
        /// Initial capacity of 5 only; the list grows as needed.
        /// </summary>
        private List<IActivity> activities = new List<IActivity>(5);

        /// <summary>
        /// Creates an empty batch with the given name
        /// </summary>
        public ActivityBatch(string name)
        {
            // A name is required; a batch with no activities is allowed.
            if (name == null)
                throw new ArgumentNullException(nameof(name));

            this.Name = name;
        }

        /// <summary>
        /// Creates a batch with the given name holding the given activities
        /// </summary>
        public ActivityBatch(string name, IEnumerable<IActivity> activities) : this(name)
        {
            if (activities == null)
                throw new ArgumentNullException(nameof(activities));

            AddRange(activities);
        }

        /// <see cref="IActivityBatch.Name" />
        public string Name { get; private set; }

        /// <summary>
        /// True once the batch has been executed and its execution has completed
        /// </summary>
        public bool IsCompelete
        {
            get
            {
                // Never executed counts as not complete.
                if (SyncToken == null) return false;
                return SyncToken.IsCompleted;
            }
        }

        /// <summary>
        /// Removes all activities and forgets any previous execution
        /// </summary>
        public void Clear()
        {
            // Resetting SyncToken makes Results throw again and IsCompelete false until the batch
            // is re-executed.
            activities.Clear();
            SyncToken = null;
        }

        internal void UpdateResults(DirectExecutionSession session, IEnumerable<IActivityResultData> results)
        {
            // Results are matched by position: the k-th result belongs to the k-th activity. More
            // results than activities throws ArgumentOutOfRangeException; fewer leave later
            // activities unchanged. Each activity must be an Activity, or the cast throws
            // InvalidCastException.
            int index = 0;
            foreach (var resultData in results)
            {
                var activity = (Activity) activities[index++];
                // A description name that differs from the activity's throws DriverException;
                // activities before it are already updated.
                if (!activity.Description.Equals(resultData.ActivityDescription.DescriptionName))
                {
                    throw new DriverException(string.Concat(new object[] { "Activity Batch Result mismatch ", activity.Description, " ", resultData.ActivityDescription }));
                }
                session.UpdateResult(activity, resultData);
            }
        }

        /// <summary>
        /// The number of activities in the batch
        /// </summary>
        public int Count { get { return activities.Count; } }

        /// <summary>
        /// Add and AddRange do no null or duplicate checks.
        /// </summary>
        public void Add(IActivity activity) { activities.Add(activity); }

        public void AddRange(IEnumerable<IActivity> collection) { activities.AddRange(collection); }

        public bool Contains(IActivity activity) { return activities.Contains(activity); }

        public bool Remove(IActivity activity) { return activities.Remove(activity); }

        /// <summary>
        /// The results of the executed activities
        /// </summary>
        public IEnumerable<IActivityResult> Results
        {
            get
            {
                // Because this is an iterator, the check runs when enumeration starts, not when
                // the property is read.
                if (SyncToken == null)
                    throw new DriverOperationFailedException("The ActivityBatch has not been executed. Use the DirectService's Session ExecuteActivityBatch to execute a Batch.");

                foreach (var activity in activities)
                {
                    // Yields from the current list, so activities added after execution appear
                    // too.
                    yield return activity.Result;
                }
            }
        }

        public IEnumerator<IActivity> GetEnumerator() { return activities.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return activities.GetEnumerator(); }

        public override string ToString()
        {
            return string.Format("[ActivityBatch:{0} ({1})]", Name, Count);
        }
    }
}
