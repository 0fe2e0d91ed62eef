using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// The site's users as the admin console edits them (tblUser, with their roles and companies). A change is stored
    /// only while the user still has the version stamp (OpLock) the editor read, and hands back the new one; a user
    /// changed by someone else meanwhile is not overwritten (DBConcurrencyException).
    /// </summary>
    public static partial class Users
    {
        // Quoted aliases give the DataSets' column names their case (PostgreSQL returns unquoted names in lower case).
        private const string COLUMNS = @"u.UserID AS ""UserID"", u.UserLoginName AS ""UserLoginName"", u.UserName AS ""UserName"",
 u.Disabled AS ""Disabled"", u.IsAdministrator AS ""IsAdministrator"", u.IsSystemAccount AS ""IsSystemAccount"", u.IsAPIUser AS ""IsAPIUser"",
 u.UserIsWebUser AS ""UserIsWebUser"", u.UserAllCompaniesAccess AS ""UserAllCompaniesAccess"", u.OpLock AS ""OpLock""";

        /// <summary>The flags a user's editor changes one at a time (the columns of tblUser).</summary>
        private static readonly string[] Flags = { "Disabled", "UserIsWebUser", "IsAPIUser", "UserCanEditRoles", "UserCanEditWorkspaces", "ReceiveEmailNotifications" };

        /// <summary>Every user, with the names of their roles (comma-separated, empty for none).</summary>
        public static UserList GetList()
        {
            UserList ds = new UserList();
            ConfigDb.Load(ds, ds.tblUser.TableName, "SELECT " + COLUMNS + @", u.UserIdentity AS ""UserIdentity"",
 COALESCE((SELECT string_agg(r.RoleName, ',' ORDER BY r.RoleName) FROM refUserRole ur JOIN tblRole r ON r.RoleID = ur.RoleID WHERE ur.UserID = u.UserID), '') AS ""ListOfRoles""
FROM tblUser u ORDER BY u.UserLoginName");
            return ds;
        }

        public static User4Edit GetByID(int userID)
        {
            User4Edit ds = new User4Edit();
            ConfigDb.Load(ds, ds.tblUser.TableName, @"SELECT u.UserID AS ""UserID"", u.UserLoginName AS ""UserLoginName"", u.IsSystemAccount AS ""IsSystemAccount"",
 u.UserAllCompaniesAccess AS ""UserAllCompaniesAccess"", u.OpLock AS ""OpLock"" FROM tblUser u WHERE u.UserID = @userID", "@userID", userID);
            return ds;
        }

        /// <summary>The user with every role and company of the site, and those the user has.</summary>
        public static UserForEdit GetForEdit(int userID)
        {
            UserForEdit ds = new UserForEdit();
            ConfigDb.Load(ds, ds.tblUser.TableName, "SELECT " + COLUMNS + @", u.UserCanEditRoles AS ""UserCanEditRoles"",
 u.UserCanEditWorkspaces AS ""UserCanEditWorkspaces"", u.ReceiveEmailNotifications AS ""ReceiveEmailNotifications"",
 u.UserStatLastLogonTime AS ""UserStatLastLogonTime"" FROM tblUser u WHERE u.UserID = @userID", "@userID", userID);
            ConfigDb.Load(ds, ds.tblRole.TableName, @"SELECT RoleID AS ""RoleID"", RoleName AS ""RoleName"" FROM tblRole ORDER BY RoleName");
            ConfigDb.Load(ds, ds.refUserRole.TableName, @"SELECT UserID AS ""UserID"", RoleID AS ""RoleID"" FROM refUserRole WHERE UserID = @userID", "@userID", userID);
            ConfigDb.Load(ds, ds.tblCompany.TableName, @"SELECT CompanyID AS ""CompanyID"", CompanyName AS ""CompanyName"" FROM tblCompany ORDER BY CompanyName");
            ConfigDb.Load(ds, ds.refUserCompany.TableName, @"SELECT UserID AS ""UserID"", CompanyID AS ""CompanyID"" FROM refUserCompany WHERE UserID = @userID", "@userID", userID);
            return ds;
        }

        /// <summary>Sets one of the user's <see cref="Flags"/> (or the user's name, "UserName").</summary>
        public static byte[] Set(int userID, string column, object value, byte[] opLock)
        {
            if (column != "UserName" && !Flags.Contains(column))
                throw new System.ArgumentException("No user column " + column + " may be set.", "column");
            byte[] stamp = null;
            AddOnStore.InTransaction((db, tran) => stamp = Touch(db, tran, userID, opLock, column + " = @value", "@value", value));
            return stamp;
        }

        /// <summary>Makes the user a member of exactly the roles given.</summary>
        public static byte[] SetRoles(int userID, IEnumerable<int> roleIDs, byte[] opLock)
        {
            byte[] stamp = null;
            AddOnStore.InTransaction((db, tran) =>
            {
                stamp = Touch(db, tran, userID, opLock, null);
                AddOnStore.NonQuery(db, tran, "DELETE FROM refUserRole WHERE UserID = @userID", "@userID", userID);
                AddOnStore.NonQuery(db, tran, "INSERT INTO refUserRole (UserID, RoleID) SELECT @userID, unnest(string_to_array(@ids, ',')::int[])",
                    "@userID", userID, "@ids", ConfigDb.Join(roleIDs));
            });
            return stamp;
        }

        /// <summary>Gives the user all companies (<paramref name="allCompaniesAccess"/> 1), else exactly those given.</summary>
        public static byte[] SetCompanies(int userID, short allCompaniesAccess, IEnumerable<int> companyIDs, byte[] opLock)
        {
            byte[] stamp = null;
            AddOnStore.InTransaction((db, tran) =>
            {
                stamp = Touch(db, tran, userID, opLock, "UserAllCompaniesAccess = @all", "@all", allCompaniesAccess);
                AddOnStore.NonQuery(db, tran, "DELETE FROM refUserCompany WHERE UserID = @userID", "@userID", userID);
                AddOnStore.NonQuery(db, tran, "INSERT INTO refUserCompany (UserID, CompanyID) SELECT @userID, unnest(string_to_array(@ids, ',')::int[])",
                    "@userID", userID, "@ids", ConfigDb.Join(companyIDs));
            });
            return stamp;
        }

        /// <summary>
        /// Links each identity-provider account to its site user, or to a new user of its name where
        /// <paramref name="userIDs"/> holds 0; an account linked to another user before is taken from it. The users left
        /// with no account linked (system accounts aside) are disabled.
        /// </summary>
        public static void Link(IList<int> userIDs, IList<string> identities, IList<string> identityUserNames)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                for (int i = 0; i < userIDs.Count; i++)
                {
                    AddOnStore.NonQuery(db, tran, "UPDATE tblUser SET UserIdentity = NULL WHERE UserIdentity = @identity", "@identity", identities[i]);
                    if (userIDs[i] == 0)
                        AddOnStore.NonQuery(db, tran, "INSERT INTO tblUser (UserLoginName, UserName, UserIdentity) VALUES (@name, @name, @identity)",
                            "@name", identityUserNames[i], "@identity", identities[i]);
                    else
                        AddOnStore.NonQuery(db, tran, "UPDATE tblUser SET UserIdentity = @identity WHERE UserID = @userID",
                            "@identity", identities[i], "@userID", userIDs[i]);
                }
                AddOnStore.NonQuery(db, tran, "UPDATE tblUser SET Disabled = 1 WHERE UserIdentity IS NULL AND NOT IsSystemAccount AND Disabled = 0");
            });
        }

        /// <summary>
        /// Writes <paramref name="set"/> (or nothing) to the user where it still has <paramref name="opLock"/>; the
        /// trigger gives the row its new stamp either way.
        /// </summary>
        private static byte[] Touch(Microsoft.Practices.EnterpriseLibrary.Data.Database db, System.Data.Common.DbTransaction tran, int userID, byte[] opLock,
            string set, params object[] nameValuePairs)
        {
            List<object> values = new List<object>(nameValuePairs) { "@userID", userID, "@opLock", opLock ?? new byte[0] };
            byte[] stamp = AddOnStore.Scalar(db, tran, "UPDATE tblUser SET " + (set ?? "UserID = UserID") + " WHERE UserID = @userID AND OpLock = @opLock RETURNING OpLock",
                values.ToArray()) as byte[];
            if (stamp == null)
                throw new DBConcurrencyException("The user was changed or removed by someone else since it was read: open it again to see the changes.");
            return stamp;
        }
    }
}
