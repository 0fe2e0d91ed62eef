using System;
using Microsoft.ManagementConsole;
using CalbeLor.Admin.Common;
using CalbeLorAdmin.Kernel;


namespace CalbeLorAdmin.MMCSnapIn
{
	/// <summary>
    /// Provides the views that are displayed on a page or dialog box to the user for the Logging node.
	/// </summary>
	public class LoggingFormView : FormView
	{
        /// <summary>
        /// Completes tasks that are specific to the FormView in response to the call to Initialize.
        /// </summary>
        /// <param name="status">An AsyncStatus that provides methods for synchronizing a task with its parent, notifying when the task has completed, and canceling the task.</param>
        protected override void OnInitialize(AsyncStatus status)
        {
            // Ensure proper initilization
            base.OnInitialize(status);

            // set the context
            ScopeNode.EnabledStandardVerbs = StandardVerbs.Print;

            // Register an event to listen for the refresh event
            LoggingNode node = (LoggingNode)this.ScopeNode;
            node.Refreshed += new EventHandler(LoggingFormView_Refreshed);
        }

        /// <summary>
        /// Removes the refresh listener when the view is shut down.
        /// </summary>
        /// <param name="status">A SyncStatus used to report progress of the shutdown.</param>
        protected override void OnShutdown(SyncStatus status)
        {
            ((BaseNode)this.ScopeNode).Refreshed -= new EventHandler(LoggingFormView_Refreshed);
            base.OnShutdown(status);
        }

        /// <summary>
        /// Occurs when the node raises its Refreshed event.
        /// </summary>
        private void LoggingFormView_Refreshed(object sender, EventArgs e)
        {
            Refresh();
        }

        /// <summary>
        /// Updates the view immediately following a call to RefreshResultView.
        /// </summary>
        /// <param name="status">An AsyncStatus that provides methods for synchronizing a task with its parent, notifying when the task has completed, and canceling the task.</param>
        protected override void OnRefresh(AsyncStatus status)
        {
            // The status is never used, so the view reloads synchronously before this override
            // returns.
            Refresh();
        }

		/// <summary>
		/// Completes tasks that are unique to a page or dialog box in response to the call to Show.
		/// </summary>
		protected override void OnShow()
        {
            // Current node is pointed at the snap-in root, not this logging node, on every show.
            SAASnapIn.CurrentNode = SAASnapIn.Current.RootNode;
            
            LoggingNode node = (LoggingNode)this.ScopeNode;

            // refresh if authenticated
            if (App.Authenticated)
            {
                node.needRefresh = true;
            }

            // Since authentication forces the flag on, a signed-in session reloads on every show,
            // while an unauthenticated one reloads only when the node has set needRefresh.
            if (node.needRefresh)
            {
                string testvalue = this.Control.GetType().ToString();

                Refresh();
                // Cleared only after Update returns, so if Update throws, the flag stays set and
                // the next OnShow tries again.
                node.needRefresh = false;
            }
		}
        /// <summary>
        /// Assumes the form's control is a LoggingControl; any other control type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        void Refresh()
		{
            ((LoggingControl)this.Control).Update();
		}
	}
}
