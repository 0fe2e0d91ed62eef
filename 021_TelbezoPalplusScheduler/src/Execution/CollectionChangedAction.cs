/*
 * Three fixed codes for a collection change: add, remove, clear.
 */
namespace Telbezo.Palplus.Scheduler.Execution {
    public enum CollectionChangedAction {
        
        Add = 0,
        
        Remove = 1,
        
        Clear = 2,
    }
}
