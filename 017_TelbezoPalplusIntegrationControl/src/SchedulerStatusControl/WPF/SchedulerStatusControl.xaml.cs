/*
 * The WPF view of the scheduler status control. It creates a view model on its own dispatcher and
 * makes it the DataContext. Unloading the view disconnects. Dispose unhooks the load events,
 * clears bindings and disposes the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.ViewModel;
using Telbezo.Palplus.Resources;
using NLog;
using System.Diagnostics.CodeAnalysis;

namespace Telbezo.Palplus.Integration.Controls.SchedulerStatusControl.WPF
{
    /// <summary>
    /// Interaction logic for SchedulerStatusControl.xaml
    /// </summary>
    public partial class SchedulerStatusControl : UserControl, IDisposable
    {
        #region Constructor
        public SchedulerStatusControl()
        {
            // Required to force the linker to keep the ControlsResources while  
            // creating the Interop assembly
            typeof(ControlsResources).ToString();
            InitializeComponent();
            Loaded += HandleLoaded;
            Unloaded += HandleClosed;
            DataContext = new SchedulerStatusViewModel(this.Dispatcher);
        }
        #endregion
        #region Public Method(s)
        /// <summary>
        /// The 1×1 pass makes the next constraint differ from the last one, so the unbounded pass
        /// always re-measures and DesiredSize reports the content's natural size.
        /// </summary>
        public void MeasureDesiredSize()
        {
            Measure(new Size(1, 1)); // initialize
            Measure(new Size(Double.MaxValue,Double.MaxValue
                ));
        }
        #endregion
        #region Properties

        /// <summary>
        /// Null when DataContext holds anything other than the view model set in the constructor.
        /// </summary>
        internal SchedulerStatusViewModel ViewModel
        {
            get
            {
                return DataContext as SchedulerStatusViewModel;
            }
        }
        #endregion
        #region Event Handlers

        private void HandleClosed(object sender,EventArgs e)
        {
            this.ViewModel.Disconnect();
        }
        private void HandleLoaded(object sender,RoutedEventArgs e)
        {
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Unhooking first keeps a later Unloaded from calling Disconnect on the disposed view
        /// model.
        /// </summary>
        public void Dispose()
        {
            Loaded -= HandleLoaded;
            Unloaded -= HandleClosed;

            System.Windows.Data.BindingOperations.ClearAllBindings(this);
            if (this.ViewModel != null)
            {
                this.ViewModel.Dispose();
            }
        }
        #endregion
    }
}
