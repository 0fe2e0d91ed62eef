/*
 * Builds the tab variant of the method editor: it creates its own MethodEditorViewModel as
 * DataContext before the XAML content is initialized.
 */
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF
{
    internal partial class MethodEditorTabControl
    {
        public MethodEditorTabControl()
        {
            typeof(Resources.ControlsResources).ToString();
            DataContext = viewModel = new ViewModel.MethodEditorViewModel();
            InitializeComponent();
        }
    }
}
