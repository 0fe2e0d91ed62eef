namespace Telbezo.Palplus.Scheduler.Execution {
    using System.Linq;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Ordered batch queue. InsertTop lets a batch run before batches that are already queued.
    /// </summary>
    internal interface IBatchList {
        
        /// <summary>
        /// Adds a new Batch to the List.
        /// </summary>
        void AddBatch(Batch batch);

        /// <summary>
        /// Insert a sample batch on the top of the list
        /// </summary>
        void InsertTop(Batch batch);

        /// <summary>
        /// Gets the next Batch and removes it from the list.
        /// </summary>
        /// <param name="batch">The returned batch.</param>
        /// <returns>true, if a batch exists, false if not</returns>
        bool GetNextBatch(out Batch batch);
    }
}
