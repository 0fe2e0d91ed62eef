/*
 * Concrete tray view model that uses the base behaviour unchanged.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
    public class TrayStatusSourceViewModel : TraySourceViewModelBase
    {
        public TrayStatusSourceViewModel()
        {
        }
    }
}
