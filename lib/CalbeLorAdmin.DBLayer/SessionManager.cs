using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using CalbeLorAdmin.Licensing.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Sage.Common.Contexts;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>What a session connected to a company holds: its user, the company and the client computer.</summary>
    public class SAASessionContextData
    {
        public int UserID { get; set; }
        public int CompanyID { get; set; }
        public string CompanyName { get; set; }
        public string Source { get; set; }
        public string Computer { get; set; }
        public string IPAddress { get; set; }
        public string OSVersion { get; set; }
        public string ScreenResolution { get; set; }
    }

    /// <summary>The sessions of the site and the company each is connected to.</summary>
    public static partial class SessionManager
    {
        /// <summary>
        /// Connects the current session to a company under the given licence. A licence that enables no module
        /// is refused.
        /// </summary>
        public static SAASessionContextData ConnectCompany(SoftwareEntitlement licence, string source, int tenantID, int companyID, string computer, string ipAddress, string osVersion, string screenResolution)
        {
            if (licence == null || !licence.Modules.Any(m => m.Enabled))
            {
                throw new UnauthorizedAccessException("The site's licence enables no module: no company can be connected.");
            }

            Database db = DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand("SELECT CompanyName FROM tblCompany WHERE CompanyID = @companyID");
            db.AddInParameter(cmd, "@companyID", DbType.Int32, companyID);
            object name = db.ExecuteScalar(cmd);
            if (name == null || name is DBNull)
            {
                throw new ArgumentException("There is no company " + companyID + ".", "companyID");
            }

            return new SAASessionContextData
            {
                UserID = SessionContextValues.ActiveUserNumber,
                CompanyID = companyID,
                CompanyName = (string)name,
                Source = source,
                Computer = computer,
                IPAddress = ipAddress,
                OSVersion = osVersion,
                ScreenResolution = screenResolution
            };
        }

        /// <summary>Whether the session the authentication ticket names is still recorded.</summary>
        public static bool KeepSessionAlive(string authenticationTicket)
        {
            return !string.IsNullOrEmpty(authenticationTicket) && SessionHelper.SessionInfo(authenticationTicket) != null;
        }
    }
}
