using System.IO;
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// Base of the admin console's dialogs: each carries the help topic its Help button and F1 open.
    /// </summary>
    public class SAABaseForm : BaseForm
    {
        public SAABaseForm()
        {
            HelpTopic = new HelpTopic(GetType());
        }

        public HelpTopic HelpTopic { get; set; }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            string helpFile = Path.Combine(Path.GetDirectoryName(typeof(HelpTopic).Assembly.Location), HelpTopic.HelpFileName);
            Help.ShowHelp(this, helpFile, HelpNavigator.Topic, HelpTopic.Name + ".htm");
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }
    }
}
