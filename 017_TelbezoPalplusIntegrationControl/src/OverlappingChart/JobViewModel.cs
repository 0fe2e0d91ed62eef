/*
 * Holds one job's start time, state and action blocks for binding, and raises PropertyChanged only
 * when StartTime or State actually changes. EndTime adds the job-relative end of the latest-ending
 * block, found through GetLastEnding, to the job's start time. Both last-block queries return a
 * new, empty placeholder block tied to this job when there is nothing to pick, so callers always
 * receive a block.
 */
namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// One scheduled job (sample) as the overlapping chart shows it, with its action blocks.
    /// </summary>
    public class JobViewModel : INotifyPropertyChanged
    {
        private JobState state;
        private int startTime;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Id { get; set; }

        public List<ActionBlockViewModel> ActionBlocks { get; set; }

        public int StartTime
        {
            get { return this.startTime; }
            set
            {
                if (this.startTime != value)
                {
                    this.startTime = value;
                    this.OnPropertyChanged("StartTime");
                }
            }
        }

        public JobState State
        {
            get { return this.state; }
            set
            {
                if (this.state != value)
                {
                    this.state = value;
                    this.OnPropertyChanged("State");
                }
            }
        }

        public int EndTime
        {
            get
            {
                // Example: a job starting at 100 whose blocks end at 35 and 50 ends at 150. A job
                // without blocks gets the placeholder, which ends at 0, so EndTime equals
                // StartTime.
                ActionBlockViewModel lastBlock = this.GetLastActionBlock();
                return this.StartTime + lastBlock.StartTime + lastBlock.Duration;
            }
        }

        /// <summary>
        /// The block that ends last; an empty block where the job has none.
        /// </summary>
        public ActionBlockViewModel GetLastActionBlock()
        {
            return GetLastEnding(this.ActionBlocks);
        }

        /// <summary>
        /// The robot block that ends last; an empty block where the job has none.
        /// </summary>
        public ActionBlockViewModel GetLastRobotActionBlock()
        {
            // Only blocks on a Robot resource are compared. A null list is passed on as null, so
            // the result is the placeholder.
            return GetLastEnding(this.ActionBlocks == null ? null : this.ActionBlocks.Where(ab => ab.AssignedResource.ResourceType == ResourceType.Robot));
        }

        private ActionBlockViewModel GetLastEnding(IEnumerable<ActionBlockViewModel> actionBlocks)
        {
            // The placeholder has start 0 and duration 0, so its EndTime is 0, and AssociatedJob
            // lets ToLogString still name this job.
            ActionBlockViewModel result = new ActionBlockViewModel { AssociatedJob = this };
            if (actionBlocks == null)
            {
                return result;
            }

            // Starting the search at 0 means only blocks ending at 0 or later can win. Because the
            // test is >=, a tie goes to the later block in the list: with two blocks both ending
            // at 40, the second one is returned.
            int lastEndTime = 0;
            foreach (ActionBlockViewModel actionBlock in actionBlocks)
            {
                if (actionBlock.EndTime >= lastEndTime)
                {
                    result = actionBlock;
                    lastEndTime = actionBlock.EndTime;
                }
            }
            return result;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
