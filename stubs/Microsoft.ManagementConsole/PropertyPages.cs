// Stand-in for the management console host's property sheets (Microsoft.ManagementConsole): the sheet
// the console opens for a node's Properties verb, with the pages the snap-in adds.
using System;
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
        public DialogResult ShowDialog(Form form) { return form.ShowDialog(Console.Window); }
    }

    /// <summary>
    /// The console's own window services. The console window (the host) sets Window and handles the requests; what
    /// the snap-in changes in its nodes, lists and actions counts up ModelVersion, which the window follows.
    /// </summary>
    public class Console
    {
        private static int modelVersion;

        /// <summary>The console's main window: the owner of the dialogs the snap-in shows through it.</summary>
        public static IWin32Window Window { get; set; }

        /// <summary>Counts every change of the snap-in's nodes, lists and actions.</summary>
        public static int ModelVersion { get { return modelVersion; } }

        /// <summary>Raised when the snap-in asks the console to select a scope node.</summary>
        public event EventHandler<ScopeNodeEventArgs> SelectScopeNodeRequested;

        internal static void Changed() { System.Threading.Interlocked.Increment(ref modelVersion); }

        internal static DialogResult ShowMessage(MessageBoxParameters p)
        {
            return MessageBox.Show(Window, p.Text, p.Caption, p.Buttons, p.Icon, p.DefaultButton);
        }

        public DialogResult ShowDialog(MessageBoxParameters parameters) { return ShowMessage(parameters); }
        public DialogResult ShowDialog(Form form) { return form.ShowDialog(Window); }
        public DialogResult ShowDialog(CommonDialog dialog) { return dialog.ShowDialog(Window); }

        /// <summary>Raised when the snap-in asks the console to open a scope node's property sheet.</summary>
        public event EventHandler<PropertySheetEventArgs> PropertySheetRequested;

        internal bool ShowPropertySheet(ScopeNode node, string title)
        {
            EventHandler<PropertySheetEventArgs> handler = PropertySheetRequested;
            if (handler == null)
                return false;
            handler(this, new PropertySheetEventArgs(node, title));
            return true;
        }

        public void SelectScopeNode(ScopeNode node)
        {
            EventHandler<ScopeNodeEventArgs> handler = SelectScopeNodeRequested;
            if (handler != null)
                handler(this, new ScopeNodeEventArgs(node));
        }
    }

    public class ScopeNodeEventArgs : EventArgs
    {
        public ScopeNodeEventArgs(ScopeNode node) { ScopeNode = node; }
        public ScopeNode ScopeNode { get; private set; }
    }

    public class PropertySheetEventArgs : ScopeNodeEventArgs
    {
        public PropertySheetEventArgs(ScopeNode node, string title) : base(node) { Title = title; }
        public string Title { get; private set; }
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
