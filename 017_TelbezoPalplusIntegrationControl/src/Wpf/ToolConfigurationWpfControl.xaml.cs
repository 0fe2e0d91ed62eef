using System;
using Telbezo.Palplus.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.Resources;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NLog;
using System.Windows.Controls;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Control to configure the tool (e.g. syringe).
    /// </summary>
    public partial class ToolConfigurationWpfControl
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ToolConfigurationWpfControl).FullName);

        private readonly ToolUpdateSourceViewModel viewModel;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ToolConfigurationWpfControl()
        {
            // to make string resources function

            typeof(ControlsResources).ToString();
            // Unlike the wizard, the DataContext is set after InitializeComponent; the bindings
            // resolve once it is assigned.
            InitializeComponent();

            DataContext = viewModel = new ToolUpdateSourceViewModel();
        }

        /// <summary>
        /// Make control largest possible.
        /// </summary>
        public void MeasureDesiredSize()
        {
            // The second Measure would be skipped if the constraint were unchanged; measuring at
            // 1×1 first forces DesiredSize to be recomputed at the maximum size.
            Measure(new Size(1, 1));

            // Yes, we want it to be as large as possible
            Measure(new Size(double.MaxValue, double.MaxValue));
        }

        /// <summary>
        /// Set and get the configuration object for this control.
        /// </summary>
        [SuppressMessage("Microsoft.MSInternal", "CA903:InternalNamespaceShouldNotContainPublicTypes")]
        public ToolUpdateConfiguration Configuration
        {
            get
            {
                return viewModel.Model;
            }
            set
            {
                // WPF force DataContext refresh
                DataContext = null;
                // Assigning the same instance alone raises no change, so it is cleared first to
                // make the bindings and template selectors run again.
                DataContext = viewModel;
                viewModel.Model = value;
            }
        }

        /// <summary>
        /// Get view model used by the control.
        /// </summary>
        private ToolUpdateSourceViewModel ViewModel
        {
            get
            {
                return viewModel;
            }
        }

        /// <summary>
        /// Force template refreshing...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SyringeSelectionGroupBox_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is a boxed bool; the refresh runs only when the box becomes visible, not
            // when it hides.
            if (e.NewValue.Equals(true))
            {
                logger.Debug("Syringe Selection Visiblity changed.");
                // workaround to refresh template in visual tree, otherwise sometimes
                // template is not looke up correctly
                var selector = SyringeSelectionGroupBox.ContentTemplateSelector;
                // Clearing and restoring the selector makes the content call SelectTemplate again.
                // The tool kind flags change without notification, so the template would otherwise
                // not be chosen again.
                SyringeSelectionGroupBox.ContentTemplateSelector = null;
                SyringeSelectionGroupBox.ContentTemplateSelector = selector;
            }
        }

        private void ToolGroupBox_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Same refresh as for the selection box, so the tool template also reflects the
            // current tool kind flags.
            if (e.NewValue.Equals(true))
            {
                logger.Debug("ToolGroupBox Visiblity changed.");
                // workaround to refresh template in visual tree, otherwise sometimes
                // template is not looke up correctly
                var selector = ToolGroupBox.ContentTemplateSelector;
                ToolGroupBox.ContentTemplateSelector = null;
                ToolGroupBox.ContentTemplateSelector = selector;
            }
        }
    }
}
