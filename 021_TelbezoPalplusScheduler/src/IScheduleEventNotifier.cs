/*
 * Interface for reporting schedule updates and runtime moments; every method except the schedule
 * update takes the time the moment occurred.
 */
namespace Telbezo.Palplus.Scheduler {
    using System;
    
    
    public interface IScheduleEventNotifier {
        
        void NotifyScheduleUpdated (EventArgs e);
        
        /// <summary>
        /// The three action block calls identify the block by an integer id.
        /// </summary>
        void NotifyActionBlockStarted (int actionBlockId, DateTime timeStamp);
        
        void NotifyActionBlockFinished (int actionBlockId, DateTime timeStamp);
        
        void NotifyActionBlockDelayed (int actionBlockId, DateTime timeStamp);
        
        void NotifyExecutionStarted (DateTime timeStamp);
        
        void NotifyExecutionStopped (DateTime timeStamp);
    }
}
