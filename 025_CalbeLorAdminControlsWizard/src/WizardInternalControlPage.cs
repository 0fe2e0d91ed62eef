using System.Windows.Forms;

namespace CalbeLorAdmin.Controls.Wizard
{
    /// <summary>
    /// this class is not meant to be used directly -- this is a base class for
    /// the WizardControlPage.  Its constructor can only be called from
    /// within this library.
    /// </summary>
    public class WizardInternalControlPage : UserControl
    {
        /// <summary>
        /// a pointer to the main wizard form object
        /// </summary>
        protected IWizardMainForm MainForm;

        /// <summary>
        /// the help topic to display for this page.
        /// </summary>
        public HelpTopic HelpTopic { get; set; }

        /// <summary>
        /// chaining constructor for all of the designer-generated versions
        /// </summary>
        internal WizardInternalControlPage()
        {
            // The default topic comes from the runtime type, so each derived page gets its own
            // topic unless one is assigned.
            this.HelpTopic = new HelpTopic(this.GetType());
        }

        /// <summary>
        /// this is how the Internal object gets back a handle to the Wizard
        /// so that it can set the buttons and stuff...
        /// </summary>
        internal void SetMainForm(IWizardMainForm _MainForm)
        {
            // Until the form calls this, MainForm is null, so a page must not use it from its
            // constructor.
            MainForm = _MainForm;
        }
    } // class WizardInternalControlPage
}
