using CalbeLorAdmin.Controls;
using CalbeLorAdmin.Kernel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DBKind = CalbeLorAdmin.DBSchema.DBKind;

namespace CalbeLorAdmin.MMCSnapIn
{
    /**
     * A provider of SQL Server names and their database names.
     */
    public class OnPremiseSqlServerListProvider : IProvideSqlServersList
    {
        /// <summary>
        /// The owner window is passed to every SrvcAcc call.
        /// </summary>
        private IWin32Window _parent;

        /**
         * A constructor to help generate new instances.
         */
        public OnPremiseSqlServerListProvider(IWin32Window parent)
        {
            _parent = parent;
        }

        /**
         * A method that gets a list of SQL Server names.
         */
        public IEnumerable<string> ListServers()
        {
            List<string> serverList = new List<string>();

            ArrayList serverArrayList = new ArrayList();

            // SrvcAcc returns false on success, so the list is filled only when the call does not
            // report failure; on failure an empty list is returned.
            if (!SrvcAcc.GetSqlServerList(_parent, out serverArrayList))
            {
                foreach (var server in serverArrayList)
                {
                    // Each entry is untyped, so it is turned into its string form.
                    serverList.Add(server.ToString());
                }
            }
            
            return serverList;
        }

        /**
         * A method that gets a list of SQL Server database names.
         */
        public IEnumerable<string> ListDatabasesFor(string sqlServerName)
        {
            List<string> databaseList = new List<string>();

            string database = null;
            string databaseOwner = null;

            string[] prefix = new string[0];

            // The same inverted result applies here: an empty list comes back when the lookup
            // fails, so callers never receive null.
            if (!SrvcAcc.GetDatabases(
                _parent, 
                sqlServerName, 
                DBKind.MMS, 
                database, 
                databaseOwner, 
                out prefix
            ))
            {
                foreach (var pre in prefix)
                {
                    databaseList.Add(pre);
                }
            }

            return databaseList;
        }
    }
}
