/*
 * Hosts a WPF tool configuration control in a Windows Forms UserControl through an ElementHost;
 * the configuration and size members pass straight through to the hosted control and keep no state
 * of their own.
 */
using System.Drawing;
using System.Windows.Forms;

using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;


namespace Telbezo.Palplus.Integration.Controls.ToolControls.Forms
{
    public partial class ToolConfigurationControl : UserControl
    {
        public ToolConfigurationControl()
        {
            InitializeComponent();
        }
        
        #region Properties
        public ToolUpdateConfiguration Configuration
        {
            get { return _wpfControl.Configuration; }
            set { _wpfControl.Configuration = value; }
        }
        #endregion

        #region Methods
        public void MeasureDesiredSize()
        {
            _wpfControl.MeasureDesiredSize();
        }

        /// <summary>
        /// Returns the WPF System.Windows.Size type, not a Windows Forms System.Drawing.Size.
        /// </summary>
        public System.Windows.Size DesiredSize
        {
            get
            {
                return _wpfControl.DesiredSize;
            }
        }
        #endregion
    }
}
