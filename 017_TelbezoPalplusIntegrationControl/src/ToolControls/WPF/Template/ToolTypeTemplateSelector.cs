using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.WPF.Template
{
    /// <summary>
    /// Code for selecting the input template in WPF
    /// </summary>
    public class ToolTypeTemplateSelector : DataTemplateSelector
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ToolTypeTemplateSelector).FullName);

        /// <summary>
        /// Template to shoose from
        /// </summary>
        public DataTemplate NeedleTypeTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Template to choose from
        /// </summary>
        public DataTemplate SyringeTypeTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Template to choose from
        /// </summary>
        public DataTemplate FiberTypeTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Tempalte to choose from for generic input
        /// </summary>
        public DataTemplate GenericToolTypeTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Implements the template choice code
        /// </summary>
        /// <param name="item">the item to be templated</param>
        /// <param name="container">the parent dependentcy object</param>
        /// <returns>template to be returned</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // if we have no item, we can not selct any template
            if (item == null)
            {
                // Item is null while the DataContext is cleared during a configuration refresh.
                return null;
            }

            //convert templated object to our viewmodel
            ToolUpdateSourceViewModel viewModel = item as ToolUpdateSourceViewModel;

            // if we have no source, we can not choose
            if (viewModel == null)
            {
                return null;
            }

            // no syringes, no selection
            if (viewModel.Syringes == null)
            {
                return null;
            }

            // before syringe, check for fiber , 'cause its an IToolSyringe-ToolProperty as well
            if (viewModel.IsFiber)
            {
                logger.Debug("Fiber Template selected");
                return FiberTypeTemplate;
            }

            // If a tool exposes both the syringe and the needle parameter, syringe wins here,
            // matching the branch order of the view model.
            if (viewModel.IsSyringeTool)
            {
                logger.Debug("Syringe Template selected");
                return SyringeTypeTemplate;
            }

            if (viewModel.IsDilutorTool)
            {
                logger.Debug("Dilutor Template selected");
                return NeedleTypeTemplate;
            }

            if (viewModel.IsGenericTool)
            {
                logger.Debug("Generic Template selected");
                return GenericToolTypeTemplate;
            }

            // A null template leaves WPF to present the item with its default content
            // presentation.
            logger.Debug("No Template found");
            return null;
        }

    }
}
