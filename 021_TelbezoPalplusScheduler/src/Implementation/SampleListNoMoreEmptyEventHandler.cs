/*
 * Callback with no parameters or return value; it carries no list data.
 */
namespace Telbezo.Palplus.Scheduler.Implementation {
    
    
    public delegate void SampleListNoMoreEmptyEventHandler();
}
