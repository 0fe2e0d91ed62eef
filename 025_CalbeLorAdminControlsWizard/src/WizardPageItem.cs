using System.Windows.Forms;

namespace CalbeLorAdmin.Controls.Wizard
{
    /// <summary>
    /// this is a structure that is used in the main Wizard Form to hold the individual
    /// page and its corresponding label, together with the visibility and enabled
    /// state of the page
    /// </summary>
    sealed internal class WizardPageItem
    {
        /// <summary>
        /// Kept as a Control because it holds either kind of page.
        /// </summary>
        Control _WizardPage;
        WizardLabelStep _Label;
        /// <summary>
        /// Both flags start true, so a newly added page counts as enabled and shown until the form
        /// changes it.
        /// </summary>
        bool _Enabled = true;
        /// <summary>
        /// Only stored here; hiding the step is applied by the form, not by this class.
        /// </summary>
        bool _Visible = true;

        /// <summary>
        /// this is the wizard page.  It is either a WizardInternalControlPage
        /// or a WizardFormPage
        /// </summary>
        public Control WizardPage 
        {
            get
            {
                return _WizardPage;
            }
            set
            {
                _WizardPage = value;
            }
        } // property

        /// <summary>
        /// this is the label on the left hand side of the screen that
        /// shows the user which page they're on
        /// </summary>
        public WizardLabelStep Label
        {
            get
            {
                return _Label;
            }
            set
            {
                _Label = value;
            }
        } // property

        /// <summary>
        /// is the page enabled?
        /// </summary>
        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        } // property

        /// <summary>
        /// is the page even visible?
        /// </summary>
        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                _Visible = value;
            }
        } // property
    } // class WizardPageItem
}
