namespace Telbezo.Palplus.Scheduler.Execution {
    /// <summary>
    /// Turns queued samples into batches for the executor and removes the processed samples from
    /// ISampleQueue afterwards.
    /// </summary>
    internal interface IBatchProcessor {
        
        /// <summary>
        /// Erzeugt eine Batch, fügt alle ausführenden Sample der Batch hinzu und löscht diese danach aus
        /// der Liste in ISampleQueue.
        /// </summary>
        void ProcessBatch(Batch batch);
        
        /// <summary>
        /// Erzeugt leere Batchen für die Aborts, ruft danach die Run-Methode des IBatchExecutors
        /// auf und löscht danach aus der Liste in ISampleQueue wieder alle entfernten samples
        /// </summary>
        void AbortAll();
    }
}
