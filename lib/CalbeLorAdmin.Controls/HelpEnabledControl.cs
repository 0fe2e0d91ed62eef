using System.IO;
using System.Windows.Forms;

namespace CalbeLorAdmin.Controls
{
    /// <summary>
    /// Base of the controls hosted in the console's pages: F1 opens the control's help topic.
    /// </summary>
    public class HelpEnabledControl : UserControl
    {
        public HelpEnabledControl()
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
