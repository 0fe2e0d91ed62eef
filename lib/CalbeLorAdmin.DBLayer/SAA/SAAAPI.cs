using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>A user of the site.</summary>
    public class SAAUser
    {
        public int UserID { get; set; }

        /// <summary>When the user is next due a survey check; DateTime.MinValue when never deferred.</summary>
        public DateTime NextSurveyDate { get; set; }

        public string UserLoginName { get; set; }

        public string UserName { get; set; }

        /// <summary>Whether the user may create and change workspaces.</summary>
        public bool CanEditWorkspaces { get; set; }
    }

    public static partial class SAAAPI
    {
        /// <summary>The user with this ID, or null when there is none.</summary>
        public static SAAUser GetUserById(int userID)
        {
            return UsersWhere("UserID = @userID", "@userID", userID).FirstOrDefault();
        }
    }
}
