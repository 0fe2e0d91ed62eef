// Stand-in for the management console host's actions pane items and status objects (Microsoft.ManagementConsole).
using System.Collections.ObjectModel;

namespace Microsoft.ManagementConsole
{
    public abstract class ActionsPaneItem
    {
        public object Tag { get; set; }
    }

    /// <summary>An entry of the actions pane; the console hands it back to OnAction when picked.</summary>
    public class Action : ActionsPaneItem
    {
        public Action() { Enabled = true; }
        public Action(string displayName, string description) : this(displayName, description, -1, null) { }
        public Action(string displayName, string description, int imageIndex) : this(displayName, description, imageIndex, null) { }
        public Action(string displayName, string description, int imageIndex, object tag)
        {
            DisplayName = displayName; Description = description; ImageIndex = imageIndex; Tag = tag; Enabled = true;
        }

        private string displayName;

        /// <summary>
        /// Only a new DisplayName reports a change here. Setting Enabled or the other properties
        /// raises no change, while the library updates the actions pane for them too.
        /// </summary>
        public string DisplayName { get { return displayName; } set { displayName = value; Console.Changed(); } }
        public string Description { get; set; }
        public int ImageIndex { get; set; }
        public bool Enabled { get; set; }
        public bool Checked { get; set; }
    }

    public class ActionSeparator : ActionsPaneItem
    {
    }

    public class ActionGroup : ActionsPaneItem
    {
        public ActionGroup(string displayName, string description) { DisplayName = displayName; Description = description; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public ActionsPaneItemCollection Items { get; } = new ActionsPaneItemCollection();
    }

    public class ActionsPaneItemCollection : ObservedCollection<ActionsPaneItem>
    {
        public void AddRange(ActionsPaneItem[] items) { foreach (ActionsPaneItem i in items) Add(i); }
    }

    /// <summary>Progress reporting for a call the console makes asynchronously.</summary>
    public class Status
    {
        public string Title { get; set; }
        public int Progress { get; private set; }
        public int Total { get; private set; }
        public string StatusText { get; private set; }
        public void ReportProgress(int workProcessed, int totalWork, string statusText) { Progress = workProcessed; Total = totalWork; StatusText = statusText; }
    }

    public class SyncStatus : Status
    {
    }

    public class AsyncStatus : Status
    {
        public bool IsCompleted { get; private set; }
        public bool EnableManualCompletion() { return true; }
        /// <summary>
        /// The statusText and success arguments are ignored here and only IsCompleted is set. The
        /// library passes them on to the console when it ends the operation.
        /// </summary>
        public void Complete(string statusText, bool success) { IsCompleted = true; }
    }
}
