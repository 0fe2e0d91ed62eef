namespace Telbezo.Palplus.Scheduler.Execution {
    /// <summary>
    /// Lifetime details.
    /// </summary>
    public interface ICollectionChanged {
        
        /// <summary>
        /// A sample has been added, removed or the list has been cleared.
        /// </summary>
        event CollectionChangedEventHandler CollectionChanged;
    }
}
