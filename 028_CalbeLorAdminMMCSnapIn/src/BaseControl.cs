/*
 * A WinForms user control that serves as an MMC form-view page, topped by a white banner of two
 * logo images. MMC calls IFormViewControl.Initialize, which stores the FormView and then runs the
 * overridable OnIFormViewControlInitialize hook. On load, the control sizes itself to its parent
 * and docks to fill it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    public partial class BaseControl : UserControl, IFormViewControl
    {
        public FormView FormView;

        public BaseControl()
        {
            InitializeComponent();

            // In the designer, the banner images are not loaded from resources.
            if (DesignMode)
                return;

            pbLogo.Image = MiscTools.ResImg("CyraliaAdminbanner378x63.gif");
            pbLogoRight.Image = MiscTools.ResImg("BannerRight167x63.gif");
        }

        #region IFormViewControl Members

        void IFormViewControl.Initialize(FormView parent)
        {
            this.FormView = parent;

            OnIFormViewControlInitialize(parent);
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            if (DesignMode)
                return;

            this.Size = new Size(this.Parent.Width, this.Parent.Height);
            this.Dock = DockStyle.Fill;

            base.OnLoad(e);
        }

        protected virtual void OnIFormViewControlInitialize(FormView parent)
        {
        }
    }
}
