/*
 * Holds one action block's timing and status for data binding. Setting StartTime, Duration,
 * JitterTime or State raises PropertyChanged through OnPropertyChanged. EndTime and IsRunning are
 * worked out on each read and raise no change event of their own. ToLogString turns the
 * job-relative times into absolute ones by adding the associated job's start time.
 */
namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    using System.ComponentModel;
    using System.Globalization;

    using Telbezo.Palplus.SampleLibrary.TimingInformation;

    /// <summary>
    /// One scheduled action block of a job as the overlapping chart shows it; times are seconds relative to
    /// the start of its job.
    /// </summary>
    public class ActionBlockViewModel : INotifyPropertyChanged
    {
        private ActionBlockState state;
        private int startTime;
        private int duration;
        private int jitterTime;

        public event PropertyChangedEventHandler PropertyChanged;

        public int Id { get; set; }

        public string Name { get; set; }

        public ActionBlockType Type { get; set; }

        public Resource AssignedResource { get; set; }

        public int AssignedResourceIndex { get; set; }

        public JobViewModel AssociatedJob { get; set; }

        public int StartTime
        {
            get { return this.startTime; }
            set
            {
                // Equal values are ignored, so setting the same start again raises no event;
                // Duration and JitterTime follow the same rule.
                if (this.startTime != value)
                {
                    this.startTime = value;
                    this.OnPropertyChanged("StartTime");
                }
            }
        }

        public int Duration
        {
            get { return this.duration; }
            set
            {
                if (this.duration != value)
                {
                    this.duration = value;
                    this.OnPropertyChanged("Duration");
                }
            }
        }

        public int EndTime
        {
            // Worked out on each read and still relative to the job: a block starting at 20 with
            // duration 15 ends at 35.
            get { return this.StartTime + this.Duration; }
        }

        public ActionBlockState State
        {
            get { return this.state; }
            set
            {
                // Unlike the other setters there is no equality check, so every assignment raises
                // State, even with an unchanged value.
                this.state = value;
                this.OnPropertyChanged("State");
            }
        }

        public bool IsRunning
        {
            // True only for the Running state; it raises no event when State changes.
            get { return this.State == ActionBlockState.Running; }
        }

        public int JitterTime
        {
            get { return this.jitterTime; }
            set
            {
                if (this.jitterTime != value)
                {
                    this.jitterTime = value;
                    this.OnPropertyChanged("JitterTime");
                }
            }
        }

        public string ToLogString()
        {
            // Without a job, the id shows as "[?]" and the times stay job-relative. Example: job
            // "J1" starting at 100, block Id 3 starting at 20 with duration 15 gives "J1", then
            // type, 3 and state, then "[120 - 135 = 15s.]".
            string jobId = (this.AssociatedJob == null) ? "[?]" : this.AssociatedJob.Id;
            int start = (this.AssociatedJob == null) ? this.StartTime : this.AssociatedJob.StartTime + this.StartTime;
            int end = (this.AssociatedJob == null) ? this.EndTime : this.AssociatedJob.StartTime + this.EndTime;
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3} [{4} - {5} = {6}s.]", jobId, this.Type, this.Id, this.State, start, end, this.Duration);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a listener removed between the null check
            // and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
