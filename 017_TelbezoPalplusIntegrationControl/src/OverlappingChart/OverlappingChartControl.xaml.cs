namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Telbezo.Palplus.Integration.Controls.Infrastructure;
    using Telbezo.Palplus.SampleLibrary.TimingInformation;
    using Diagnostics = System.Diagnostics;

    /// <summary>
    /// give a diagram which start time, execution time, and how long each sample will take to execute
    /// </summary>
    public partial class OverlappingChartControl : UserControl
    {
        public const int LeftMargin = 50;

        public const int TopMargin = 14;

        public const int SampleItemTopMargin = 16;

        public const double ZoomDefaultValue = 0.3;

        /// <summary>
        /// detail sample actions info for different action type
        /// </summary>
        public static Dictionary<ActionBlockType, Color> ActionBlockColors =
            new Dictionary<ActionBlockType, Color>
                {
                    { ActionBlockType.Pipette, Colors.CornflowerBlue },
                    { ActionBlockType.Aspirate, Colors.Crimson },
                    { ActionBlockType.Dispense, Colors.Gold },
                    { ActionBlockType.Gripper, Colors.LightSeaGreen },
                    { ActionBlockType.Setup, Colors.DarkOrange },
                    { ActionBlockType.Nonexecuable, Color.FromArgb(0x90, 0xD3, 0xD3, 0xD3) },
                    { ActionBlockType.Centrifuge, Colors.DarkGreen },
                    { ActionBlockType.Mix, Colors.LightGreen },
                    { ActionBlockType.IncubationTime, Colors.SeaGreen }
                };

        /// <summary>
        /// control sample main color bar's color
        /// </summary>
        public static Dictionary<JobState, Color> SampleColors =
            new Dictionary<JobState, Color>
                {
                    {JobState.Aborted, Color.FromRgb(0xF0, 0xF0, 0xF0)},
                    {JobState.Error, Color.FromRgb(0xF0, 0xF0, 0xF0)},
                    {JobState.Refused, Color.FromRgb(0xF0, 0xF0, 0xF0)},
                    {JobState.Deleted, Color.FromRgb(0xF0, 0xF0, 0xF0)},
                    {JobState.Created, Color.FromRgb(0xD3, 0xD3, 0xD3)},
                    {JobState.Queued, Color.FromRgb(0xD3, 0xD3, 0xD3)},
                    {JobState.Parsed, Color.FromRgb(0xD3, 0xD3, 0xD3)},
                    {JobState.Running, Color.FromRgb(0xD3, 0xD3, 0xD3)},
                    {JobState.Done, Color.FromRgb(0xD3, 0xD3, 0xD3)},
                };

        #region Dependency Property definitions

        /// <summary>Identifies the <see cref="ScheduledJobs"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="ScheduledJobs"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        public static readonly DependencyProperty ScheduledJobsProperty =
            DependencyProperty.Register(
                "ScheduledJobs",
                typeof(ObservableCollection<JobViewModel>),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(
                    new ObservableCollection<JobViewModel>(),
                    OnScheduledJobsPropertyChanged));

        /// <summary>Identifies the <see cref="ExecutionStartTime"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="ExecutionStartTime"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        public static readonly DependencyProperty ExecutionStartTimeProperty =
            DependencyProperty.Register(
                "ExecutionStartTime",
                typeof(System.DateTime),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(System.DateTime.MinValue, OnExecutionStartTimeChanged));

        /// <summary>Identifies the <see cref="ExecutionEndTime"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="ExecutionEndTime"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        public static readonly DependencyProperty ExecutionEndTimeProperty =
            DependencyProperty.Register(
                "ExecutionEndTime",
                typeof(System.DateTime),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(System.DateTime.MinValue, OnExecutionEndTimeChanged));

        /// <summary>Identifies the <see cref="ZoomX"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="ZoomX"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        public static readonly DependencyProperty ZoomXProperty =
            DependencyProperty.Register(
                "ZoomX",
                typeof(double),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(ZoomDefaultValue, OnZoomXFactorChanged));

        /// <summary>Identifies the <see cref="ZoomY"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="ZoomY"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        public static readonly DependencyProperty ZoomYProperty =
            DependencyProperty.Register(
                "ZoomY",
                typeof(double),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(ZoomDefaultValue, OnZoomFactorChanged));

        /// <summary>Identifies the <see cref="SystemTime"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="SystemTime"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        private static readonly DependencyProperty SystemTimeProperty =
            DependencyProperty.Register(
                "SystemTime",
                typeof(System.DateTime),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(System.DateTime.Now, OnSystemTimePropertyChanged));

        /// <summary>Identifies the <see cref="ElapsedTime"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="ElapsedTime"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        public static readonly DependencyProperty ElapsedTimeProperty =
            DependencyProperty.Register(
                "ElapsedTime",
                typeof(double),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(0.0, OnElapsedTimePropertyChanged));

        /// <summary>Identifies the <see cref="SampleItemDisplayInfo"/> dependency property.</summary>
        /// <remarks>
        /// <para>This identifier specifies the same member as the 
        /// identifier <see cref="SampleItemDisplayInfo"/> for the same type.</para>
        /// <para>The dependency property identifier enables Extensible Application Markup Language (XAML) values to
        /// resolve their target as a member of <see cref="OverlappingChartControl"/> instead of as a member of 
        /// a specific object type.</para>
        /// </remarks>
        public static readonly DependencyProperty SampleItemDisplayInfoProperty =
            DependencyProperty.Register(
                "SampleItemDisplayInfo",
                typeof(ObservableCollection<SampleItemDisplayInfo>),
                typeof(OverlappingChartControl),
                new FrameworkPropertyMetadata(null, OnSampleItemDisplayInfoPropertyChanged));

        #endregion

        private Line timeline;

        private TextBlock executionTime;

        private Dictionary<string, BarBellSampleItem> sampleItems = new Dictionary<string, BarBellSampleItem>();

        private double zoomX;

        private double zoomY;

        private bool isDisposed = false;

        private TimeUiElement executionStartTime = new TimeUiElement();

        private TimeUiElement executionEndTime = new TimeUiElement();
        
        #region Constructors and destructors

        /// <summary>
        /// Initialize the new instance of <see cref="OverlappingChartControl"/>.
        /// </summary>
        public OverlappingChartControl()
        {
            this.InitializeComponent();

            // The fields hold the converted factors, not the slider values, so they must be
            // initialised with the converted default to match the default dependency property
            // values.
            this.zoomX = LogScaleToZoomFactorConverter.Convert(ZoomDefaultValue);
            this.zoomY = LogScaleToZoomFactorConverter.Convert(ZoomDefaultValue);

            this.Loaded += this.OnOverlappingChartControlLoaded;
            this.Unloaded += this.OnOverlappingChartControlUnloaded;
        }

        #endregion

        /// <summary>
        /// Marks the control as disposed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Function for dispoing the ScheduleGraph
        /// </summary>
        /// <param name="disposing">true if the Dispoe function has been called, false if it is still
        /// alive and the destructor is going to be called.</param>
        protected void Dispose(bool disposing)
        {
            if (isDisposed == true)
            {
                return;
            }

            isDisposed = true;
        }

        /// <summary>
        /// Finalizer of the control.
        /// </summary>
        ~OverlappingChartControl()
        {
            this.Dispose(false);
        }

        #region Event handlers and wrapper functions
        
        /// <summary>
        /// handle event when the control loaded
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">the routed event arguments</param>
        private void OnOverlappingChartControlLoaded(object sender, RoutedEventArgs e)
        {
            // Handlers are attached on Loaded and removed on Unloaded so an unloaded control holds
            // no subscriptions to its own events or the ScrollViewer.
            this.SizeChanged += this.OnControlSizeChanged;
            this.DataContextChanged += this.OnDataContextChanged;

            var viewModel = this.DataContext as INotifyPropertyChanged;
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= this.OnViewModelPropertyChanged;
                viewModel.PropertyChanged += this.OnViewModelPropertyChanged;
            }

            this.scrollViewer.ScrollChanged += this.OnScrollChanged;
        }

        /// <summary>
        /// handle event when the control unloaded
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">parameter</param>
        private void OnOverlappingChartControlUnloaded(object sender, RoutedEventArgs e)
        {
            this.SizeChanged -= this.OnControlSizeChanged;
            this.DataContextChanged -= this.OnDataContextChanged;

            var viewModel = this.DataContext as INotifyPropertyChanged;
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= this.OnViewModelPropertyChanged;
            }

            this.scrollViewer.ScrollChanged -= this.OnScrollChanged;
        }

        #endregion

        #region Dependency Properties Definition and Parameter Callbacks

        /// <summary>
        /// Gets or sets the <see cref="ScheduledJobs"/> property. This dependency property 
        /// indicates the scheduled jobs.
        /// </summary>
        public ObservableCollection<JobViewModel> ScheduledJobs
        {
            get { return (ObservableCollection<JobViewModel>)this.GetValue(OverlappingChartControl.ScheduledJobsProperty); }
            set
            {
                if (this.ScheduledJobs == value)
                {
                    return;
                }

                this.SetValue(ScheduledJobsProperty, value);
            }
        }

        /// <summary>Handles changes to the <see cref="ScheduledJobsProperty"/> property.</summary>
        /// <param name="sender">The <see cref="DependencyObject"/> on which
        /// the property has changed value.</param>
        /// <param name="args">Event data that is issued by any event that
        /// tracks changes to the effective value of this property.</param>
        private static void OnScheduledJobsPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            OverlappingChartControl c = sender as OverlappingChartControl;
            if (c == null)
            {
                return;
            }

            var oldJobs = args.OldValue as ObservableCollection<JobViewModel>;
            if (oldJobs != null)
            {
                oldJobs.CollectionChanged -= c.OnScheduledJobsCollectionChanged;
                foreach (JobViewModel job in oldJobs)
                {
                    job.PropertyChanged -= c.OnScheduledJobPropertyChanged;
                }
            }

            if (args.NewValue == null)
            {
                return;
            }

            if (c.ScheduledJobs == null)
            {
                return;
            }

            // The replaced collection and its jobs are unhooked above; the new collection and the
            // jobs it already holds are hooked here.
            c.ScheduledJobs.CollectionChanged += c.OnScheduledJobsCollectionChanged;
            foreach (JobViewModel job in c.ScheduledJobs)
            {
                job.PropertyChanged += c.OnScheduledJobPropertyChanged;
            }
        }

        private void OnScheduledJobsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are unhooked and new items hooked; jobs dropped by a Reset are unhooked
            // on their next property change. Every notification triggers a full redraw.
            if (e.OldItems != null)
            {
                foreach (JobViewModel item in e.OldItems)
                {
                    item.PropertyChanged -= this.OnScheduledJobPropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (JobViewModel item in e.NewItems)
                {
                    item.PropertyChanged += this.OnScheduledJobPropertyChanged;
                }
            }

            this.UpdateView();
        }

        private void OnScheduledJobPropertyChanged(object sender, global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            var job = sender as JobViewModel;
            if (job == null)
            {
                return;
            }

            if (this.ScheduledJobs == null || !this.ScheduledJobs.Contains(job))
            {
                job.PropertyChanged -= this.OnScheduledJobPropertyChanged;
                return;
            }

            this.UpdateSample(job);
        }

        /// <summary>
        /// Gets or sets the <see cref="ExecutionStartTime"/> property.This dependency property indicate the time when job start execution. 
        /// </summary>
        public global::System.DateTime ExecutionStartTime
        {
            get { return (System.DateTime)this.GetValue(OverlappingChartControl.ExecutionStartTimeProperty); }
            set
            {
                if (value == this.ExecutionStartTime)
                {
                    return;
                }

                this.SetValue(OverlappingChartControl.ExecutionStartTimeProperty, value);
            }
        }

        /// <summary>Handles changes to the <see cref="ExecutionStartTimeProperty"/> property.</summary>
        /// <param name="sender">The <see cref="DependencyObject"/> on which
        /// the property has changed value.</param>
        /// <param name="args">Event data that is issued by any event that
        /// tracks changes to the effective value of this property.</param>
        private static void OnExecutionStartTimeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            OverlappingChartControl c = sender as OverlappingChartControl;
            if (c == null)
            {
                return;
            }

            c.UpdateView();
        }

        /// <summary>
        /// Gets or sets the <see cref="ExecutionEndTime"/> property. This dependency property 
        /// indicate the time when job ends execution.
        /// </summary>
        public System.DateTime ExecutionEndTime
        {
            get { return (System.DateTime)this.GetValue(OverlappingChartControl.ExecutionEndTimeProperty); }
            set
            {
                if (value == this.ExecutionEndTime)
                {
                    return;
                }

                this.SetValue(OverlappingChartControl.ExecutionEndTimeProperty, value);
            }
        }

        /// <summary>Handles changes to the <see cref="ExecutionEndTimeProperty"/> property.</summary>
        /// <param name="sender">The <see cref="DependencyObject"/> on which
        /// the property has changed value.</param>
        /// <param name="args">Event data that is issued by any event that
        /// tracks changes to the effective value of this property.</param>
        private static void OnExecutionEndTimeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            OverlappingChartControl c = sender as OverlappingChartControl;
            if (c == null)
            {
                return;
            }

            c.UpdateView();
        }

        /// <summary>
        /// Gets or sets the <see cref="ZoomX"/> property. This dependency property  
        /// indicates the display ratio for gantt chart.
        /// </summary>
        public double ZoomX
        {
            get { return (double)this.GetValue(ZoomXProperty); }
            set
            {
                if (this.ZoomX == value)
                {
                    return;
                }

                this.SetValue(OverlappingChartControl.ZoomXProperty, value);
            }
        }

        private static void OnZoomXFactorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            OverlappingChartControl c = sender as OverlappingChartControl;
            if (c == null)
            {
                return;
            }

            // Any zoom change, including one made by FitIntoView itself, switches off
            // fit-into-view so manual zooming is not overridden.
            if (c.toggleButtonFitIntoView.IsChecked.Value)
            {
                c.toggleButtonFitIntoView.IsChecked = false;
            }

            // The slider works on a 0..1 log scale; the converter turns it into the
            // seconds-per-pixel factor used for drawing.
            c.zoomX = LogScaleToZoomFactorConverter.Convert(double.Parse(args.NewValue.ToString()));
            c.UpdateView();
        }

        /// <summary>
        /// Gets or sets the <see cref="ZoomY"/> property. This dependency property 
        /// indicate the display ratio for gantt chart.
        /// </summary>
        public double ZoomY
        {
            get { return (double)this.GetValue(ZoomYProperty); }
            set
            {
                if (this.ZoomY == value)
                {
                    return;
                }

                this.SetValue(OverlappingChartControl.ZoomYProperty, value);
            }
        }

        /// <summary>Handles changes to the <see cref="ZoomYProperty"/> property.</summary>
        /// <param name="sender">The <see cref="DependencyObject"/> on which
        /// the property has changed value.</param>
        /// <param name="args">Event data that is issued by any event that
        /// tracks changes to the effective value of this property.</param>
        private static void OnZoomFactorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            OverlappingChartControl c = sender as OverlappingChartControl;
            if (c == null)
            {
                return;
            }

            if (c.toggleButtonFitIntoView.IsChecked.Value)
            {
                c.toggleButtonFitIntoView.IsChecked = false;
            }

            // Same conversion as ZoomX, applied to the vertical factor.
            c.zoomY = LogScaleToZoomFactorConverter.Convert(double.Parse(args.NewValue.ToString()));
            c.UpdateView();
        }

        /// <summary>
        /// Gets or sets the <see cref="SystemTime"/>) property.This dependency property 
        /// indicate the current PC system time.
        /// </summary>
        public global::System.DateTime SystemTime
        {
            get { return (System.DateTime)this.GetValue(OverlappingChartControl.SystemTimeProperty); }
            set { this.SetValue(SystemTimeProperty, value); }
        }

        /// <summary>Handles changes to the <see cref="SystemTimeProperty"/> property.</summary>
        /// <param name="sender">The <see cref="DependencyObject"/> on which
        /// the property has changed value.</param>
        /// <param name="args">Event data that is issued by any event that
        /// tracks changes to the effective value of this property.</param>
        private static void OnSystemTimePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Gets or sets the <see cref="ElapsedTime"/> property. This dependency property 
        /// indicate the elapsed execution time from the first job started.
        /// </summary>
        public double ElapsedTime
        {
            get { return (double)this.GetValue(OverlappingChartControl.ElapsedTimeProperty); }
            set { this.SetValue(OverlappingChartControl.ElapsedTimeProperty, value); }
        }

        /// <summary>Handles changes to the <see cref="ElapsedTimeProperty"/> property.</summary>
        /// <param name="sender">The <see cref="DependencyObject"/> on which
        /// the property has changed value.</param>
        /// <param name="args">Event data that is issued by any event that
        /// tracks changes to the effective value of this property.</param>
        private static void OnElapsedTimePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            OverlappingChartControl c = (OverlappingChartControl)sender;
            // A zero or negative elapsed time leaves the previous clock line as it is; the
            // explicit cast means a non-chart sender throws and never reaches the null check.
            if (c == null || !(c.ElapsedTime > 0))
            {
                return;
            }

            c.DrawClockLine();
        }

        /// <summary>
        /// Gets or sets the <see cref="SampleItemDisplayInfo"/> property.
        /// </summary>
        public ObservableCollection<SampleItemDisplayInfo> SampleItemDisplayInfo
        {
            get
            {
                return (ObservableCollection<SampleItemDisplayInfo>)this.GetValue(OverlappingChartControl.SampleItemDisplayInfoProperty);
            }

            set
            {
                this.SetValue(OverlappingChartControl.SampleItemDisplayInfoProperty, value);
            }
        }

        /// <summary>Handles changes to the <see cref="SampleItemDisplayInfoProperty"/> property.</summary>
        /// <param name="sender">The <see cref="DependencyObject"/> on which
        /// the property has changed value.</param>
        /// <param name="args">Event data that is issued by any event that
        /// tracks changes to the effective value of this property.</param>
        private static void OnSampleItemDisplayInfoPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        #endregion

        /// <summary>
        /// clear the overlapping chart for not in experiement page first time.
        /// </summary>
        public void Clear()
        {
            this.UpdateView();
        }

        /// <summary>
        /// update overlapping graph.
        /// </summary>
        private void UpdateView()
        {
            global::System.Action action = () =>
            {
                if (this.toggleButtonFitIntoView.IsChecked == true)
                {
                    // check auto-adjust layout
                    if (this.toggleButtonFitIntoView.IsChecked.Value)
                    {
                        this.FitIntoView();
                    }
                }

                // update view
                this.Render();
            };

            // Redraws are queued on the dispatcher so they run on the UI thread after the current
            // layout and change notifications finish.
            this.canvas.Dispatcher.BeginInvoke(action);
        }

        private void Render()
        {
            // clear all
            this.ClearCanvas();

            // draw the overlapping chart
            this.DrawTimeline();
            this.DrawSamples();
            this.DrawClockLine();
        }

        // update sample graph by updating job
        private void UpdateSample(JobViewModel job)
        {
            global::System.Action action = () =>
                {
                    // Throws KeyNotFoundException if the job was not drawn in the last Render; the
                    // previous position is reused so the redrawn bar stays in its row.
                    var item = this.sampleItems[job.Id];
                    double topValue = Canvas.GetTop(item);
                    double leftValue = Canvas.GetLeft(item); 

                    // remove exist
                    this.ClearSample(job);

                    // draw new
                    this.DrawSample(job, topValue, leftValue);
                };

            this.canvas.Dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// clear elements on schedule graph.
        /// </summary>
        private void ClearCanvas()
        {
            // sampleItems is emptied together with the canvas, so it only holds bars drawn since
            // the last Render.
            this.canvas.Children.Clear();
            this.timeAxis.Children.Clear();
            this.sampleItems.Clear();
        }

        /// <summary>
        /// clear the sample.
        /// </summary>
        /// <param name="job">the job</param>
        private void ClearSample(JobViewModel job)
        {
            this.canvas.Children.Remove(this.sampleItems[job.Id]);
            this.sampleItems.Remove(job.Id);
        }

        /// <summary>
        /// Draw all samples in block.
        /// </summary>
        private void DrawSamples()
        {
            double maxwidth = 0;
            double maxHeight = 0;

            double sampleTop = TopMargin;
            double sampleLeft;
            BarBellSampleItem item;
            foreach (var job in this.ScheduledJobs)
            {
                // job.StartTime is in seconds; dividing by zoomX (seconds per pixel) converts it
                // to pixels, e.g. 120 s at zoomX 2 gives 60 px after the margin.
                sampleLeft = (job.StartTime / this.zoomX) + LeftMargin;
                item = this.DrawSample(job, sampleTop, sampleLeft);

                // update maximum width and height
                if (sampleLeft + item.MinWidth > maxwidth)
                {
                    maxwidth = sampleLeft + item.MinWidth;
                }

                if (sampleTop + item.MinHeight > maxHeight)
                {
                    maxHeight = sampleTop + item.MinHeight;
                }

                // Jobs are stacked one below the other in collection order, each taking its own
                // MinHeight.
                sampleTop += item.MinHeight;
            }

            // Setting both Width and MinWidth makes the ScrollViewer offer scrolling over the full
            // chart extent.
            this.canvas.Width = this.canvas.MinWidth = maxwidth;
            this.canvas.Height = this.canvas.MinHeight = maxHeight;
        }

        /// <summary>
        /// draw sample item
        /// </summary>
        /// <param name="sample">the sample job</param>
        /// <param name="top">the top position</param>
        /// <param name="left">the left position</param>
        /// <returns>the sample item</returns>
        private BarBellSampleItem DrawSample(JobViewModel sample, double top, double left)
        {
            // default displayText value
            string displayText = "Sample " + sample.Id;

            // find custom displayText
            if (this.SampleItemDisplayInfo != null)
            {
                var item =
                    this.SampleItemDisplayInfo.FirstOrDefault(info => info.SampleId == sample.Id);
                if (item != null)
                {
                    displayText = item.DisplayText;
                }
            }

            var sampleItem = new BarBellSampleItem(sample, this.zoomX, this.zoomY, this.ExecutionStartTime, displayText);

            Canvas.SetLeft(sampleItem, left);
            Canvas.SetTop(sampleItem, top);
            this.canvas.Children.Add(sampleItem);

            sampleItem.Render();

            // A duplicate job Id keeps the first bar in the map; later bars with the same Id are
            // drawn but cannot be updated individually.
            if (!this.sampleItems.ContainsKey(sample.Id))
            {
                this.sampleItems.Add(sample.Id, sampleItem);
            }

            return sampleItem;
        }

        /// <summary>
        /// add time label and grid line at specific time.
        /// </summary>
        /// <param name="time">time</param>
        /// <param name="x">x position</param>
        /// <returns>UI element added </returns>
        private TimeUiElement AddTimeLabel(global::System.DateTime time, double x)
        {
            var sweep = new Line
                        {
                            X1 = x,
                            Y1 = 2,
                            X2 = x,
                            Y2 = 30,
                            Stroke = new SolidColorBrush(Colors.Black),
                            StrokeThickness = 0.4,
                            SnapsToDevicePixels = true
                        };
            this.timeAxis.Children.Add(sweep);

            string format = "{0:D2}:{1:D2}:{2:D2}";
            string displayText = string.Format(format, time.Hour, time.Minute, time.Second);
            var label = new TextBlock
                        {
                            Text = displayText,
                            FontSize = 11,
                            Foreground = new SolidColorBrush(Colors.DarkBlue),
                            FontWeight = FontWeights.Bold,
                        };

            Canvas.SetLeft(label, x + 2);
            Canvas.SetTop(label, 1);
            this.timeAxis.Children.Add(label);

            var gridline = new Line
                            {
                                X1 = x,
                                Y1 = 0,
                                X2 = x, 
                                Y2 = this.ActualHeight, 
                                Stroke = new SolidColorBrush(Colors.LightGray),
                                StrokeThickness = 0.4,
                                SnapsToDevicePixels = true
                            };
            this.canvas.Children.Add(gridline);

            return new TimeUiElement { Sweep = sweep, GridLine = gridline, TimeLabel = label };
        }

        /// <summary>
        /// remove the time line from schedule graph.
        /// </summary>
        /// <param name="timeUiElement">the element shown on schedule graph</param>
        private void RemoveTimeLabel(TimeUiElement timeUiElement)
        {
            if (timeUiElement == null)
            {
                return;
            }

            this.timeAxis.Children.Remove(timeUiElement.Sweep);
            this.timeAxis.Children.Remove(timeUiElement.TimeLabel);
            this.canvas.Children.Remove(timeUiElement.GridLine);            
        }

        /// <summary>
        /// draw clock time line based on the elapsed time.
        /// </summary>
        private void DrawClockLine()
        {
            this.canvas.Children.Remove(this.timeline);
            this.canvas.Children.Remove(this.executionTime);

            // Same seconds-to-pixels conversion as the sample bars so the line lines up with them.
            double newX = LeftMargin + (this.ElapsedTime / this.zoomX);

            double canvasHeight = double.IsNaN(this.canvas.Height) ? 0 : this.canvas.Height;
            double actualHeight = double.IsNaN(this.ActualHeight) ? 0 : this.ActualHeight;
            // The line covers whichever is taller, the drawn samples or the visible control, so it
            // reaches the bottom when there are few jobs; NaN heights count as 0.
            double height = Math.Max(canvasHeight, actualHeight);

            this.timeline = new Line
                       {
                           X1 = newX,
                           Y1 = 0,
                           X2 = newX,
                           Y2 = height,
                           Stroke = new SolidColorBrush(Colors.Black),
                           StrokeThickness = 0.5,
                           StrokeDashArray = new DoubleCollection { 2, 2 },
                           SnapsToDevicePixels = true,
                       };

            try
            {
                // These guards keep Convert.ToInt32 within range; when they return, the old line
                // has already been removed and no new one is added.
                if (this.ElapsedTime >= double.MaxValue)
                {
                    return;
                }

                var round = Math.Floor(this.ElapsedTime);

                if (round >= int.MaxValue)
                {
                    return;
                }

                string displayText = TimingUtils.GetTimeFromSeconds(Convert.ToInt32(round));
                this.executionTime = new TextBlock
                                     {
                                         Text = displayText,
                                         FontSize = 9,
                                         FontWeight = FontWeights.DemiBold,
                                         Foreground = new SolidColorBrush(Colors.DarkBlue),
                                         Background = new SolidColorBrush(Colors.White),
                                     };

                // Shifts the label left so it sits roughly centred over the line.
                Canvas.SetLeft(this.executionTime, newX - 16);
                Canvas.SetTop(this.executionTime, 2);

                this.canvas.Children.Add(this.timeline);
                this.canvas.Children.Add(this.executionTime);
            }
            catch (OverflowException)
            {
                Diagnostics.Debug.WriteLine("Cast round to int failed.");
                return;
            }
        }

        /// <summary>
        /// Draws a timeline above the scheduleGraph like:
        /// |-----| |-----| |-----| |-----| |-----| |-----|
        /// 0       1       2       3       4       5       6       t
        /// </summary>
        private void DrawTimeline()
        {
            double strokeThickness = 0.4;
            var timeBrush = new SolidColorBrush(Color.FromRgb(0x28, 0x28, 0x28));
            var tickmarkBrush = new SolidColorBrush(Colors.Black);
            var gridlineBrush = new SolidColorBrush(Colors.LightGray);

            // draw execute start and ending time
            this.RemoveTimeLabel(this.executionStartTime);
            this.RemoveTimeLabel(this.executionEndTime);
            if (this.ExecutionStartTime != System.DateTime.MinValue)
            {
                this.executionStartTime = this.AddTimeLabel(this.ExecutionStartTime, LeftMargin);
            }

            if (this.ExecutionEndTime != System.DateTime.MinValue)
            {
                double endTimeAxis = LeftMargin;
                // The end label goes at the end of the last job in the collection, which is the
                // latest end only if jobs are ordered by end time.
                if (this.ScheduledJobs.Count > 0 && this.ScheduledJobs.LastOrDefault() != null)
                {
                    endTimeAxis = LeftMargin + (this.ScheduledJobs.LastOrDefault().EndTime / this.zoomX);
                }

                this.executionEndTime = this.AddTimeLabel(this.ExecutionEndTime, endTimeAxis);
            }

            // define base width
            int tickmarksEveryXSeconds = this.zoomX <= 1 ? 1 : 5;
            tickmarksEveryXSeconds = this.zoomX > 1 ? 5 : tickmarksEveryXSeconds;
            tickmarksEveryXSeconds = this.zoomX > 9 ? 15 : tickmarksEveryXSeconds;
            tickmarksEveryXSeconds = this.zoomX > 26 ? 30 : tickmarksEveryXSeconds;
            tickmarksEveryXSeconds = this.zoomX > 36 ? 60 : tickmarksEveryXSeconds;
            tickmarksEveryXSeconds = this.zoomX > 80 ? 120 : tickmarksEveryXSeconds;
            tickmarksEveryXSeconds = this.zoomX > 100 ? 180 : tickmarksEveryXSeconds;

            // baseWidth indicate the max width we have shown with appropriate density
            double baseWith = double.IsNaN(this.canvas.Width) ? 
                SystemParameters.PrimaryScreenWidth : Math.Min(this.canvas.Width, 5 * SystemParameters.PrimaryScreenWidth);
            baseWith = Math.Max(baseWith, 5 * SystemParameters.PrimaryScreenWidth);

            double currentSeconds = ExecutionStartTime == System.DateTime.MinValue ? 0 : ExecutionStartTime.Second;
            // ticmarksOffset counts whole minutes past the start minute; it begins at 1 when the
            // start is not on a full minute, because the first drawn tick is then the next minute.
            int ticmarksOffset = currentSeconds == 0 ? 0 : 1;

            // x is the start position of the current tickmark
            double x = (currentSeconds == 0) ? LeftMargin : LeftMargin + ((60 - currentSeconds) / this.zoomX);

            while (x < baseWith)
            {
                int timeLabelHeight = 26;
                // Only Minute of ExecutionStartTime is used here, so time.Minutes wraps every hour
                // while time.Hours carries the overflow into the hour label below.
                TimeSpan time = TimeSpan.FromMinutes(this.ExecutionStartTime.Minute + ticmarksOffset);

                // A label and gridline are drawn only for minutes divisible by
                // tickmarksEveryXSeconds, so with a value of 15 only minutes 00, 15, 30 and 45 get
                // labels; values of 60 and above label only full hours.
                if (time.Minutes % tickmarksEveryXSeconds == 0)
                {
                    timeLabelHeight = 18;
                    double textTopPosition = 15;
                    double labelFontSize = 9;
                    FontWeight textWeight = FontWeights.Normal;
                    string labelText = string.Format("{0:D2}", time.Minutes);
                    
                    // if hour
                    if (time.Minutes % 60 == 0)
                    {
                        timeLabelHeight = 15;
                        textTopPosition = 11;
                        labelFontSize = 11;
                        textWeight = FontWeights.Bold;
                        // This thickness is never reset, so every tickmark drawn after the first
                        // full hour keeps the heavier stroke.
                        strokeThickness = 0.6;

                        // find label text
                        int hour = (this.ExecutionStartTime.Hour + time.Hours + time.Days * 24) % 24;
                        int minute = (time.Minutes);
                        labelText = string.Format("{0:D2}:{1:D2}", hour, minute);
                    }

                    // draw text label
                    var tickmarkText = new TextBlock
                                       {
                                           Text = labelText,
                                           Foreground = timeBrush,
                                           FontSize = labelFontSize,
                                           FontWeight = textWeight
                                       };

                    Canvas.SetLeft(tickmarkText, x + 2);
                    Canvas.SetTop(tickmarkText, textTopPosition);
                    this.timeAxis.Children.Add(tickmarkText);

                    // draw gridline
                    var gridline = new Line
                                   {
                                       X1 = x,
                                       Y1 = 0,
                                       X2 = x, 
                                       Y2 = double.IsNaN(this.canvas.Height) ? this.ActualHeight : Math.Max(this.canvas.Height, this.ActualHeight),
                                       Stroke = gridlineBrush,
                                       StrokeThickness = 0.4,
                                       SnapsToDevicePixels = true
                                   };
                    this.canvas.Children.Add(gridline);
                }

                // currently, the max tickmark should not be more than 1 second
                int scale = tickmarksEveryXSeconds <= 5 ? 1 : 5;

                // currently, when the tickmark is greater than 60, scale should not less than 15
                scale = tickmarksEveryXSeconds >= 60 ? 15 : scale;

                // currently, when the tickmark is greater than 120, scale should not less than 60
                scale = tickmarksEveryXSeconds >= 120 ? 60 : scale;

                // Small tickmarks are thinned out the same way as labels: with scale 5 only every
                // fifth minute offset gets a mark.
                if (ticmarksOffset % scale == 0)
                {
                    // draw tickmark
                    var tickmark = new Line
                                              {
                                                  X1 = x,
                                                  Y1 = timeLabelHeight,
                                                  X2 = x, 
                                                  Y2 = 30,
                                                  Stroke = tickmarkBrush,
                                                  StrokeThickness = strokeThickness,
                                                  SnapsToDevicePixels = true
                                              };
                    this.timeAxis.Children.Add(tickmark);
                }

                // update common
                var interval = LeftMargin <= 50 ? 60 / this.zoomX : 60 / this.zoomX;

                // update top and left
                x += interval;

                // next gridline will be at a second later
                ticmarksOffset += 1;
            }
        }

        /// <summary>
        /// fit all ui elements into one view.
        /// </summary>
        private void FitIntoView()
        {
            if (this.ScheduledJobs.Count == 0)
            {
                return;
            }

            var actionBlock = this.ScheduledJobs.Last().GetLastActionBlock();
            if (actionBlock == null)
            {
                return;
            }

            // calculate the endTime
            int endTimeInSeconds = actionBlock.AssociatedJob.StartTime + actionBlock.StartTime + actionBlock.Duration;

            double currentSecondOffset = this.ExecutionStartTime == DateTime.MinValue ? 0 : this.ExecutionStartTime.Second;
            // Seconds per pixel needed to show everything in the free width; the seconds already
            // past the start minute are added because the axis begins there, and 62 extra pixels
            // are kept as reserve.
            double zoomXResult = (endTimeInSeconds + currentSecondOffset) / (this.ActualWidth - this.sliderY.ActualWidth - LeftMargin - 62);

            // Vertical factor assumes 36 pixels per job row in the height left after the axis and
            // the horizontal slider.
            double zoomYResult = this.ScheduledJobs.Count * 36d / (this.ActualHeight - this.timeAxisScrollViewer.ActualHeight - this.slider.ActualHeight - 14);
            // A non-positive result means the control has no usable size yet, so the current zoom
            // is kept.
            if (zoomXResult > 0)
            {
                // Setting ZoomX goes through OnZoomXFactorChanged, which unchecks the fit toggle,
                // so fitting is a one-time adjustment and not a persistent mode.
                this.ZoomX = LogScaleToZoomFactorConverter.ConvertBack(zoomXResult);
            }

            if (zoomYResult > 0)
            {
                this.ZoomY = LogScaleToZoomFactorConverter.ConvertBack(zoomYResult);
            }
        }

        /// <summary>
        /// Subscribe to the ViewModel's property changed event.
        /// </summary>
        /// <param name="sender">The data context of overlapping control</param>
        /// <param name="e">PropertyChanged event parameters</param>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null && e.OldValue is INotifyPropertyChanged)
            {
                INotifyPropertyChanged newData = e.OldValue as INotifyPropertyChanged;
                newData.PropertyChanged -= this.OnViewModelPropertyChanged;
            }

            if (e.NewValue != null && e.NewValue is INotifyPropertyChanged)
            {
                INotifyPropertyChanged newData = e.NewValue as INotifyPropertyChanged;
                newData.PropertyChanged += this.OnViewModelPropertyChanged;
            }
        }

        /// <summary>
        /// Subscribe ViewModel's PropertyChanged event.
        /// PropertyChanged event on ViewModel is linked to its Model's PropertyChanged event.
        /// </summary>
        /// <param name="sender">The data context sender</param>
        /// <param name="e">PropertyChanged event parameters</param>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a "Schedule" change on the data context causes a redraw; other view model
            // properties are ignored.
            if (e.PropertyName == "Schedule")
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Handle event when button fit into view is checked
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The routed event argument</param>
        private void OnButtonFitIntoViewChecked(object sender, RoutedEventArgs e)
        {
            if (this.toggleButtonFitIntoView.IsChecked.Value)
            {
                this.FitIntoView();
            }
        }

        /// <summary>
        /// handle size changed event for control.
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">parameter</param>
        private void OnControlSizeChanged(object sender, SizeChangedEventArgs e)
        {
            double width = Math.Max(0, e.NewSize.Width);

            // width become larger should not make new width smaller
            this.canvas.Width = Math.Max(width, this.canvas.Width);

            if (this.toggleButtonFitIntoView.IsChecked.Value)
            {
                this.FitIntoView();
            }
            else
            {
                this.UpdateView();
            }
        }

        /// <summary>
        /// make the saticy on two parts changed together
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the parameter</param>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Change X-Distance of Timeline
            this.timeAxisScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        /// <summary>
        /// keeps the UI part of the class mentioned with a specfic time
        /// </summary>
        private class TimeUiElement
        {
            /// <summary>
            /// Gets or sets the Sweep property
            /// </summary>
            public Line Sweep { get; set; }

            /// <summary>
            /// Gets or sets the GridLine property
            /// </summary>
            public Line GridLine { get; set; }

            /// <summary>
            /// Gets or sets the TimeLabel property
            /// </summary>
            public TextBlock TimeLabel { get; set; }
        }
    }
}
