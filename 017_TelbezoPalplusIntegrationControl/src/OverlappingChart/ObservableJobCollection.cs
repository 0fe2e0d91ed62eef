using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    public class ObservableJobCollection : ObservableCollection<JobViewModel>
    {
        /// <summary>
        /// Adds all jobs but raises one collection notification instead of one per item.
        /// </summary>
        public void AddRange(IEnumerable<JobViewModel> jobs)
        {
            CheckReentrancy();
            // The start index is taken before adding, so the Add event reports where the new block
            // begins.
            int index = Count;

            foreach (JobViewModel item in jobs)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // jobs is enumerated a second time here, so a lazy sequence must yield the same items
            // both times.
            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                new List<JobViewModel>(jobs), index));
        }
    }
}
