/*
 * An ObservableCollection that drops its change notifications while Suspended is true, and raises
 * a Reset whenever Suspended is set.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Telbezo.Palplus.Integration.Controls.ViewModel
{
    public class SuspendableObservableCollection<T> : ObservableCollection<T>
    {
        private bool suspended;

        public bool Suspended
        {
            get { return suspended; }
            set
            {
                suspended = value;

                // Setting false raises Reset so that listeners reload everything they missed,
                // while the Reset raised on setting true is itself dropped because suspended is
                // already true.
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            if (!Suspended)
            { base.OnCollectionChanged(args); }
        }
    }
}
