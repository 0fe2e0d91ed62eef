using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Controls.ToolControls.WPF.Template;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusObjects.Specialized.PalSystem;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
	/// <summary>
	/// Interaction logic for SyringeExchangeWizardControl.xaml
	/// </summary>
    public partial class SyringeExchangeWizardControl : UserControl
    {
        private readonly SyringeExchangeSourceViewModel viewModel;

        /// <summary>
        /// Action that is called when configruation and hence the control is finished.
        /// </summary>
        public Action OnFinished { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SyringeExchangeWizardControl()
        {
            // to make string resources function
            typeof(ControlsResources).ToString();
            // The DataContext is set before InitializeComponent, so the XAML bindings resolve
            // against this view model from the start.
            DataContext = viewModel = new SyringeExchangeSourceViewModel();
            InitializeComponent();
            viewModel.MessageState = "";
        }


        /// <summary>
        /// Flag that is <code>true</code> when configured.
        /// </summary>
	    public bool HasFinished
	    {
            get { return ViewModel.HasFinished; }
	    }

        /// <summary>
        /// Closes the control. Our ViewModel refuses this command if the 
        /// control has not been configured. If we do not stop the HMI from 
        /// closing the hardware is stuck in a undefined state.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyringeExchangeWizardControl_OnUnloaded(object sender, RoutedEventArgs e)
        {
            // No completion callback is passed here; a caller that needs one uses BeginClose.
            ViewModel.BeginClose(null);
        }

        /// <summary>
        /// Possible to let UI controller request that the control is closed
        /// </summary>
        /// <param name="closed"></param>
        public void BeginClose(Action closed)
        {
            ViewModel.BeginClose(closed);
        }

        /// <summary>
        /// The control is in the process of closing down
        /// </summary>
        public bool IsClosing
        {
            get
            {
                return ViewModel.IsClosing;
            }
        }

        /// <summary>
        /// The control is busy with connect or end method.
        /// </summary>
        public bool IsBusy
	    {
            get
            {
                // Also true while the view model is connecting, not only while it reports IsBusy.
                return ViewModel.IsBusy || ViewModel.connecting;
            }
        }

        /// <summary>
        /// Control is updated with max available size
        /// </summary>
        public void MeasureDesiredSize()
        {
            // Measure with an unchanged constraint is skipped while the layout is valid. Measuring
            // at a different size first makes the second call recompute DesiredSize.
            Measure(new Size(1, 1));

            // Yes, we want it to be as large as possible
            Measure(new Size(double.MaxValue, double.MaxValue));
        }


        /// <summary>
        /// Configuration
        /// </summary>
        [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
        public SyringeExchangeConfiguration Configuration
        {
            get
            {
                return viewModel.Model;
            }
            set
            {
                // WPF, force DataContext refresh
                DataContext = null;
                // Re-assigning the same instance raises no change, so clearing it first makes the
                // bindings evaluate again.
                DataContext = viewModel;
                viewModel.Model = value;
                // A null configuration leaves the nested tool configuration and the finish
                // callback as they were.
                if (value != null)
                {
                    toolConfigurationControl.Configuration = value.ToolConfiguration;
                    // OnFinished is copied at this point, so assigning OnFinished after the
                    // configuration does not reach the view model.
                    viewModel.OnFinalStateDone = OnFinished;
                }
            }
        }

        private SyringeExchangeSourceViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
        }

        /// <summary>
        /// Handles the Loaded event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
	    private void SyringeExchangeWizardControl_OnLoaded(object sender, RoutedEventArgs e)
	    {
        }
    }
}
