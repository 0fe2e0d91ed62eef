/*
 * Declares a view model derived from ViewModelBase that keeps one private tool update
 * configuration field and adds no behavior of its own.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class SyringeChangeWizardViewModel : ViewModelBase
    {

        private ToolUpdateConfiguration toolUpdateConfiguration;
    }
}
