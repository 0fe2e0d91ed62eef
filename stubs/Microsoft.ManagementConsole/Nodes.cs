// Stand-in for the management console host's snap-in object model (Microsoft.ManagementConsole):
// the nodes a snap-in puts in the console's scope tree and result list, and the snap-in itself.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.ManagementConsole
{
    /// <summary>Verbs the console offers for a node or selection.</summary>
    [Flags]
    public enum StandardVerbs
    {
        None = 0, Copy = 1, Delete = 2, Paste = 4, Print = 8, Properties = 16, Refresh = 32, Rename = 64,
    }

    /// <summary>Base of scope and result nodes.</summary>
    public abstract class Node
    {
        private string displayName;
        private int imageIndex = -1;

        /// <summary>What the console shows for the node; a change shows at once.</summary>
        public string DisplayName { get { return displayName; } set { displayName = value; Console.Changed(); } }
        public object Tag { get; set; }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Console.Changed(); } }
        public int SelectedImageIndex { get; set; } = -1;
        public StandardVerbs EnabledStandardVerbs { get; set; }
        public string HelpTopic { get; set; }
        public NodeSubItemDisplayNameCollection SubItemDisplayNames { get; } = new NodeSubItemDisplayNameCollection();
        public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();
        public ActionsPaneItemCollection ActionsPaneHelpItems { get; } = new ActionsPaneItemCollection();
        public PropertyPageCollection PropertyPages { get; } = new PropertyPageCollection();
    }

    /// <summary>The texts a result node shows in the list's columns after the first.</summary>
    public class NodeSubItemDisplayNameCollection : ObservedCollection<string>
    {
        public void AddRange(string[] names) { foreach (string n in names) Add(n); }
    }

    /// <summary>A collection whose changes the console shows at once.</summary>
    public class ObservedCollection<T> : Collection<T>
    {
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Console.Changed(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Console.Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Console.Changed(); }
        protected override void ClearItems() { base.ClearItems(); Console.Changed(); }
    }

    /// <summary>A row in a list view.</summary>
    public class ResultNode : Node
    {
    }

    public class ResultNodeCollection : ObservedCollection<ResultNode>
    {
        public void AddRange(ResultNode[] nodes) { foreach (ResultNode n in nodes) Add(n); }

        /// <summary>Called once rows were taken out (the list drops them from its selection).</summary>
        internal System.Action Removed;

        protected override void RemoveItem(int index) { base.RemoveItem(index); if (Removed != null) Removed(); }
        protected override void ClearItems() { base.ClearItems(); if (Removed != null) Removed(); }
    }

    /// <summary>A node of the console's scope tree; the console calls its On* hooks.</summary>
    public class ScopeNode : Node
    {
        public ScopeNode() { Children = new ScopeNodeCollection(this); }
        public ScopeNode(bool hideExpandIcon) : this() { }

        public ScopeNodeCollection Children { get; private set; }
        public ScopeNode Parent { get; internal set; }
        public ViewDescriptionCollection ViewDescriptions { get; } = new ViewDescriptionCollection();
        public SnapIn SnapIn { get { ScopeNode n = this; while (n.Parent != null) n = n.Parent; return n.owner; } }
        internal SnapIn owner;

        /// <summary>The console calls this for an action of the node's actions pane.</summary>
        protected virtual void OnAction(Action action, AsyncStatus status) { }
        protected virtual void OnRefresh(AsyncStatus status) { }
        protected virtual void OnDelete(SyncStatus status) { }
        protected virtual void OnExpand(AsyncStatus status) { }
        protected virtual void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) { }

        // What the console does when the user picks an action, asks a refresh, expands the node or opens its
        // property sheet (the pages the node adds).
        public PropertyPageCollection GetPropertyPages() { PropertyPageCollection pages = new PropertyPageCollection(); OnAddPropertyPages(pages); return pages; }
        public void DoAction(Action action) { OnAction(action, new AsyncStatus()); }
        public void DoRefresh() { OnRefresh(new AsyncStatus()); }
        public void DoExpand() { OnExpand(new AsyncStatus()); }
        public void DoDelete() { OnDelete(new SyncStatus()); }

        /// <summary>Asks the console to open the node's property sheet (the pages OnAddPropertyPages adds).</summary>
        public bool ShowPropertySheet(string title) { return SnapIn.Console.ShowPropertySheet(this, title); }
    }

    public class ScopeNodeCollection : ObservedCollection<ScopeNode>
    {
        private readonly ScopeNode owner;
        internal ScopeNodeCollection(ScopeNode owner) { this.owner = owner; }
        public void AddRange(ScopeNode[] nodes) { foreach (ScopeNode n in nodes) Add(n); }
        protected override void InsertItem(int index, ScopeNode item) { item.Parent = owner; base.InsertItem(index, item); }
        protected override void SetItem(int index, ScopeNode item) { item.Parent = owner; base.SetItem(index, item); }
    }

    /// <summary>Names the snap-in class the console registers and loads.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInSettingsAttribute : Attribute
    {
        public SnapInSettingsAttribute(string snapInId) { SnapInId = snapInId; }
        public string SnapInId { get; private set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string Vendor { get; set; }
    }

    /// <summary>The snap-in the console creates; it hands the console its root node.</summary>
    public abstract class SnapIn
    {
        private ScopeNode rootNode;

        protected SnapIn() { Console = new Console(); }

        public ScopeNode RootNode { get { return rootNode; } set { rootNode = value; if (value != null) value.owner = this; } }
        public Console Console { get; private set; }
        public bool IsModified { get; set; }
        public SnapInImageList SmallImages { get; } = new SnapInImageList();
        public SnapInImageList LargeImages { get; } = new SnapInImageList();

        protected virtual void OnInitialize() { }
        protected virtual void OnShutdown(AsyncStatus status) { }
        protected virtual byte[] OnSaveCustomData(SyncStatus status) { return null; }
        protected virtual void OnLoadCustomData(AsyncStatus status, byte[] persistenceData) { }

        /// <summary>What the console does after creating the snap-in.</summary>
        public void Initialize() { OnInitialize(); }
        public void Shutdown() { OnShutdown(new AsyncStatus()); }

        public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form form) { return Console.ShowDialog(form); }
    }

    /// <summary>The snap-in's image lists (small and large icons).</summary>
    public class SnapInImageList
    {
        public System.Windows.Forms.ImageList.ImageCollection Images { get { return list.Images; } }
        /// <summary>The images as the console window's tree and lists take them.</summary>
        internal System.Windows.Forms.ImageList List { get { return list; } }
        public System.Drawing.Size ImageSize { get { return list.ImageSize; } set { list.ImageSize = value; } }
        public System.Drawing.Color TransparentColor { get { return list.TransparentColor; } set { list.TransparentColor = value; } }
        private readonly System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();
    }
}
