using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.ManagementConsole.Advanced;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// The admin tools' message boxes as the console shows them: over a property sheet where one is given.
    /// </summary>
    public static class ConMsgBox
    {
        public static DialogResult Error(string message)
        {
            return MsgBox.Error(message);
        }

        public static DialogResult Error(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult Error(string message, string caption, PropertySheet sheet)
        {
            if (sheet == null)
                return Error(message, caption);
            return sheet.ShowDialog(new MessageBoxParameters { Text = message, Caption = caption, Icon = MessageBoxIcon.Error, Buttons = MessageBoxButtons.OK });
        }
    }
}
