/*
 * Builds a fixed-size window, centred on the screen, that shows the product name in bold and a
 * line with the version and a loading note; it has no close box and no taskbar button, so whoever
 * shows it must also close it.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>The window shown while a program loads: its name and version.</summary>
public class Splash : Form
{
    public Splash()
    {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        ControlBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        ClientSize = new Size(360, 120);
        var title = new Label { Text = Application.ProductName, Font = new Font(Font.FontFamily, 14f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter };
        title.SetBounds(10, 20, 340, 40);
        var detail = new Label { Text = "Version " + Application.ProductVersion + " - loading...", TextAlign = ContentAlignment.MiddleCenter };
        detail.SetBounds(10, 70, 340, 25);
        Controls.AddRange(new Control[] { title, detail });
    }
}
