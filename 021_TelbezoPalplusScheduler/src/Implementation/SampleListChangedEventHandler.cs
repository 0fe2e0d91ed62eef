/*
 * Callback given the SampleList that changed, with no separate sender argument.
 */
namespace Telbezo.Palplus.Scheduler.Implementation {
    
    
    internal delegate void SampleListChangedEventHandler(SampleList changedSampleList);
}
