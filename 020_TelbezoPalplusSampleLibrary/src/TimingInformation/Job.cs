/*
 * Represents one sample's schedule: a start time in seconds plus action blocks whose StartTime
 * values are offsets from that start. EndTime and Duration come from the block that ends latest. A
 * StartTime change raises both a typed integer event and PropertyChanged. Abort, Delete and Finish
 * finish every block that is not yet Finished or Done, and record whether the job ended
 * abnormally. GetDeepCopy builds a new job whose copied blocks point back to the copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using NLog;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class Job : INotifyPropertyChanged, ISampleTimingInformation
    {
        protected static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.SampleLibrary.TimingInformation");

        #region Fields

        /// <summary>
        /// One shared static instance whose block list is empty but not null.
        /// </summary>
        public static readonly Job Empty = new Job { ActionBlocks = new List<ActionBlock>() };

        #endregion

        #region ISampleTimingInformation Members

        public ISample AssociatedSample { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// Volatile, so a thread that reads the start time sees the latest write without taking a
        /// lock.
        /// </summary>
        private volatile int starttime;

        /// <summary>
        /// Gets or sets the start time in seconds.
        /// </summary>
        /// <value>The start time.</value>
        public int StartTime
        {
            get
            {
                return starttime;
            }
            set
            {
                // An equal value returns early, so neither event fires when nothing changes.
                if (starttime == value)
                    return;

                var oldValue = starttime;
                starttime = value;

                // The typed event fires before PropertyChanged and carries the old value as well
                // as the new one.
                if (_starttimePropertyChanged != null)
                {
                    _starttimePropertyChanged(this, new IntegerPropertyChangedEventArgs { PropertyName = "StartTime", OldValue = oldValue, NewValue = value });
                }

                NotifyPropertyChanged("StartTime");
            }
        }

        public string SampleId
        {
            get { return Id; }
        }

        IList<IActionBlockTimingInformation> ISampleTimingInformation.ActionBlocks
        {
            // Builds a new list on each call, so adding to the returned list does not change the
            // job's blocks. It returns null when no list has been set.
            get { return actionBlocks == null ? null : actionBlocks.Cast<IActionBlockTimingInformation>().ToList(); }
        }

        public int Duration
        {
            // Example: StartTime 100 and a last block ending at offset 40 give EndTime 140 and
            // Duration 40.
            get { return EndTime - StartTime; }
        }

        public int EndTime
        {
            get
            {
                // GetLastActionBlock starts from a new EmptyActionBlock and only replaces it with
                // list entries, so it does not return null here.
                ActionBlock lastBlock = GetLastActionBlock();
                return StartTime + lastBlock.StartTime + lastBlock.Duration;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the action blocks.
        /// </summary>
        /// <value>The action blocks.</value>
        public List<ActionBlock> ActionBlocks
        {
            get { return actionBlocks; }
            set { actionBlocks = value; }
        }

        private List<ActionBlock> actionBlocks;

        /// <summary>
        /// Gets last action block.
        /// </summary>
        /// <returns><see cref="ActionBlock"/></returns>
        public ActionBlock GetLastActionBlock()
        {
            // Picks the block with the latest end offset. Because the comparison is >=, a later
            // block in list order wins a tie, and even a block ending at 0 replaces the
            // EmptyActionBlock default. Example: blocks ending at 30, 50 and 50 select the third.
            ActionBlock result = new EmptyActionBlock();
            if (ActionBlocks == null)
                return result;

            int lastEndTime = 0;
            foreach (ActionBlock actionBlock in ActionBlocks)
            {
                if (actionBlock.StartTime + actionBlock.Duration >= lastEndTime)
                {
                    result = actionBlock;
                    lastEndTime = actionBlock.StartTime + actionBlock.Duration;
                }
            }
            return result;
        }

        public ActionBlock GetLastRobotActionBlock()
        {
            ActionBlock result = new EmptyActionBlock();
            if (ActionBlocks == null)
                return result;

            int lastEndTime = 0;
            // Same scan, limited to blocks whose assigned resource is a robot. Every block must
            // have an AssignedResource for this filter to be evaluated.
            foreach (ActionBlock actionBlock in ActionBlocks.Where(ab => ab.AssignedResource.ResourceType == ResourceType.Robot))
            {
                if (actionBlock.StartTime + actionBlock.Duration >= lastEndTime)
                {
                    result = actionBlock;
                    lastEndTime = actionBlock.StartTime + actionBlock.Duration;
                }
            }
            return result;
        }

        public bool IsDone
        {
            get
            {
                // An empty block list counts as done; the executor marks a block Finished when it ends.
                return ActionBlocks.All(actionBlock => actionBlock.IsFinished);
            }
        }

        public bool WasAborted { get; private set; }

        public void Abort()
        {
            // Abort tells the sample itself to abort, while Delete aborts the sample's Status.
            // Both then finish the blocks with the aborted flag set.
            AssociatedSample.Abort();
            Finish(true);
        }

        public void Delete()
        {
            AssociatedSample.Status.Abort();
            Finish(true);
        }

        public void Finish(bool abortedOrError)
        {
            // Blocks are finished first, and WasAborted is set afterwards.
            FinishActionBlocks();
            WasAborted = abortedOrError;
        }

        private void FinishActionBlocks()
        {
            foreach (ActionBlock actionBlock in ActionBlocks)
            {
                // Blocks that are already Finished or Done are skipped, so calling Finish again
                // does not call Finish on those blocks a second time.
                if ((actionBlock.State != ActionBlockState.Finished) && (actionBlock.State != ActionBlockState.Done))
                {
                    actionBlock.Finish();
                }
            }
        }

        public bool DoTimingRun { get; set; }

        public Job GetDeepCopy()
        {
            // The copy gets no event subscribers and no DoTimingRun value. AssociatedSample is
            // assigned the same reference, not copied.
            Job job = new Job { Id = this.Id, StartTime = this.StartTime, ActionBlocks = new List<ActionBlock>() };
            foreach (ActionBlock actionBlock in ActionBlocks)
            {
                ActionBlock newBlock = actionBlock.GetDeepCopy();
                // Each copied block is repointed to the new job before it is added to the new
                // job's list.
                newBlock.AssociatedJob = job;
                job.ActionBlocks.Add(newBlock);
            }
            job.AssociatedSample = AssociatedSample;
            return job;
        }

        public ActionBlock FindPreviousActionBlock(ActionBlockType actionBlockType, ActionBlock actionBlock)
        {
            // IndexOf matches by list position. A block that is not in the list gives -1, which,
            // like index 0, returns null.
            int currentIndex = ActionBlocks.IndexOf(actionBlock);
            if (currentIndex <= 0)
            {
                return null;
            }
            ActionBlock returnBlock = null;
            // Walks backwards and returns the nearest earlier block of the requested type, or null
            // if there is none.
            for (int i = currentIndex - 1; i >= 0; i--)
            {
                if (ActionBlocks[i].Type == actionBlockType)
                {
                    returnBlock = ActionBlocks[i];
                    break;
                }
            }
            return returnBlock;
        }

        public ActionBlock FindNextActionBlock(ActionBlockType actionBlockType, ActionBlock actionBlock)
        {
            // A block missing from the list gives -1, which is not rejected here. The search then
            // starts at index 0 and covers the whole list.
            int currentIndex = ActionBlocks.IndexOf(actionBlock);
            if (currentIndex >= ActionBlocks.Count - 1)
            {
                return null;
            }
            ActionBlock returnBlock = null;
            for (int i = currentIndex + 1; i < ActionBlocks.Count; i++)
            {
                if (ActionBlocks[i].Type == actionBlockType)
                {
                    returnBlock = ActionBlocks[i];
                    break;
                }
            }
            return returnBlock;
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </returns>
        public string ToLogString()
        {
            StringBuilder s = new StringBuilder();
            foreach (ActionBlock actionBlock in ActionBlocks)
            {
                // Prints absolute times, adding the job start to the block offsets. Example: job
                // start 100 with a block StartTime 10, EndTime 25 and Duration 15 prints [110 -
                // 125 = 15s.].
                s.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3} [{4} - {5} = {6}s.]", Id, actionBlock.Type, actionBlock.Id, actionBlock.State, StartTime + actionBlock.StartTime, StartTime + actionBlock.EndTime, actionBlock.Duration));
            }
            return s.ToString();
        }

        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// The explicit accessors store handlers in a private delegate field, which
        /// NotifyPropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private IntegerPropertyChangedEventHandler _starttimePropertyChanged;

        public event IntegerPropertyChangedEventHandler StartTimePropertyChanged
        {
            add { _starttimePropertyChanged += value; }
            remove { _starttimePropertyChanged -= value; }
        }
    }
}
