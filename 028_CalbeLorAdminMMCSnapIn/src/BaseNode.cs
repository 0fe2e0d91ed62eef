using System;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>
    /// Base of the snap-in's scope nodes: the node's icon, and the refresh its views follow.
    /// </summary>
    public partial class BaseNode : ScopeNode
    {
        /// <summary>
        /// Set when the node's list must be reloaded the next time its view is shown.
        /// </summary>
        public bool needRefresh;

        /// <summary>
        /// Raised when the node's list is to be reloaded; the node's views reload on it.
        /// </summary>
        public event EventHandler Refreshed;

        public BaseNode(IconEnumeration icon)
        {
            this.ImageIndex = this.SelectedImageIndex = (int)icon;
            this.needRefresh = true;
        }

        /// <summary>
        /// The console's Refresh verb reloads the node's list.
        /// </summary>
        protected override void OnRefresh(AsyncStatus status)
        {
            RefreshList();
        }

        /// <summary>
        /// Marks the list for reloading and tells the node's views.
        /// </summary>
        public void RefreshList()
        {
            this.needRefresh = true;
            if (Refreshed != null)
                Refreshed(this, EventArgs.Empty);
        }
    }
}
