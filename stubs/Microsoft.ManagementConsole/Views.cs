// Stand-in for the management console host's result-pane views (Microsoft.ManagementConsole): the console
// creates the view a scope node's view description names, shows it and calls its On* hooks.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    public abstract class ViewDescription
    {
        public string DisplayName { get; set; }
        public Type ViewType { get; set; }
        public object Tag { get; set; }
    }

    public class FormViewDescription : ViewDescription
    {
        public FormViewDescription() { ViewType = typeof(FormView); }
        public FormViewDescription(Type controlType) : this() { ControlType = controlType; }
        public Type ControlType { get; set; }
    }

    [Flags]
    public enum MmcListViewOptions { None = 0, SingleSelect = 1, ExcludeScopeNodes = 2, AllowUserInitiatedModeChanges = 4, HideSelection = 8 }

    public class MmcListViewDescription : ViewDescription
    {
        public MmcListViewOptions Options { get; set; }
    }

    public enum MessageViewIcon { None, Error, Question, Warning, Information }

    public class MessageViewDescription : ViewDescription
    {
        public MessageViewDescription() { ViewType = typeof(MessageView); }
        public MessageViewIcon IconId { get; set; }
        public string BodyText { get; set; }
    }

    public class ViewDescriptionCollection : Collection<ViewDescription>
    {
        public int DefaultIndex { get; set; }
    }

    /// <summary>Content of the console's selection: what the actions pane and the verbs act on.</summary>
    public class SelectionData
    {
        public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();
        public ActionsPaneItemCollection ActionsPaneHelpItems { get; } = new ActionsPaneItemCollection();
        public StandardVerbs EnabledStandardVerbs { get; set; }
        public string HelpTopic { get; set; }
        public string DisplayName { get; private set; }
        public object SelectionObject { get; private set; }
        public bool MultipleSelection { get; private set; }
        public Guid[] NodeTypes { get; private set; }

        public void Update(object selectionObject, bool multiSelection, Guid[] nodeTypes, string displayName)
        {
            SelectionObject = selectionObject; MultipleSelection = multiSelection; NodeTypes = nodeTypes; DisplayName = displayName;
        }

        public void Clear()
        {
            SelectionObject = null; MultipleSelection = false; NodeTypes = null; DisplayName = null;
            ActionsPaneItems.Clear(); EnabledStandardVerbs = StandardVerbs.None;
        }
    }

    /// <summary>Base of the views the console shows for a scope node.</summary>
    public abstract class View
    {
        public ScopeNode ScopeNode { get; internal set; }
        public ViewDescription ViewDescription { get; internal set; }
        public ActionsPaneItemCollection ActionsPaneItems { get; } = new ActionsPaneItemCollection();
        public SelectionData SelectionData { get; } = new SelectionData();
        public SnapIn SnapIn { get { return ScopeNode == null ? null : ScopeNode.SnapIn; } }
        public string DescriptionBarText { get; set; }

        protected virtual void OnInitialize(AsyncStatus status) { }
        protected virtual void OnShow() { }
        protected virtual void OnHide() { }
        protected virtual void OnShutdown(SyncStatus status) { }
        protected virtual void OnRefresh(AsyncStatus status) { }
        protected virtual void OnAction(Action action, AsyncStatus status) { }
        protected virtual void OnSelectionAction(Action action, AsyncStatus status) { }
        protected virtual void OnSelectionChanged(SyncStatus status) { }
        protected virtual void OnAddPropertyPages(PropertyPageCollection propertyPageCollection) { }
        protected virtual void OnDelete(SyncStatus status) { }

        internal virtual void Attach() { }

        /// <summary>
        /// What the console does to open the view a scope node describes: creates and initializes it. The console then
        /// places it in the result pane and calls Show.
        /// </summary>
        public static View Open(ScopeNode node, ViewDescription description)
        {
            View view = (View)Activator.CreateInstance(description.ViewType, true);
            view.ScopeNode = node;
            view.ViewDescription = description;
            view.Attach();
            view.OnInitialize(new AsyncStatus());
            return view;
        }

        /// <summary>What the console does once the view is in the result pane.</summary>
        public void Show() { OnShow(); }

        // What the console does when the user acts in the view.
        public void DoAction(Action action) { OnAction(action, new AsyncStatus()); }
        public void DoSelectionAction(Action action) { OnSelectionAction(action, new AsyncStatus()); }
        public PropertyPageCollection GetPropertyPages() { PropertyPageCollection pages = new PropertyPageCollection(); OnAddPropertyPages(pages); return pages; }
        public void DoRefresh() { OnRefresh(new AsyncStatus()); }
        public void Close() { OnHide(); OnShutdown(new SyncStatus()); }
    }

    /// <summary>Implemented by the Windows Forms control a form view hosts.</summary>
    public interface IFormViewControl
    {
        void Initialize(FormView view);
    }

    /// <summary>A view that hosts a Windows Forms control.</summary>
    public class FormView : View
    {
        public Control Control { get; private set; }

        internal override void Attach()
        {
            FormViewDescription d = (FormViewDescription)ViewDescription;
            Control = (Control)Activator.CreateInstance(d.ControlType);
            IFormViewControl fvc = Control as IFormViewControl;
            if (fvc != null)
                fvc.Initialize(this);
        }
    }

    /// <summary>A view that shows a message: its title, body text and icon, taken from the description and changeable.</summary>
    public class MessageView : View
    {
        private string bodyText;
        private MessageViewIcon iconId;

        public string Title { get; set; }
        public string BodyText { get { return bodyText; } set { bodyText = value; Console.Changed(); } }
        public MessageViewIcon IconId { get { return iconId; } set { iconId = value; Console.Changed(); } }

        internal override void Attach()
        {
            MessageViewDescription d = ViewDescription as MessageViewDescription;
            if (d == null)
                return;
            Title = d.DisplayName;
            bodyText = d.BodyText;
            iconId = d.IconId;
        }
    }

    public enum MmcListViewColumnSortOrder { Ascending, Descending }

    public class MmcListViewColumn
    {
        public MmcListViewColumn() { }
        public MmcListViewColumn(string title) : this(title, -1) { }
        public MmcListViewColumn(string title, int width) { Title = title; SetWidth(width); }
        public string Title { get; set; }
        public int Width { get; private set; }
        public void SetWidth(int width) { Width = width; }
    }

    public class MmcListViewColumnCollection : ObservedCollection<MmcListViewColumn>
    {
        public void AddRange(MmcListViewColumn[] columns) { foreach (MmcListViewColumn c in columns) Add(c); }
    }

    public class ResultNodeCollectionReadOnly : ReadOnlyCollection<ResultNode>
    {
        internal ResultNodeCollectionReadOnly(IList<ResultNode> list) : base(list) { }
    }

    /// <summary>A list of result nodes with columns.</summary>
    public class MmcListView : View
    {
        private readonly List<ResultNode> selected = new List<ResultNode>();

        /// <summary>A list starts with the one column that shows the result nodes' display names.</summary>
        public MmcListView()
        {
            Columns.Add(new MmcListViewColumn("Name", 150));
            ResultNodes.Removed = () => { if (selected.RemoveAll(n => !ResultNodes.Contains(n)) > 0) OnSelectionChanged(new SyncStatus()); };
        }

        public MmcListViewColumnCollection Columns { get; } = new MmcListViewColumnCollection();
        public ResultNodeCollection ResultNodes { get; } = new ResultNodeCollection();
        public ResultNodeCollectionReadOnly SelectedNodes { get { return new ResultNodeCollectionReadOnly(selected); } }
        public MmcListViewOptions Options { get; set; }

        /// <summary>What the console does when the user selects rows.</summary>
        public void Select(params ResultNode[] nodes)
        {
            selected.Clear();
            selected.AddRange(nodes);
            OnSelectionChanged(new SyncStatus());
        }

        protected virtual void OnSortCompleted(int columnIndex, bool descending) { }
    }
}
