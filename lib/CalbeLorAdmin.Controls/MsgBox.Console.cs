/*
 * Adds message box shortcuts for the console: exclamation, information, yes/no with a chosen
 * default button and yes/no/cancel. Each passes the shared Caption unless a caption is given, and
 * each shows the matching icon.
 */
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// The message box kinds the admin console adds: information, questions with a default button,
    /// yes/no/cancel.
    /// </summary>
    public static partial class MsgBox
    {
        public static DialogResult Exclamation(IWin32Window owner, string message)
        {
            return MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult Information(string message, string caption)
        {
            // A null owner shows the box without a parent window.
            return Information(null, message, caption);
        }

        public static DialogResult Information(IWin32Window owner, string message)
        {
            return Information(owner, message, Caption);
        }

        public static DialogResult Information(IWin32Window owner, string message, string caption)
        {
            return MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult YesNo(string message)
        {
            return YesNo(null, message);
        }

        public static DialogResult YesNo(IWin32Window owner, string message, MessageBoxDefaultButton defaultButton)
        {
            // The caller chooses which button has focus, e.g. Button2 makes No the default.
            return MessageBox.Show(owner, message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }

        public static DialogResult YesNoCancel(string message)
        {
            // Unlike the other methods this one takes no owner window, so the box has no parent.
            return MessageBox.Show(message, Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }
}
