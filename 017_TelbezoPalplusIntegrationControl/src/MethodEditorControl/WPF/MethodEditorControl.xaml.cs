/*
 * Builds the method editor's code-behind: it creates a fresh MethodEditorViewModel as DataContext
 * before the XAML content is initialized.
 */
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF
{
    internal partial class MethodEditorControl
    {
        public MethodEditorControl()
        {
            typeof(Resources.ControlsResources).ToString();
            DataContext = viewModel = new ViewModel.MethodEditorViewModel();
            InitializeComponent();
        }
    }
}
