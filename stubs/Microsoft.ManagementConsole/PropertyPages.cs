// Stand-in for the management console host's property sheets (Microsoft.ManagementConsole): the sheet
// the console opens for a node's Properties verb, with the pages the snap-in adds.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.ManagementConsole.Advanced;

namespace Microsoft.ManagementConsole
{
    public class PropertyPage
    {
        public string Title { get; set; }
        public Control Control { get; set; }
        public bool Dirty { get; set; }
        public string HelpTopic { get; set; }
        public PropertySheet ParentSheet { get; internal set; }

        protected virtual void OnInitialize() { }
        protected virtual bool OnApply() { return true; }
        protected virtual bool OnOK() { return OnApply(); }
        protected virtual bool QueryCancel() { return true; }
        protected virtual void OnCancel() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSetActive() { }
        protected virtual bool OnKillActive() { return true; }

        internal void Initialize() { OnInitialize(); }
        internal bool Apply() { return OnApply(); }
        internal bool OK() { return OnOK(); }
    }

    public class PropertyPageCollection : Collection<PropertyPage>
    {
        public void AddRange(PropertyPage[] pages) { foreach (PropertyPage p in pages) Add(p); }
    }

    /// <summary>The sheet holding a node's pages.</summary>
    public class PropertySheet
    {
        private readonly PropertyPageCollection pages;

        public PropertySheet(string title, PropertyPageCollection pages)
        {
            Title = title;
            this.pages = pages;
            foreach (PropertyPage p in pages)
                p.ParentSheet = this;
        }

        public string Title { get; private set; }
        public int ActivePage { get; private set; }
        public bool CancelToCloseCalled { get; private set; }

        /// <summary>What the console does when the sheet opens: initializes every page.</summary>
        public void Open() { foreach (PropertyPage p in pages) p.Initialize(); }

        /// <summary>What the console does for OK: every page's OnOK, stopping at the first that refuses.</summary>
        public bool OK() { foreach (PropertyPage p in pages) if (!p.OK()) return false; return true; }

        public bool Apply() { foreach (PropertyPage p in pages) if (!p.Apply()) return false; return true; }

        public void SetActivePage(int index) { ActivePage = index; }
        public void CancelToClose() { CancelToCloseCalled = true; }

        public DialogResult ShowDialog(MessageBoxParameters parameters) { return Console.ShowMessage(parameters); }
        public DialogResult ShowDialog(Form form) { return form.ShowDialog(); }
    }

    /// <summary>The console's own window services.</summary>
    public class Console
    {
        internal static DialogResult ShowMessage(MessageBoxParameters p)
        {
            return MessageBox.Show(p.Text, p.Caption, p.Buttons, p.Icon, p.DefaultButton);
        }

        public DialogResult ShowDialog(MessageBoxParameters parameters) { return ShowMessage(parameters); }
        public DialogResult ShowDialog(Form form) { return form.ShowDialog(); }
    }

    /// <summary>Installer the snap-in assembly carries so it is registered with the console (nothing to register here).</summary>
    [System.ComponentModel.RunInstaller(true)]
    public class SnapInInstaller : System.Configuration.Install.Installer
    {
    }
}

namespace Microsoft.ManagementConsole.Advanced
{
    public class MessageBoxParameters
    {
        public string Text { get; set; }
        public string Caption { get; set; }
        public MessageBoxButtons Buttons { get; set; } = MessageBoxButtons.OK;
        public MessageBoxIcon Icon { get; set; }
        public MessageBoxDefaultButton DefaultButton { get; set; }
    }
}
