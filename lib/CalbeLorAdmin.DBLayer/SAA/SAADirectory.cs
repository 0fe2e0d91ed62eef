using System;
using System.Collections.Generic;
using System.Data;
using CalbeLor.Admin.Common.DTO;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>The site's users and roles: who has which role, and which users reach which company.</summary>
    public static partial class SAAAPI
    {
        private const string USER_COLUMNS = "u.UserID, u.NextCheckSurvey, u.UserLoginName, u.UserName, u.UserCanEditWorkspaces";

        /// <summary>The users (tblUser u) the condition picks, in UserID order.</summary>
        private static List<SAAUser> UsersWhere(string condition, params object[] nameValuePairs)
        {
            return ConfigDb.List("SELECT " + USER_COLUMNS + " FROM tblUser u WHERE " + condition + " ORDER BY u.UserID", r => new SAAUser
            {
                UserID = r.GetInt32(0),
                NextSurveyDate = r.IsDBNull(1) ? DateTime.MinValue : r.GetDateTime(1),
                UserLoginName = ConfigDb.Text(r, 2),
                UserName = ConfigDb.Text(r, 3),
                CanEditWorkspaces = ConfigDb.Int(r, 4) != 0
            }, nameValuePairs);
        }

        private static List<SAARole> RolesWhere(string condition, params object[] nameValuePairs)
        {
            return ConfigDb.List("SELECT r.RoleID, r.RoleName FROM tblRole r WHERE " + condition + " ORDER BY r.RoleName",
                r => new SAARole { RoleID = r.GetInt32(0), RoleName = r.GetString(1) }, nameValuePairs);
        }

        public static List<SAAUser> GetUsers()
        {
            return UsersWhere("TRUE");
        }

        public static List<SAAUser> GetUsersByIds(List<int> userIDs)
        {
            return UsersWhere("u.UserID = ANY (string_to_array(@ids, ',')::int[])", "@ids", ConfigDb.Join(userIDs));
        }

        public static List<SAAUser> GetUsersForRole(int roleID)
        {
            return UsersWhere("u.UserID IN (SELECT UserID FROM refUserRole WHERE RoleID = @roleID)", "@roleID", roleID);
        }

        /// <summary>The users who reach the company: those with access to all companies, and those it is given to.</summary>
        public static List<SAAUser> GetUsersForCompany(int companyID)
        {
            return UsersWhere("(u.UserAllCompaniesAccess <> 0 OR u.UserID IN (SELECT UserID FROM refUserCompany WHERE CompanyID = @companyID))",
                "@companyID", companyID);
        }

        /// <summary>The users holding a role that any of the features (by GUID) is assigned to.</summary>
        public static List<SAAUser> GetUsersAuthorisedForAnyFeatures(List<string> featureGuids)
        {
            return UsersWhere(@"u.UserID IN (SELECT ur.UserID FROM refUserRole ur
 JOIN refRoleFeature rf ON rf.RoleID = ur.RoleID JOIN tblFeature f ON f.FeatureID = rf.FeatureID
 WHERE lower(f.FeatureGUID) = ANY (string_to_array(lower(@guids), ',')))", "@guids", ConfigDb.Join(featureGuids));
        }

        public static List<SAARole> GetRoles()
        {
            return RolesWhere("TRUE");
        }

        public static List<SAARole> GetRolesForUser(int userID)
        {
            return RolesWhere("r.RoleID IN (SELECT RoleID FROM refUserRole WHERE UserID = @userID)", "@userID", userID);
        }

        /// <summary>The roles the feature (by GUID) is assigned to.</summary>
        public static List<SAARole> GetRolesAuthorisedForFeature(string featureGuid)
        {
            return RolesWhere(@"r.RoleID IN (SELECT rf.RoleID FROM refRoleFeature rf JOIN tblFeature f ON f.FeatureID = rf.FeatureID
 WHERE lower(f.FeatureGUID) = lower(@guid))", "@guid", featureGuid);
        }
    }
}
