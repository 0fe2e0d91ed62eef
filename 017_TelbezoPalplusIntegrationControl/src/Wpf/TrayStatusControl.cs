/*
 * Shows tray and vial status from a TrayStatusSourceViewModel, which the control creates and uses
 * as its DataContext, and reports selection changes to a subscriber. Callers look up a position by
 * string, by sample position, or by object name, slot and index. UpdateVialStatus then sets that
 * position's vial state at once and queues the history entry and the optional follow-selection
 * onto the UI dispatcher. ApplyPositionVialStats resets every position of every loaded tray to one
 * state and clears its history. Setting Configuration swaps the view model's model.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;
using Telbezo.Palplus.Resources;
using Position=Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel.Position;
using System.Windows.Threading;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Interaction logic for TrayStatusControl.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class TrayStatusControl: UserControl
    {
        private readonly TrayStatusSourceViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrayStatusControl"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public TrayStatusControl()
        {
            // NOTE: must resolve assembly ok
            typeof(ControlsResources).ToString();

            InitializeComponent();

            // The view model is created once and kept for the control's lifetime; its
            // PropertyChanged drives SelecetdSamplePositionChanged.
            this.DataContext = viewModel = new TrayStatusSourceViewModel();
            viewModel.PropertyChanged += ViewModel_PropertyChanged;

            MultiSelection = false;
        }

        /// <summary>
        /// After both passes, DesiredSize reflects the second, unconstrained measure, because the
        /// result of the 1×1 pass is overwritten.
        /// </summary>
        public void MeasureDesiredSize()
        {
            // measuring it 2 times solved the problem of unspecified the size, at least in UI automation.
            (this as UIElement).Measure(new Size(1d, 1d));
            (this as UIElement).Measure(new Size(double.MaxValue, double.MaxValue));

        }


        public TrayConfiguration Configuration
        {
            get
            {
                return viewModel.Model;
            }
            set
            {
                // Setting DataContext to null and back to the same view model makes every binding
                // in the control drop and re-resolve before the model is replaced.
                this.DataContext = null;
                this.DataContext = viewModel;
                viewModel.Model = value;
            }
        }

        private TrayStatusSourceViewModel ViewModel{ get { return viewModel; }}
        /// <summary>
        /// Raised only when the view model's SelectedPosition changes. It is a public delegate
        /// field, so subscribers attach with +=, and the arguments carry SelectedSamplePosition as
        /// it is at the time of the change.
        /// </summary>
        public EventHandler<TraySampleSelectedEventArgs> SelecetdSamplePositionChanged;

        public bool MultiSelection { get; set; }

        public static readonly DependencyProperty ConcecutiveSampleIndexProperty =
          DependencyProperty.Register("ShowConcecutiveSampleIndex", typeof(bool), typeof(TrayStatusControl), new PropertyMetadata(false));

        public bool ShowConcecutiveSampleIndex
        {
            get { return (bool)GetValue(ConcecutiveSampleIndexProperty); }
            set { SetValue(ConcecutiveSampleIndexProperty, value); }
        }

        /// <summary>
        /// Other property names are ignored, and no arguments are built when nothing is subscribed.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (SelecetdSamplePositionChanged != null)
            {
                if (e.PropertyName.Equals("SelectedPosition"))
                {
                    this.SelecetdSamplePositionChanged(this, new TraySampleSelectedEventArgs()
                    {
                        Sample=this.SelectedSamplePosition
                    });
                }
            }
        }



         /// <summary>
        /// Gets or sets the selected sample position.
        /// </summary>
        /// <value>The selected sample position.</value>
        public ISamplePosition SelectedSamplePosition
        {
            get
            {
                if (viewModel != null)
                {
                    Position pos = this.viewModel.SelectedPosition;
                    // Returns null when nothing is selected; otherwise the position is converted
                    // through ToSamplePosition.
                    if (pos == null)
                    {
                        return null;
                    }

                    return pos.ToSamplePosition();
                }
                return null;
            }
        }

        /// <summary>
        /// Each row's Key is cast to string, so a non-string key throws. Rows whose Data is not a
        /// SamplePositionHistory are skipped.
        /// </summary>
        internal void Update(Driver.DataExchange.ControlCollectorDataPackage collectorDataPackage)
        {
            foreach (Driver.Controls.ControlDataCollectorRow row in collectorDataPackage.DataRows)
            {
                string position = (string)row.Key;
                SamplePositionHistory hist = row.Data as SamplePositionHistory;
                if (hist != null)
                {
                    UpdateVialStatus(position, hist);
                }
            }
        }
        public void UpdateVialStatus(string samplePosition, SamplePositionHistory historyEntry)
        {
            // A position the view model cannot resolve is ignored without error, and the other
            // overloads behave the same way.
            Position pos = viewModel.GetPosition(samplePosition);
            if (pos == null)
            {
                return;
            }
            UpdateVialStatus(pos, historyEntry);
        }
        public void UpdateVialStatus(ISamplePosition samplePosition, SamplePositionHistory historyEntry)
        {
            Position pos = viewModel.GetPosition(samplePosition.ContainerName, samplePosition.SlotIndex, samplePosition.Index);
            if (pos == null)
            {
                return;
            }
            UpdateVialStatus(pos, historyEntry);
        }
        public void UpdateVialStatus(string objectName, int slotIndex, int index, SamplePositionHistory historyEntry)
        {
            Position pos = viewModel.GetPosition(objectName, slotIndex, index);
            if (pos == null)
            {
                return;
            }
            UpdateVialStatus(pos, historyEntry);
        }

        /// <summary>
        /// VialState is set on the calling thread at once. Following the selection and appending
        /// the history entry are queued with BeginInvoke, so they run later on the UI thread and
        /// the caller does not wait for them.
        /// </summary>
        void UpdateVialStatus(Position position, SamplePositionHistory historyEntry)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }

            position.VialState = historyEntry.State;
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                // The view follows a vial only when the follow checkbox is checked and the new
                // state is Processing. The check compares against true because IsChecked is
                // nullable.
                if (cbFollowUpdates.IsChecked == true && historyEntry.State == VialStates.Processing)
                {
                    viewModel.SelectedPosition = position;
                }

                position.AddHistory(historyEntry);
            }));
        }

        internal void ApplyPositionVialStats(VialStates state)
        {
            // Called off the UI thread, the method re-enters itself through a blocking Invoke and
            // then returns, so the loops below always run on the dispatcher thread.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    ApplyPositionVialStats(state);
                }));
                return;
            }

            foreach (TrayHolder h in viewModel.Holders)
            {
                foreach (TraySlot s in h.Slots)
                {
                    // Slots without a tray are skipped; each position of a loaded tray gets the
                    // state and loses its history.
                    if (s.Tray != null)
                    {
                        foreach (Position p in s.Tray.Positions)
                        {
                            p.VialState = state;
                            p.ClearHistory();
                        }
                    }
                }
            }
        }

    }
}
