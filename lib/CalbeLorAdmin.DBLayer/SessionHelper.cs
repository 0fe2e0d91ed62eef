using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>A signed-on session: the user it belongs to.</summary>
    public class SAASession
    {
        public int UserID { get; set; }
    }

    public static partial class SessionHelper
    {
        /// <summary>The session recorded under this ID, or null when there is none.</summary>
        public static SAASession SessionInfo(string sessionID)
        {
            Database db = DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand("SELECT UserID FROM tblSessionInfo WHERE SessionID = @sessionID");
            db.AddInParameter(cmd, "@sessionID", DbType.String, sessionID);
            using (IDataReader reader = db.ExecuteReaderWithRetry(cmd))
            {
                return reader.Read() ? new SAASession { UserID = reader.GetInt32(0) } : null;
            }
        }
    }
}
