/*
 * Wraps a WPF syringe exchange wizard in a Windows Forms UserControl through an ElementHost and
 * forwards configuration, sizing, closing and state queries to it. Setting Configuration also
 * hands the WPF control a callback, and through that callback the wrapped control's finishing
 * raises FinishedOnLastPage on the UI thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.Forms
{
    public partial class SyringeExchangeWizardControl : UserControl
    {
        #region Events
        public event EventHandler FinishedOnLastPage;
        #endregion

        public SyringeExchangeWizardControl()
        {
            InitializeComponent();
        }

        private void OnFinished()
        {
            // The event is raised only when a handler is attached; when called off the UI thread
            // it is queued with BeginInvoke, so the calling thread does not wait for the handlers
            // to run.
            if (FinishedOnLastPage != null)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        this.FinishedOnLastPage(this, new EventArgs());
                    }));
                }
                else
                {
                    this.FinishedOnLastPage(this, new EventArgs());
                }
            }
        }

        protected override void OnLeave(EventArgs e)
        {
        }

        #region Properties

        public Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations.SyringeExchangeConfiguration Configuration
        {
            get { return control.Configuration; }
            set 
            {
                // The callback is assigned before the configuration, so it is already in place
                // when the wrapped control receives the new configuration.
                control.OnFinished = OnFinished;
                control.Configuration = value;
            }
        }

        public bool HasFinished
        {
            get
            {
                return control.HasFinished;
            }
        }

        #endregion

        #region Methods
        public void MeasureDesiredSize()
        {
            control.MeasureDesiredSize();
        }

        public System.Windows.Size DesiredSize
        {
            get
            {
                return control.DesiredSize;
            }
        }

        public void BeginClose()
        {
            control.BeginClose(null);
        }

        public bool IsClosing
        {
            get
            {
                return control.IsClosing;
            }
        }

        public bool IsBusy
        {
            get
            {
                return control.IsBusy;
            }
        }
        #endregion
    }
}
