using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Collections;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.Integration.Driver;
using Telbezo.Palplus.Resources;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// This control allows the user to select tray positions to inject sample in.
    /// </summary>
    public partial class TraySelectionControl : UserControl
    {
        /// <summary>
        /// Class ctor.
        /// </summary>
        public TraySelectionControl()
        {
            // This is necessary in order that the repository for localized strings is accessible
            typeof(ControlsResources).ToString();

            // The view model is created only after InitializeComponent, so bindings declared in
            // XAML first see no data context and are resolved when it is assigned.
            this.InitializeComponent();

            // The view model is kept in a readonly field so that Configuration can later rebind
            // the same instance instead of replacing it.
            this.DataContext = viewModel = new TraySourceViewModel() ;
        }

        /// <summary>
        /// Measure the desired size pf fthe complete content without limiting the available height.
        /// </summary>
        public void MeasureDesiredSize()
        {
            // A first pass with a 1 by 1 size makes the second pass a new constraint, so WPF does
            // not skip it as unchanged.
            this.Measure(new Size(1, 1));                       // Measure with minimum size
            // The height is left open so the desired size reports the full content height; the
            // width stays at the current rendered width.
            this.Measure(new Size(this.ActualWidth, double.MaxValue)); // Measure with desired height infinite
        }

        /// <summary>
        /// An enumerator for unlimited vial positions.
        /// </summary>
        /// <returns>Position enumerator.</returns>
        public IEnumerable<ISamplePosition> GetSelectedVialsPositions()
        {
            // Update the processing list according to the user's entries in the grid's last row.
            this.ViewModel.UpdateProcessingList();

            // Nothing is read until the caller enumerates, so the processing list must be updated
            // before this return, not inside the iterator.
            return this.SelectedVialsPositions; // Forward the enumerator
        }

        /// <summary>
        /// The configuration object to be edited.
        /// </summary>
        // No need for Dependency linkage, since the code is integrated and readonly
        public TrayConfiguration Configuration
        {
            get { return viewModel.Model; }
            set
            {
                // Clearing and resetting the data context forces every binding to reevaluate, even
                // though the same view model instance is assigned again.
                DataContext = null;             // Remove any previous bindings
                DataContext = viewModel;        // Set the data context up anew
                // The model is set after the rebinding, so its change notifications reach the
                // freshly attached bindings.
                viewModel.Model = value;        // Set the Model
            }
        }

        private readonly TraySourceViewModel viewModel;
        /// <summary>
        /// An access to the view model's functions.
        /// </summary>
        private TraySourceViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// True if multi selection is allowed, false otherwise.
        /// </summary>
        public bool MultiSelection
        {
            get { return (bool)GetValue(MultiSelectionProperty); }
            set { SetValue(MultiSelectionProperty, value); }
        }

        /// <summary>
        /// Dependency property for MultiSelection.
        /// </summary>
        public static readonly DependencyProperty MultiSelectionProperty = DependencyProperty.Register("MultiSelection", typeof(bool), typeof(TraySelectionControl),
            new PropertyMetadata(true));

        /// <summary>
        /// Indicates that the injection order shall be hidden
        /// </summary>
        public bool HideInjectionOrder
        {
            get { return (bool)GetValue(HideInjectionOrderProperty); }
            set { SetValue(HideInjectionOrderProperty, value); }
        }
        /// <summary>
        /// Dependency property for <see cref="HideInjectionOrder"/>.
        /// </summary>
        public static readonly DependencyProperty HideInjectionOrderProperty = DependencyProperty.Register("HideInjectionOrder", typeof(bool), typeof(TraySelectionControl),
            new PropertyMetadata(false));

        /// <summary>
        /// The property name registered below differs from the field name; bindings and styles must
        /// use the registered name.
        /// </summary>
        public bool ShowConcecutiveSampleIndex
        {
            get { return (bool)GetValue(ConcecutiveSampleIndexProperty); }
            set { SetValue(ConcecutiveSampleIndexProperty, value); }
        }
        public static readonly DependencyProperty ConcecutiveSampleIndexProperty = DependencyProperty.Register("ShowConcecutiveSampleIndex", typeof(bool), typeof(TraySelectionControl),
            new PropertyMetadata(false));

        /// <summary>
        /// This procoess the selected vial position enumerator
        /// </summary>
        private IEnumerable<ISamplePosition> SelectedVialsPositions
        {
            get
            {
                // A local copy shadows the field, so the iterator reads the view model once per
                // enumeration.
                var viewModel = this.ViewModel;
                if (viewModel != null)
                {
                    // Positions are yielded in the order of the processing entries, which is the
                    // processing order returned to the caller.
                    foreach (ProcessingEntry entry in viewModel.ProcessingEntries)
                    {
                        yield return entry.Position.ToSamplePosition();
                    }
                }
            }
        }
    }
}
