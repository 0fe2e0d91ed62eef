using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>A user of the site.</summary>
    public class SAAUser
    {
        public int UserID { get; set; }

        /// <summary>When the user is next due a survey check; DateTime.MinValue when never deferred.</summary>
        public DateTime NextSurveyDate { get; set; }
    }

    public static partial class SAAAPI
    {
        /// <summary>The user with this ID, or null when there is none.</summary>
        public static SAAUser GetUserById(int userID)
        {
            Database db = DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand("SELECT UserID, NextCheckSurvey FROM tblUser WHERE UserID = @userID");
            db.AddInParameter(cmd, "@userID", DbType.Int32, userID);
            using (IDataReader reader = db.ExecuteReaderWithRetry(cmd))
            {
                if (!reader.Read())
                {
                    return null;
                }
                return new SAAUser
                {
                    UserID = reader.GetInt32(0),
                    NextSurveyDate = reader.IsDBNull(1) ? DateTime.MinValue : reader.GetDateTime(1)
                };
            }
        }
    }
}
