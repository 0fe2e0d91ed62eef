using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// Base of the admin tools' forms, including the wizard pages.
    /// </summary>
    public class BaseForm : Form
    {
    }
}
