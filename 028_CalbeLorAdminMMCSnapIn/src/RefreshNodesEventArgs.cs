/*
 * Event data for a node refresh carrying a branch ID, a list view, both or neither. The values are
 * set only by the constructors and are read-only after that. An ID that was not given is 0, and a
 * list view that was not given is null.
 */
using System;
using Microsoft.ManagementConsole;

namespace CalbeLorAdmin.MMCSnapIn
{
    public class RefreshNodesEventArgs : EventArgs
    {
        private int _ID;
        /// <summary>
        /// Holder for the branch.
        /// </summary>
        public int ID
        {
            get { return _ID; }
        }

        private MmcListView _ListView;
        /// <summary>
        /// Holder for the list view.
        /// </summary>
        public MmcListView ListView
        {
            get { return _ListView; }
        }

        public RefreshNodesEventArgs()
        {
        }

        public RefreshNodesEventArgs(MmcListView lv)
        {
            _ListView = lv;
        }

        public RefreshNodesEventArgs(int id)
        {
            _ID = id;
        }

        public RefreshNodesEventArgs(int id, MmcListView lv)
        {
            _ListView = lv;
            _ID = id;
        }
    }
}
