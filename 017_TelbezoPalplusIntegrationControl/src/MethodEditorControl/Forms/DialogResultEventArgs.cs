using System;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms
{
    using WinForms = System.Windows.Forms;

    /// <summary>
    /// This class is used for the InputFinish event, which is raised whenever
    /// the user interates with the dialog buttons (cancel, ok)
    /// </summary>
    public class DialogResultEventArgs : EventArgs
    {
        /// <summary>
        /// Result is fixed at construction. The editor controls pass OK when input finished
        /// successfully and Cancel otherwise.
        /// </summary>
        public DialogResultEventArgs(WinForms.DialogResult result)
        {
            this.Result = result;
        }

        /// <summary>
        /// Property to access the current dialog result.
        /// </summary>
        public WinForms.DialogResult Result
        {
            get;
            private set;
        }
    }
}
