using System;

namespace CalbeLorAdmin.Controls.Wizard
{
    /// <summary>
    /// type of the events raised by a WizardPage to modify the visual state of the
    /// Wizard buttons
    /// </summary>
    public class UpdateButtonsEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults: only Next enabled, so a page raising an empty instance lets the user move
        /// forward but not back, finish or cancel.
        /// </summary>
        private bool _PrevButtonEnabled = false;
        private bool _NextButtonEnabled = true;
        private bool _FinishButtonEnabled = false;
        private bool _CancelButtonEnabled = false;

        public UpdateButtonsEventArgs()
        {
        }

        /// <summary>
        /// Argument order is Prev, Next, Finish, Cancel, which all the presets below rely on.
        /// </summary>
        public UpdateButtonsEventArgs(bool PrevEnabled, 
                                      bool NextEnabled,
                                      bool FinishEnabled,
                                      bool CancelEnabled)
        {
            _PrevButtonEnabled = PrevEnabled;
            _NextButtonEnabled = NextEnabled;
            _FinishButtonEnabled = FinishEnabled;
            _CancelButtonEnabled = CancelEnabled;
        }

        public bool PrevButtonEnabled
        {
            get
            { return _PrevButtonEnabled; }
        }

        public bool NextButtonEnabled
        {
            get
            { return _NextButtonEnabled; }
        }

        public bool FinishButtonEnabled
        {
            get
            { return _FinishButtonEnabled; }
        }

        public bool CancelButtonEnabled
        {
            get
            { return _CancelButtonEnabled; }
        }

        /// <summary>
        /// puts all of the buttons into a disabled state.
        /// </summary>
        public static UpdateButtonsEventArgs AllDisabledOnPageLeave
        {
            get
            {
                // Each preset returns a new instance, so a handler that receives one cannot alter
                // the shared state seen by other callers.
                return new UpdateButtonsEventArgs(false, false, false, false);
            }
        }

        /// <summary>
        /// this is the middle state of the buttons when a WizardPage is "Entered"
        /// <br/>
        /// Cancel is enabled, Previous is enabled, Next is Enabled and Finish is disabled...
        /// </summary>
        public static UpdateButtonsEventArgs MiddleStateOnPageEnter
        {
            get
            {
                // Prev, Next and Cancel are enabled; Finish stays off until a page raises a
                // different state.
                return new UpdateButtonsEventArgs(true, true, false, true);
            }
        }

        /// <summary>
        /// when .Next is disabled, but we don't want to lose the ability to go back...
        /// More or less the same as Middle State, except the .Next is not enabled
        /// </summary>
        public static UpdateButtonsEventArgs CantGoNext
        {
            get
            {
                // Same as MiddleStateOnPageEnter, except that Next is off.
                return new UpdateButtonsEventArgs(true, false, false, true);
            }
        }

        /// <summary>
        /// in case we're on a wizard page where the user can't go back, but we want
        /// the user to be able to exit the Wizard...
        /// </summary>
        public static UpdateButtonsEventArgs CancelOnly
        {
            get
            {
                // Only Cancel is on, so the user can leave the wizard but cannot move in either
                // direction.
                return new UpdateButtonsEventArgs(false, false, false, true);
            }
        }

        /// <summary>
        /// the user can't go back: Previous and Finish are disabled,
        /// Next and Cancel are enabled
        /// </summary>
        public static UpdateButtonsEventArgs CantGoBack
        {
            get
            {
                // Prev and Finish are off, while Next and Cancel are on, for a page that must not
                // be left backwards.
                return new UpdateButtonsEventArgs(false, true, false, true);
            }
        }
    }
}
