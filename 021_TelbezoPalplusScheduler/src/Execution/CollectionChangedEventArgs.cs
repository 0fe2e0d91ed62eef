using System;

namespace Telbezo.Palplus.Scheduler.Execution
{
    /// <summary>
    /// Carries only which kind of change happened, not the affected items.
    /// </summary>
    public class CollectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Public constructor setting the collection-change-action
        /// </summary>
        /// <param name="action">Collection-change-action.</param>
        public CollectionChangedEventArgs(CollectionChangedAction action) 
        {
            Action = action;
        }

        /// <summary>
        /// Gets the action that caused the event.
        /// </summary>
        public CollectionChangedAction Action 
        {
            get;
            private set;
        }
    }
}
