/*
 * Code-behind for a XAML control that shows a list of containers and keeps one selected.
 * ItemsSource and SelectedItem reuse the standard WPF dependency properties through AddOwner. The
 * XAML can then bind to them like those of any items control, and callers set or read them as
 * usual.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Driver.Controls.TrayConfigurations;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Interaction logic for ContainerSelectionControl.xaml
    /// </summary>
    public partial class ContainerSelectionControl
    {
        public ContainerSelectionControl()
        {
            // The ToString result is thrown away. The line only references the resources type,
            // which needs that type's assembly loaded before InitializeComponent parses the XAML.
            typeof(Telbezo.Palplus.Resources.ControlsResources).ToString();
            InitializeComponent();
        }
        #region ItemsSource Property
        /// <summary>
        /// AddOwner shares ItemsControl's ItemsSource identifier and metadata instead of
        /// registering a new property.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            ItemsControl.ItemsSourceProperty.AddOwner(typeof(ContainerSelectionControl));
        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }
        #endregion

        #region SelectedItem Property
        /// <summary>
        /// This shares Selector's SelectedItem identifier in the same way.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            System.Windows.Controls.Primitives.Selector.SelectedItemProperty.AddOwner(typeof(ContainerSelectionControl));
        public object SelectedItem
        {
            get
            {
                return GetValue(SelectedItemProperty);
            }
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }
        #endregion
    }
}
