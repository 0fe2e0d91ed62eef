namespace Telbezo.Palplus.Scheduler.Implementation {
    /// <summary>
    /// Gibt den Ursprungsgrund an, bei dem ein Execution-Abbruch auftritt
    /// </summary>
    public enum AbortOrigin {
        
        /// <summary>
        /// Abbruch durch fehlerhafte Vorganginformation (Bildungsvorschrift für Aktivitäten mit
        /// Ausführungsparameter) in der Vorgang- oder Zeitdatentabelle
        /// </summary>
        Error = 0,
        
        /// <summary>
        /// Abbruch durch Fensterbedienung
        /// </summary>
        User = 1,
        
        /// <summary>
        /// Vorgang ist nicht mehr beteiligt
        /// </summary>
        Terminal = 2,
    }
}
