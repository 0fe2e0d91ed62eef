using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.WPF.Template
{
    /// <summary>
    /// Selects the template which will be placed in the notification GUIs top panel
    /// </summary>
    public class ToolInformationTemplateSelector : DataTemplateSelector
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(ToolInformationTemplateSelector).FullName);

        /// <summary>
        /// The template choosen for a hypodermic syringe
        /// </summary>
        public DataTemplate SyringeTypeLabelTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// The template choosen for a fiber
        /// </summary>
        public DataTemplate FiberTypeLabelTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// The template choosen for a dilutor needle
        /// </summary>
        public DataTemplate NeedleTypeLabelTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// The template for the generic tool
        /// </summary>
        public DataTemplate GenericToolTypeLabelTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// Select the template based on the parent's viewModel instance
        /// </summary>
        /// <param name="item">tool update viewmodel instance holding the type bools</param>
        /// <param name="container">not used</param>
        /// <returns>the datatempate to return</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                // Item is null while the owning control briefly clears its DataContext to refresh
                // bindings.
                return null;
            }

            ToolUpdateSourceViewModel viewModel = item as ToolUpdateSourceViewModel;
            if (viewModel == null)
            {
                return null;
            }

            // Dilutor is tested first here but after syringe in the input template selector, so a
            // tool exposing both parameters gets the needle label and the syringe input template.
            if (viewModel.IsDilutorTool)
            {
                logger.Debug("Dilutor Information Template selected");
                return NeedleTypeLabelTemplate;
            }

            // Fiber has to precede syringe, because a fiber tool also exposes the syringe
            // parameter and so also sets IsSyringeTool.
            if (viewModel.IsFiber)
            {
                logger.Debug("Fiber Information Template selected");
                return FiberTypeLabelTemplate;
            }

            if (viewModel.IsSyringeTool)
            {
                logger.Debug("Syringe Information Template selected");
                return SyringeTypeLabelTemplate;
            }

            if (viewModel.IsGenericTool)
            {
                logger.Debug("Generic Tool Information Template selected");
                return GenericToolTypeLabelTemplate;
            }

            logger.Debug("No Information Template selected");
            return null;
        } 
    }
}
