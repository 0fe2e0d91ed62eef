using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    public static class UITools
    {
        /// <summary>
        /// The caption of the admin tools' message boxes.
        /// </summary>
        public const string ApplicationTitle = "CalbeLor Admin";

        /// <summary>
        /// This function hosts a form inside a Control object
        /// </summary>
        /// <param name="f"></param>
        /// <param name="c"></param>
        public static void HostFormInControl(Form f, Control c)
        {
            f.FormBorderStyle = FormBorderStyle.None;
            f.Dock = DockStyle.Fill;
            // A form must stop being top-level before it can be parented to another control;
            // otherwise setting Parent throws.
            f.TopLevel = false;
            f.Parent = c;
            f.Show();
        }

    }
}
