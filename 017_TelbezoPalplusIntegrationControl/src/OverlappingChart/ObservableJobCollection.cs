/*
 * Observable job list that can add many jobs with one change notification instead of one per item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    public class ObservableJobCollection : ObservableCollection<JobViewModel>
    {
        public void AddRange(IEnumerable<JobViewModel> jobs)
        {
            // Throws when called from inside a CollectionChanged handler while the change cannot
            // be made safely, as for single adds.
            CheckReentrancy();
            // Count before adding is the start index reported in the Add event, e.g. 3 existing
            // jobs plus 2 new gives start index 3.
            int index = Count;
            List<JobViewModel> added = new List<JobViewModel>(jobs);

            foreach (JobViewModel item in added)
            {
                // Items is written directly so no per-item notifications are raised.
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // The event reports the same items that were added, taken from a single enumeration of jobs.
            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                added, index));
        }
    }
}
