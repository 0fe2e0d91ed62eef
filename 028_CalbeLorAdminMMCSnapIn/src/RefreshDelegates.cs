/*
 * Static refresh event that screens subscribe to, marked obsolete in favour of node events.
 * Refresh() invokes every subscriber. The node overload and GetDelegateForNode pick a single
 * subscriber whose target's ToString() equals a key taken from the node's first view description.
 * The key is the form control type when that view is a form view, otherwise the list view type. A
 * node with no usable view gets no refresh and a null delegate.
 */
using System;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    [Obsolete("Use BaseNode Refresh Event")]
    public static class RefreshDelegates
    {
        /// <summary>
        /// Occurs after the refresh all delegate has fired.
        /// </summary>
        public static event EventHandler RefreshAll;

        /// <summary>
        /// Initiates the refresh all event, informing all subscribers.
        /// </summary>
        public static void Refresh()
        {
            EventHandler handler = RefreshAll;
            if (handler != null)
            {
                // For a multicast delegate, Target is the target of the last subscriber, so every
                // handler receives that object as sender.
                handler(handler.Target, EventArgs.Empty);
            }
        }
        public static void Refresh(ScopeNode node)
        {
            string handlerString = String.Empty;
            try
            {
                // A failed cast or a missing first view falls through to the list-view attempt.
                handlerString = ((Microsoft.ManagementConsole.FormViewDescription)(node.ViewDescriptions[0])).ControlType.ToString();
            }
            catch
            {
                try
                {
                    handlerString = ((Microsoft.ManagementConsole.MmcListViewDescription)(node.ViewDescriptions[0])).ViewType.ToString();
                }
                catch
                {
                    return;
                }
            }

            if (RefreshAll == null) return;

            EventHandler handler = null;
            Delegate[] dels = RefreshAll.GetInvocationList();
            foreach (Delegate del in dels)
            {
                // Only the first matching subscriber is invoked, even when several targets have
                // the same string.
                if (del.Target.ToString() == handlerString)
                {
                    handler = (EventHandler)del;
                    break;
                }
            }

            if (handler != null)
            {
                handler(handler.Target, EventArgs.Empty);
            }
        }
        public static EventHandler GetDelegateForNode(ScopeNode node)
        {
            string handlerString = String.Empty;
            try
            {
                handlerString = ((Microsoft.ManagementConsole.FormViewDescription)(node.ViewDescriptions[0])).ControlType.ToString();
            }
            catch
            {
                try
                {
                    handlerString = ((Microsoft.ManagementConsole.MmcListViewDescription)(node.ViewDescriptions[0])).ViewType.ToString();
                }
                catch
                {
                    return null;
                }
            }

            if (RefreshAll != null)
            {
                Delegate[] dels = RefreshAll.GetInvocationList();
                foreach (Delegate del in dels)
                {
                    if (del.Target.ToString() == handlerString)
                    {
                        return (EventHandler)del;
                    }
                }
            }

            return null;
        }
    }
}
