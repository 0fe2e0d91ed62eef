/*
 * Code-behind for the parameter list. It fills group-header tooltips and keeps expander state in
 * step with the view model's group view models. Group names come from header text and are looked
 * up through GetGroupingDescription, returning null when a group has no parameters. When an
 * expander opens or closes, the flag is stored on its group and the view model is asked to update
 * that group's members. When a grouping header loads, it copies the stored flag back onto its
 * Expander ancestors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF.Template
{
    public partial class ParameterListViewControl
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public ParameterListViewControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The tooltip shows the group's description, or the header text itself when no group or
        /// description is found, wrapped at the tooltip's MaxWidth.
        /// </summary>
        private void TextBlock_ToolTipOpening(object sender, System.Windows.Controls.ToolTipEventArgs e)
        {
            var source = e.OriginalSource as TextBlock;
            var viewModel = DataContext as MethodEditorViewModel;
            if (source == null || viewModel == null) return;
            
            var tooltip = source.ToolTip as ToolTip;
            if (tooltip == null) return;

            var methodGroupVm = viewModel.GetGroupingDescription(source.Text);
            var tooltipText = methodGroupVm != null ? viewModel.GetGroupingDescription(source.Text).Description : string.Empty;
    
            if (string.IsNullOrEmpty(tooltipText))
                tooltipText = source.Text;

            tooltip.Content = new TextBlock
                              {
                                  TextWrapping = TextWrapping.Wrap, Text = tooltipText,
                                  MaxWidth = tooltip.MaxWidth
                              };
        }

        /// <summary>
        /// Walks up to the root; every Expander ancestor of the header is set from the group's
        /// stored flag, and an unknown group leaves it expanded.
        /// </summary>
        private void GroupingTextBlock_OnLoaded(object sender, RoutedEventArgs e)
        {
            var textBlock = sender as TextBlock;
            if (textBlock == null) return;

            var visualTreeParent = VisualTreeHelper.GetParent(sender as UIElement);
            while (visualTreeParent != null)
            {
                visualTreeParent = VisualTreeHelper.GetParent(visualTreeParent as UIElement);
                var expander = visualTreeParent as Expander;
                if (expander != null)
                {
                    var methodGroupVm = GetMethodGroup(textBlock.Text);
                    expander.IsExpanded = methodGroupVm == null || methodGroupVm.IsExpanded;
                }
            }
        }

        private void SetIsExpandedFlag(string groupName, bool value)
        {
            var methodGroupVm = GetMethodGroup(groupName);
            // Fetching a MethodGroupViewModel returns null if the group does not contain any parameters.
            if (methodGroupVm != null)
                methodGroupVm.IsExpanded = value;

            // Uses the list view's own DataContext rather than the control's to reach the view
            // model for the member update.
            var viewModel = ParameterListView.DataContext as MethodEditorViewModel;
            if (viewModel != null)
                viewModel.UpdateGroupMembers(groupName);
        }

        private MethodGroupViewModel GetMethodGroup(string groupName)
        {
            var viewModel = DataContext as MethodEditorViewModel;
            return viewModel == null ? null : viewModel.GetGroupingDescription(groupName);
        }

        private void GroupingExpander_OnExpanded(object sender, RoutedEventArgs e)
        {
            SetIsExpandedFlag(GetGroupName(sender as HeaderedContentControl), true);
        }

        private void GroupingExpander_OnCollapsed(object sender, RoutedEventArgs e)
        {
            SetIsExpandedFlag(GetGroupName(sender as HeaderedContentControl), false);
        }

        /// <summary>
        /// The group name is the text of the first child of a StackPanel header; any other header
        /// shape yields an empty string.
        /// </summary>
        private string GetGroupName(HeaderedContentControl header)
        {
            if (header == null) return string.Empty;

            var headerPanel = header.Header as StackPanel;
            if (headerPanel == null) return string.Empty;

            var textBlock = headerPanel.Children[0] as TextBlock;
            return textBlock == null ? string.Empty : textBlock.Text;
        }
    }
}
