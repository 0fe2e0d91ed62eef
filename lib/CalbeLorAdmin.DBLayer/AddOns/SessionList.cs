/*
 * Loads every row of the session table, with its ID, user and start time, unfiltered and
 * unordered.
 */
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.DBLayer
{
    public static partial class SessionHelper
    {
        /// <summary>Every session now open (tblSessionInfo).</summary>
        public static SessionInfo AllOpenSessions()
        {
            SessionInfo ds = new SessionInfo();
            AddOnStore.Load(DatabaseFactory.CreateDefault(), null, ds, ds.tblSessionInfo.TableName,
                @"SELECT SessionID AS ""SessionID"", UserID AS ""UserID"", SessionStart AS ""SessionStart"" FROM tblSessionInfo");
            return ds;
        }
    }
}
