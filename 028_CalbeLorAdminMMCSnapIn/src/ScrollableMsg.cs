/*
 * Shows a long message in a read-only multiline text box with both scroll bars, closed by a single
 * button.
 */
using System.Drawing;
using System.Windows.Forms;
using CalbeLorAdmin.Controls;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A message too long for a message box, shown in a read-only box that scrolls.</summary>
    public class ScrollableMsg : SAABaseForm
    {
        public ScrollableMsg(string message, string caption)
        {
            Text = caption;
            ClientSize = new Size(480, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            // Anchored on all four sides, so resizing the form grows the text box while the button
            // stays at the bottom-right corner.
            TextBox text = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = true,
                Text = message, Location = new Point(12, 12), Size = new Size(456, 242),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            Button close = new Button
            {
                Text = "&Close", DialogResult = DialogResult.OK, Location = new Point(393, 265), Size = new Size(75, 23),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };
            Controls.AddRange(new Control[] { text, close });
            // One button serves as both accept and cancel, so Enter, Esc and Close all close the
            // form with OK.
            AcceptButton = CancelButton = close;
        }
    }
}
