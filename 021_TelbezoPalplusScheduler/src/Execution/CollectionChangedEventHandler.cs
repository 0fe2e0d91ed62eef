namespace Telbezo.Palplus.Scheduler.Execution {
    using System;
    
    
    /// <summary>
    /// Collection changed notification.
    /// </summary>
    public delegate void CollectionChangedEventHandler(Object sender, CollectionChangedEventArgs eventArgs);    
}
