using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// The TraySetupControl is a composit control that hosts all other controls
    /// </summary>
    public partial class TraySetupControl : UserControl
    {
        /// <summary>
        /// Class ctor.
        /// </summary>
        public TraySetupControl()
        {
            // This is necessary in order that the repository for localized strings is accessible
            typeof(ControlsResources).ToString();

            this.InitializeComponent();

            this.DataContext = viewModel = new TraySourceViewModel();
            // Called in the constructor for whatever holders exist on a new view model; the
            // Configuration setter repeats it because a new model may bring new slots.
            EnableTrayTypeSelection();
        }

        /// <summary>
        /// Measure the desired size pf fthe complete content without limiting the available height.
        /// </summary>
        public void MeasureDesiredSize()
        {
            this.Measure(new Size(1, 1));                               // Measure with minimum size
            this.Measure(new Size(selectionGrid.ActualWidth, double.MaxValue)); // Measure with desired height infinite
        }

        /// <summary>
        /// The configuration object to be edited.
        /// </summary>
        public TrayConfiguration Configuration
        {
            get { return viewModel.Model; }
            set
            {
                DataContext = null;             // Remove any previous bindings
                DataContext = viewModel;        // Set the data context up anew
                viewModel.Model = value;        // Set the Model
                // Slots created for the new model start without tray type selection, so it is
                // enabled again after each assignment.
                EnableTrayTypeSelection();
            }
        }

        private readonly TraySourceViewModel viewModel;
        /// <summary>
        /// An access to the view model's functions.
        /// </summary>
        private TraySourceViewModel ViewModel
        {
            get { return viewModel;  }
        }

        /// <summary>
        /// Enable to select tray type per slot
        /// </summary>
        public void EnableTrayTypeSelection()
        {
            // Walks every slot of every holder; calling it again only sets the flag again.
            foreach (var holder in this.ViewModel.Holders)
            {
                foreach (var slot in holder.Slots)
                {
                    slot.CanSelectTrayType = true;
                }
            }
        }
    }
}
