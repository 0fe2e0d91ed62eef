/*
 * Draws one job's timeline as a chart item on a canvas: blocks on the left robot arm as tall bars,
 * all other blocks as shorter bars, plus a rectangle covering the whole item that carries a
 * tooltip for the job. The constructor only stores its inputs, and nothing is drawn until Render
 * runs. Render calls AddTasks, which places each block by dividing its start and duration seconds
 * by the zoom factors and tracks the furthest right and bottom edges through ref parameters.
 * Incubating and analyzing blocks get their start and duration recomputed from neighbouring blocks
 * before drawing. Each bar's tooltip shows times that are relative, or absolute when an execution
 * start time is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Telbezo.Palplus.Integration.Controls.Infrastructure;
using Telbezo.Palplus.SampleLibrary;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

using ControlsResources = Telbezo.Palplus.Resources.ControlsResources;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    /// <summary>
    /// Interaction logic for BarBellSampleItem.xaml
    /// </summary>
    public partial class BarBellSampleItem : UserControl
    {
        #region Fields

        private readonly JobViewModel sample;
        private readonly DateTime executionStartTime;
        private readonly string displayName;
        /// <summary>
        /// Maps job states to localized text for GetDescription(JobState); a state with no entry
        /// yields an empty string.
        /// </summary>
        private readonly Dictionary<JobState, string> sampleStateDisplayText = new Dictionary<JobState, string> { { JobState.Aborted, ControlsResources.StatusMonitor_Overlapping_SampleStateAborted }, { JobState.Created, ControlsResources.StatusMonitor_Overlapping_SampleStateCreated }, { JobState.Deleted, ControlsResources.StatusMonitor_Overlapping_SampleStateDeleted }, { JobState.Done, ControlsResources.StatusMonitor_Overlapping_SampleStateDone }, { JobState.Error, ControlsResources.StatusMonitor_Overlapping_SampleStateError }, { JobState.Parsed, ControlsResources.StatusMonitor_Overlapping_SampleStateParsed }, { JobState.Queued, ControlsResources.StatusMonitor_Overlapping_SampleStateQueued }, { JobState.Refused, ControlsResources.StatusMonitor_Overlapping_SampleStateRefused }, { JobState.Running, ControlsResources.StatusMonitor_Overlapping_SampleStateRunning } };
        /// <summary>
        /// Zoom values divide every coordinate, so larger values shrink the drawing: with zoomX 2,
        /// a block starting at 100 s is placed at x 50.
        /// </summary>
        private readonly double zoomX = 1.0;
        private readonly double zoomY = 1.0;

        #endregion

        /// <summary>
        /// Vertical offset of the job's region rectangle inside the canvas.
        /// </summary>
        public const double TopMargin = 8;

        /// <summary>
        /// Passing DateTime.MinValue as executionStartTime keeps tooltip times relative to the
        /// schedule rather than clock times.
        /// </summary>
        public BarBellSampleItem(JobViewModel job, double zoomX, double zoomY, DateTime executionStartTime, string displayName)
        {
            InitializeComponent();
            this.zoomX = zoomX;
            this.zoomY = zoomY;
            this.sample = job;
            this.executionStartTime = executionStartTime;
            this.displayName = displayName;
        }

        #region Render

        /// <summary>
        /// AddTasks must run first because the region rectangle and the canvas minimum size both
        /// use the extent it returns.
        /// </summary>
        internal void Render()
        {
            Size size = this.AddTasks();

            this.canvas.MinWidth = size.Width;
            this.canvas.MinHeight = size.Height;

            // Added after all blocks, so the rectangle sits above them in the canvas drawing
            // order.
            this.DrawRegionRectangle(size.Width, size.Height);
        }

        private void DrawRegionRectangle(double width, double height)
        {
            // Stays transparent when the state has no entry in SampleColors.
            Color color = Colors.Transparent;

            if (OverlappingChartControl.SampleColors.ContainsKey(sample.State))
            {
                color = OverlappingChartControl.SampleColors[sample.State];
            }

            Brush brush = null;

            // For these four states the fill has alpha 0, so it is invisible. Unlike a null fill,
            // it still takes mouse hits, so the job tooltip shows over the whole area. Other
            // states leave Fill null.
            if (sample.State == JobState.Aborted || sample.State == JobState.Error || sample.State == JobState.Refused || sample.State == JobState.Deleted)
            {
                brush = new SolidColorBrush(Color.FromArgb(0, color.R, color.G, color.B));
            }

            var rectange = new Rectangle() { Width = width, Height = height, Fill = brush, StrokeThickness = 0.2, ToolTip = GetToolTip(sample) };

            // Only the top is set, so the rectangle starts at the canvas's left edge.
            Canvas.SetTop(rectange, TopMargin);

            this.canvas.Children.Add(rectange);
        }

        #endregion

        #region Tasks

        /// <summary>
        /// Returns the bounding size of all drawn blocks and also applies it as this control's
        /// minimum size.
        /// </summary>
        private Size AddTasks()
        {
            double minCanvasWidth = 0;
            double minCanvasHeight = 0;

            // Robot blocks are picked by an exact resource identifier match and are drawn before
            // the others.
            var robotActionBlocks = sample.ActionBlocks.FindAll(x => x.AssignedResource.Identifier == "RobotArmLeft");

            foreach (ActionBlockViewModel actionBlock in robotActionBlocks)
            {
                var tooltip = GetToolTip(actionBlock, actionBlock.StartTime, actionBlock.Duration);

                AddRobotActionBlock(actionBlock.Type, actionBlock.StartTime, actionBlock.Duration, tooltip, ref minCanvasWidth, ref minCanvasHeight);
            }

            // True only when exactly one DataTransferWithoutRobotArm block exists; zero or several
            // make it false.
            var isExtractable = this.sample.ActionBlocks.Count(ab => ab.Type == ActionBlockType.DataTransferWithoutRobotArm) == 1;

            // FindAll returns a new list, so reversing it below leaves the order of
            // sample.ActionBlocks untouched.
            var otherActionBlocks = sample.ActionBlocks.FindAll(x => x.AssignedResource.Identifier != "RobotArmLeft");

            // Reversed so that earlier blocks are added last and end up drawn on top of later
            // ones.
            otherActionBlocks.Reverse();

            foreach (ActionBlockViewModel actionBlock in otherActionBlocks)
            {
                int startTime = actionBlock.StartTime;
                int duration = actionBlock.Duration;

                // If incubating, find the Robot Actions before and after the incubation
                // start time = previous robot action end time
                // duration = start of the earlier of next robot action and next dispensing - previous robot action end time
                if (actionBlock.Type == ActionBlockType.Incubating)
                {
                    var previousRobotAction = FindPreviousActionBlock(sample, ActionBlockType.Robot, actionBlock);
                    var nextRobotAction = FindNextActionBlock(sample, ActionBlockType.Robot, actionBlock);
                    var nextDispensing = FindNextActionBlock(sample, ActionBlockType.LiquidDispensing, actionBlock);

                    // Without a preceding robot block, the stored start and duration are kept
                    // unchanged.
                    if (previousRobotAction != null)
                    {
                        startTime = previousRobotAction.EndTime;

                        // Choosing between the two relies on list position, not time. Example: the
                        // previous robot block ends at 100, the next robot block at index 5 starts
                        // at 160, and the next dispensing block at index 7 starts at 140. The
                        // duration is then 160 - 100 = 60.
                        if (nextRobotAction != null && nextDispensing != null)
                        {
                            int nextRobotActionIndex = sample.ActionBlocks.IndexOf(nextRobotAction);
                            int nextDispensingIndex = sample.ActionBlocks.IndexOf(nextDispensing);

                            if (nextRobotActionIndex < nextDispensingIndex)
                            {
                                duration = nextRobotAction.StartTime - previousRobotAction.EndTime;
                            }
                            else
                            {
                                duration = nextDispensing.StartTime - previousRobotAction.EndTime;
                            }
                        }
                        else if (nextDispensing != null)
                        {
                            duration = nextDispensing.StartTime - previousRobotAction.EndTime;
                        }
                        else if (nextRobotAction != null)
                        {
                            duration = nextRobotAction.StartTime - previousRobotAction.EndTime;
                        }
                    }
                }
                else if (actionBlock.Type == ActionBlockType.Analyzing)
                {
                    // Analyzing blocks are adjusted only when the job is not extractable.
                    if (!isExtractable)
                    {
                        // Each Find returns the first block of that type in the whole job, not the
                        // one nearest this block.
                        var liquidExtract = sample.ActionBlocks.Find(ab => ab.Type == ActionBlockType.DataTransferWithRobotArm);
                        var liquidDispense = sample.ActionBlocks.Find(ab => ab.Type == ActionBlockType.LiquidDispensing);
                        var afterDispenseWait = sample.ActionBlocks.Find(ab => ab.Type == ActionBlockType.Wait);

                        // If analyzing, find the robot action for the extraction of fluid
                        // start time = extraction start time
                        // duration = analysis duration - dispense duration - after dispense wait duration
                        if (liquidExtract != null && liquidDispense != null)
                        {
                            // Example: a stored analysis duration of 300, a dispense of 40 and a
                            // wait of 20 give 240, starting at the extraction's start.
                            startTime = liquidExtract.StartTime;
                            duration -= liquidDispense.Duration;
                        }

                        // The wait is subtracted even when no extraction or dispense block was
                        // found.
                        if (afterDispenseWait != null)
                        {
                            duration -= afterDispenseWait.Duration;
                        }
                    }
                }

                var toolTip = this.GetToolTip(actionBlock, startTime, duration);
                this.AddNonRobotActionBlock(actionBlock.Type, startTime, duration, toolTip, ref minCanvasWidth, ref minCanvasHeight);
            }

            // The control's own minimum size matches the canvas, so a containing layout cannot
            // shrink it below the drawn blocks.
            this.MinWidth = minCanvasWidth;
            this.MinHeight = minCanvasHeight;

            return new Size(minCanvasWidth, minCanvasHeight);
        }

        /// <summary>
        /// Scans backwards from the block's position and returns the nearest block of the given
        /// type. It returns null if the block is first, is not in the list (IndexOf gives -1), or
        /// no match exists.
        /// </summary>
        public ActionBlockViewModel FindPreviousActionBlock(JobViewModel job, ActionBlockType actionBlockType, ActionBlockViewModel actionBlock)
        {
            int currentIndex = job.ActionBlocks.IndexOf(actionBlock);

            if (currentIndex <= 0)
            {
                return null;
            }

            ActionBlockViewModel actionBlockResult = null;

            for (int i = currentIndex - 1; i >= 0; i--)
            {
                if (job.ActionBlocks[i].Type == actionBlockType)
                {
                    actionBlockResult = job.ActionBlocks[i];

                    break;
                }
            }

            return actionBlockResult;
        }

        /// <summary>
        /// Scans forward and returns the nearest later block of the given type, or null. If the
        /// block is not in a non-empty list, IndexOf gives -1 and the scan starts at index 0.
        /// </summary>
        public ActionBlockViewModel FindNextActionBlock(JobViewModel job, ActionBlockType actionBlockType, ActionBlockViewModel actionBlock)
        {
            int currentIndex = job.ActionBlocks.IndexOf(actionBlock);

            if (currentIndex >= job.ActionBlocks.Count - 1)
            {
                return null;
            }

            ActionBlockViewModel actionBlockResult = null;

            for (int i = currentIndex + 1; i < job.ActionBlocks.Count; i++)
            {
                if (job.ActionBlocks[i].Type == actionBlockType)
                {
                    actionBlockResult = job.ActionBlocks[i];

                    break;
                }
            }

            return actionBlockResult;
        }

        /// <summary>
        /// Non-robot bars are 10 units tall at y 15, both divided by zoomY; at zoom 1 they span 15
        /// to 25. They have no border thickness.
        /// </summary>
        private void AddNonRobotActionBlock(ActionBlockType actionBlockType, int starttime, int duration, string tooltip, ref double minCanvasWidth, ref double minCanvasHeight)
        {
            // NonRobotActionBlocks start on the first row of the canvas (y pos 15)
            double actionBlockStartX = starttime / this.zoomX;

            // margin of normal action block
            double actionBlockStartY = 15 / this.zoomY;

            // Width comes from the possibly recomputed duration, so an adjusted incubation or
            // analysis is drawn with its adjusted length.
            double actionBlockDuration = duration / this.zoomX;

            // normal height of a NonRobotActionBlock
            double actionBlockHeigth = 10 / this.zoomY;

            // get color for action block type
            var color = OverlappingChartControl.ActionBlockColors[actionBlockType];

            // For failed, aborted, refused or deleted jobs, the state colour replaces the per-type
            // colour, so the whole job reads in one colour.
            if (sample.State == JobState.Aborted || sample.State == JobState.Error || sample.State == JobState.Refused || sample.State == JobState.Deleted)
            {
                color = OverlappingChartControl.SampleColors[sample.State];
            }

            // set foreground and background
            Brush foreground = new SolidColorBrush(Color.FromArgb(160, color.R, color.G, color.B));

            Brush background = foreground;

            var item = new ActionBlockItem(actionBlockDuration, actionBlockHeigth, foreground, background, 0, tooltip);

            Canvas.SetLeft(item, actionBlockStartX);
            Canvas.SetTop(item, actionBlockStartY);

            this.canvas.Children.Add(item);

            // adjust control dimension
            if (actionBlockStartX + item.ItemWidth > minCanvasWidth)
            {
                minCanvasWidth = actionBlockStartX + item.ItemWidth;
            }

            if (actionBlockStartY + item.ItemHeight > minCanvasHeight)
            {
                minCanvasHeight = actionBlockStartY + item.ItemHeight;
            }
        }

        /// <summary>
        /// Robot bars start at y 8 and are 24 units tall, divided by zoomY; at zoom 1 they span 8
        /// to 32 and cover the non-robot band vertically.
        /// </summary>
        private void AddRobotActionBlock(ActionBlockType actionBlockType, int starttime, int duration, string tooltip, ref double minCanvasWidth, ref double minCanvasHeight)
        {
            double rowOffset = 8;
            double actionBlockStartX = starttime / this.zoomX;
            double actionBlockStartY = rowOffset / this.zoomY;
            double actionBlockDuration = duration / this.zoomX;

            // increase height
            double actionBlockHeigth = (rowOffset * 3) / this.zoomY;

            Color color = OverlappingChartControl.ActionBlockColors[actionBlockType];

            if (sample.State == JobState.Aborted || sample.State == JobState.Error || sample.State == JobState.Refused || sample.State == JobState.Deleted)
            {
                color = OverlappingChartControl.SampleColors[sample.State];
            }

            ActionBlockItem item;

            // Wait blocks show a line pattern from resources over a solid, fully opaque background
            // in the block's colour. Other types use the same semi-transparent fill as non-robot
            // bars.
            if (actionBlockType == ActionBlockType.Wait)
            {
                Brush foreground = (Brush)FindResource("LinePatternBrush");

                Brush background = new SolidColorBrush(color);

                item = new ActionBlockItem(actionBlockDuration, actionBlockHeigth, foreground, background, 0.2, tooltip);
            }
            else
            {
                Brush foreground = new SolidColorBrush(Color.FromArgb(160, color.R, color.G, color.B));

                Brush background = foreground;

                item = new ActionBlockItem(actionBlockDuration, actionBlockHeigth, foreground, background, 0.2, tooltip);
            }

            Canvas.SetLeft(item, actionBlockStartX);
            Canvas.SetTop(item, actionBlockStartY);

            this.canvas.Children.Add(item);

            // adjust control dimension
            if (actionBlockStartX + item.ItemWidth > minCanvasWidth)
            {
                minCanvasWidth = actionBlockStartX + item.ItemWidth;
            }

            if (actionBlockStartY + item.ItemHeight > minCanvasHeight)
            {
                minCanvasHeight = actionBlockStartY + item.ItemHeight;
            }
        }


        /// <summary>
        /// Times are the job's start offset plus the block-relative start. Example: job start 600,
        /// block start 30, duration 45 give 630 to 675 seconds. Callers pass the recomputed start
        /// and duration, not the stored ones.
        /// </summary>
        private string GetToolTip(ActionBlockViewModel actionBlock, int startTime, int duration)
        {
            string start = TimingUtils.GetTimeFromSeconds(actionBlock.AssociatedJob.StartTime + startTime);
            string end = TimingUtils.GetTimeFromSeconds(actionBlock.AssociatedJob.StartTime + startTime + duration);

            // DateTime.MinValue serves as "no execution start"; any later value turns the offsets
            // into clock times.
            if (executionStartTime > DateTime.MinValue)
            {
                DateTime begin = this.executionStartTime;

                start = TimingUtils.FormatTime(begin.AddSeconds((double)(actionBlock.AssociatedJob.StartTime + startTime)));
                end = TimingUtils.FormatTime(this.executionStartTime.AddSeconds((double)(actionBlock.AssociatedJob.StartTime + startTime + duration)));
            }

            var tooltip = new StringBuilder();

            // The display name line appears only when a name was given.
            if (!string.IsNullOrEmpty(this.displayName))
            {
                tooltip.Append(this.displayName).Append(Environment.NewLine);
            }

            // Types with no description, such as Wait, produce an empty line here.
            tooltip.Append(GetDescription(actionBlock.Type)).Append(Environment.NewLine);
            tooltip.Append("Start: ").Append(start).Append(Environment.NewLine);
            tooltip.Append("End: ").Append(end).Append(Environment.NewLine);
            tooltip.Append("Duration: ").Append(string.Concat(
            TimingUtils.FormatSeconds(duration)
            ));

            return tooltip.ToString();
        }

        /// <summary>
        /// Two-line job tooltip: sample label with the job Id, then the state label with its
        /// localized description.
        /// </summary>
        private string GetToolTip(JobViewModel job)
        {
            var tooltip = new StringBuilder();

            tooltip.Append(ControlsResources.StatusMonitor_Overlapping_Sample + " " + job.Id).Append(Environment.NewLine);
            tooltip.Append(ControlsResources.StatusMonitor_Overlapping_State + ": " + GetDescription(job.State));

            return tooltip.ToString();
        }

        /// <summary>
        /// All data transfer, dispensing, magazine and robot types share the robot-busy text; any
        /// other type returns an empty string.
        /// </summary>
        private string GetDescription(ActionBlockType type)
        {
            switch (type)
            {
                case ActionBlockType.DataTransferWithoutRobotArm:
                case ActionBlockType.DataTransferWithRobotArm:
                case ActionBlockType.LiquidDispensing:
                case ActionBlockType.PreloadingMagazine:
                case ActionBlockType.ReturnMagazine:
                case ActionBlockType.Robot:
                    return ControlsResources.StatusMonitor_Overlapping_RobotBusy;
                case ActionBlockType.Incubating:
                    return ControlsResources.StatusMonitor_Overlapping_Incubating;
                case ActionBlockType.Analyzing:
                    return ControlsResources.StatusMonitor_Overlapping_Analyzing;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Falls back to an empty string for states missing from sampleStateDisplayText.
        /// </summary>
        private string GetDescription(JobState jobState)
        {
            string tooltip = string.Empty;

            if (this.sampleStateDisplayText.ContainsKey(jobState))
            {
                tooltip = this.sampleStateDisplayText[jobState];
            }

            return tooltip;
        }

        #endregion
    }
}
