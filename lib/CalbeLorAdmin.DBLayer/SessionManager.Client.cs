using System.Collections.Generic;
using System.Linq;
using CalbeLor.Admin.Common.DTO;
using Sage.Common.Contexts;

namespace CalbeLorAdmin.DBLayer
{
    public static partial class SessionManager
    {
        /// <summary>The session recorded under this ID, or null.</summary>
        public static SAASession RetreiveSession(string sessionID)
        {
            return SessionHelper.SessionInfo(sessionID);
        }

        /// <summary>Disconnects the current session from its company.</summary>
        public static void DisconnectCompany()
        {
            ConfigDb.NonQuery("UPDATE tblSessionInfo SET CompanyID = NULL WHERE SessionID = @sessionID", "@sessionID", SessionContextValues.SessionID);
        }

        /// <summary>For each session ID, whether that session is still open.</summary>
        public static List<SessionStatus> GetSessionStatuses(List<string> sessionIDs)
        {
            HashSet<string> open = new HashSet<string>(ConfigDb.List("SELECT SessionID FROM tblSessionInfo WHERE SessionID = ANY (string_to_array(@ids, ','))",
                r => r.GetString(0), "@ids", ConfigDb.Join(sessionIDs)));
            return (sessionIDs ?? new List<string>()).Select(id => new SessionStatus { SessionID = id, IsActive = open.Contains(id) }).ToList();
        }
    }
}
