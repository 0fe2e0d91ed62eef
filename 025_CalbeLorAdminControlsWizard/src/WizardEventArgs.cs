using System;

namespace CalbeLorAdmin.Controls.Wizard
{
    public class WizardEventArgs<TA> : EventArgs
    {
        /// <summary>
        /// sometimes something happens in the event handler which warrants
        /// Cancelling the event.  By default it is false, so if the event handler
        /// chooses to, it can realize that the data in the Wizard is not valid somehow
        /// and tell us to cancel the rest of the operation
        /// </summary>
        public bool Cancel = false;

        /// <summary>
        /// when any event in the Wizard is called, the event parameters are
        /// the parameters that the consuming assembly set when we instantiated
        /// the Wizard class
        /// </summary>
        public TA Parameters;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="_par">the parameters</param>
        public WizardEventArgs(TA _par)
        {
            // Holds a reference to the wizard's own parameters object, not a snapshot, for
            // reference types.
            this.Parameters = _par;
        }
    } // class WizardEventArgs
}
