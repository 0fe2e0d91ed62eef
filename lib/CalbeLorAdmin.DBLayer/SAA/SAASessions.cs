using System.Collections.Generic;
using System.Linq;
using CalbeLor.Admin.Common.DTO;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>The sessions now open: who holds them, the company each is connected to, and the locks they hold.</summary>
    public static partial class SAAAPI
    {
        /// <summary>What the session holds: its user and the company it is connected to; null where there is no such session.</summary>
        public static SAASessionContextData GetSessionContextData(string sessionID)
        {
            return ConfigDb.List(@"SELECT s.UserID, s.CompanyID, c.CompanyName FROM tblSessionInfo s
 LEFT JOIN tblCompany c ON c.CompanyID = s.CompanyID WHERE s.SessionID = @sessionID", r => new SAASessionContextData
            {
                UserID = r.GetInt32(0),
                CompanyID = ConfigDb.Int(r, 1),
                CompanyName = ConfigDb.Text(r, 2)
            }, "@sessionID", sessionID).FirstOrDefault();
        }

        /// <summary>The users with a session connected to the company, in the order they signed on.</summary>
        public static List<ActiveUser> GetActiveUsers(int companyID)
        {
            return ConfigDb.List(@"SELECT u.UserID, u.UserLoginName, u.UserName, s.SessionID, s.SessionStart, s.CompanyID
FROM tblSessionInfo s JOIN tblUser u ON u.UserID = s.UserID WHERE s.CompanyID = @companyID ORDER BY s.SessionStart, s.SessionID", r => new ActiveUser
            {
                UserID = r.GetInt32(0),
                UserLoginName = r.GetString(1),
                UserName = ConfigDb.Text(r, 2),
                SessionID = r.GetString(3),
                SessionStart = r.GetDateTime(4),
                CompanyID = r.GetInt32(5)
            }, "@companyID", companyID);
        }

        /// <summary>
        /// Takes the lock of this type for the session. Refused, with the reason in <paramref name="message"/>, while
        /// another open session holds it; a session that already holds it keeps it.
        /// </summary>
        public static bool AcquireLock(string sessionID, string lockType, out string message)
        {
            message = string.Empty;
            int taken = ConfigDb.NonQuery(@"INSERT INTO tblLock (LockType, SessionID) VALUES (@lockType, @sessionID)
ON CONFLICT (LockType) DO UPDATE SET LockDate = LOCALTIMESTAMP WHERE tblLock.SessionID = EXCLUDED.SessionID",
                "@lockType", lockType, "@sessionID", sessionID);
            if (taken > 0)
            {
                return true;
            }
            ActiveUser holder = ConfigDb.List(@"SELECT u.UserLoginName, l.LockDate FROM tblLock l JOIN tblSessionInfo s ON s.SessionID = l.SessionID
 JOIN tblUser u ON u.UserID = s.UserID WHERE l.LockType = @lockType", r => new ActiveUser { UserLoginName = r.GetString(0), SessionStart = r.GetDateTime(1) },
                "@lockType", lockType).FirstOrDefault();
            message = holder == null
                ? "The " + lockType + " lock is held by another session."
                : "The " + lockType + " lock is held by " + holder.UserLoginName + " since " + holder.SessionStart + ".";
            return false;
        }

        /// <summary>Gives up the session's lock of this type; false where the session does not hold it.</summary>
        public static bool ReleaseLock(string sessionID, string lockType)
        {
            return ConfigDb.NonQuery("DELETE FROM tblLock WHERE LockType = @lockType AND SessionID = @sessionID", "@lockType", lockType, "@sessionID", sessionID) > 0;
        }
    }
}
