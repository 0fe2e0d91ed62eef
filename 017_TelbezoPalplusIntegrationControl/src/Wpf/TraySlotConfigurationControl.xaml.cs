using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using System.Windows.Markup;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// This control exposes all configurations for a slot
    /// </summary>
    public partial class TraySlotConfigurationControl : UserControl
    {
        /// <summary>
        /// The field is private, but the name "Slot" is still registered with WPF, so XAML can bind
        /// to it through the CLR property.
        /// </summary>
        private static readonly DependencyProperty slotProperty = DependencyProperty.Register("Slot", typeof(TraySlot),
            typeof(TraySlotConfigurationControl), new PropertyMetadata(null));

        /// <summary>
        /// Class ctor.
        /// </summary>
        public TraySlotConfigurationControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The slot this control shall represent
        /// </summary>
        public TraySlot Slot
        {
            // Returns null until a slot is assigned, since the default value is null.
            get { return (TraySlot)GetValue(slotProperty); }
            set { SetValue(slotProperty, value); }
        }
    }
}
