/*
 * Callback with no parameters or return value; callers learn nothing beyond the call.
 */
namespace Telbezo.Palplus.Scheduler.Implementation {
    
    
    public delegate void OnSampleWaitsForActivityConfirmation();
}
