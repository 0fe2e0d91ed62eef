/*
 * Shows the admin tools' message boxes, all under one caption, with an icon and button set per
 * kind of message. The shorter Error overloads all end in the one that takes an owner, and the
 * exception overload adds the exception's text after a blank line.
 */
using System;
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// The admin tools' message boxes: one icon and button set per kind of message.
    /// </summary>
    public static partial class MsgBox
    {
        private const string Caption = UITools.ApplicationTitle;

        public static DialogResult Error(string message)
        {
            return Error(null, message);
        }

        public static DialogResult Error(IWin32Window owner, string message)
        {
            return MessageBox.Show(owner, message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>The message followed by what the exception says.</summary>
        public static DialogResult Error(IWin32Window owner, string message, Exception ex)
        {
            // A null exception shows the message alone; "Save failed" with "Disk full" shows "Save
            // failed", a blank line, then "Disk full".
            return Error(owner, ex == null ? message : message + Environment.NewLine + Environment.NewLine + ex.Message);
        }

        public static DialogResult Exclamation(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static DialogResult YesNo(IWin32Window owner, string message)
        {
            // The caller tests the result for DialogResult.Yes or DialogResult.No.
            return MessageBox.Show(owner, message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
