namespace Telbezo.Palplus.Scheduler.Execution {
    using System;
    using Telbezo.Palplus.Scheduler.DtoImplementation;
    
    
    /// <summary>
    /// Runs batches and aborts or stops them. Aborts can target everything, one client or one role;
    /// stop exists only per client.
    /// </summary>
    internal interface IBatchExecutor {
        
        /// <summary>
        /// true, wenn der BatchExecutor aktuell läuft.
        /// </summary>
        bool IsRunning { get; }
        
        /// <summary>
        /// Führt eine Batch aus, indem die einzelnen Samples nacheinander in einen sendbaren Aktivitätenstrom
        /// abgelegt werden.
        /// </summary>
        void Run(Batch batch);
        
        /// <summary>
        /// Wirft alle Samples raus die in der ExecutionQueue vorhanden sind
        /// </summary>
        void AbortAll();
        
        /// <summary>
        /// Wirft alle Samples raus die geowned von ClientId sind
        /// </summary>
        void AbortByClientId(String clientId);
        
        /// <summary>
        /// Aborted all samples that were started by roleName
        /// </summary>
        /// <param name="roleName">Name of role</param>
        void AbortByRolename(String roleName);
        
        /// <summary>
        /// Stoppt alle Samples die geowned von ClientId sind
        /// </summary>
        void StopByClientId(String clientId);
        
        /// <summary>
        /// Returns sample execution status of the running sample owned by clientId
        /// </summary>
        SampleExecutionStatus GetExecutionStatus(String clientId);
        
        /// <summary>
        /// Returns infos about the entire sequence
        /// </summary>
        SequenceStatus GetSequenceStatus(String clientId);
    }
}
