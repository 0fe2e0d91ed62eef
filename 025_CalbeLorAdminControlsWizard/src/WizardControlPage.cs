namespace CalbeLorAdmin.Controls.Wizard
{
    /// <summary>
    /// a wizard page that a consuming assembly can derive from; it carries
    /// the parameters shared by the wizard
    /// </summary>
    public class WizardControlPage<T> : WizardInternalControlPage
    {
        /// <summary>
        /// Stays default(T) until Wizard.AddPage assigns the wizard's shared object.
        /// </summary>
        T _Parameters;

        /// <summary>
        /// the parameters get set when the WizardControl page is added
        /// via the AddPage method to the Wizard object.
        /// </summary>
        public T Parameters
        {
            get
            {
                return _Parameters;
            }
            set
            {
                // The setter is public, so code outside the wizard can give this page an object
                // other than the wizard's.
                _Parameters = value;
            }
        }
    } // class WizardControlPage
}
