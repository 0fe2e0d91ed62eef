using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Users;
using Users = CalbeLorAdmin.DBLayer.Users;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The admin service's calls on the site's users (CalbeLorAdmin.DBLayer.Users). A change hands the user's version
    /// stamp (OpLock) the console read, and gets the new one back; one made with a stamp the user no longer has (someone
    /// else saved the user meanwhile) is refused.
    /// </summary>
    public static partial class SrvcAcc
    {
        public static bool UserGetList(IWin32Window owner, out UserList users)
        {
            users = null;
            try
            {
                users = Users.GetList();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the users failed.", ex);
            }
        }

        public static bool UserGetByID(IWin32Window owner, int userID, out User4Edit user)
        {
            user = null;
            try
            {
                user = Users.GetByID(userID);
                return user.tblUser.Count == 0 && Failed(owner, "There is no user " + userID + ".", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the user failed.", ex);
            }
        }

        /// <summary>The user, with the site's roles and companies and those the user has.</summary>
        public static bool UserGetForEditById(IWin32Window owner, int userID, out UserForEdit user)
        {
            user = null;
            try
            {
                user = Users.GetForEdit(userID);
                return user.tblUser.Count == 0 && Failed(owner, "There is no user " + userID + ".", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the user failed.", ex);
            }
        }

        public static bool UserEnable(IWin32Window owner, int userID, byte[] opLock, out LockingInfo info)
        {
            return SetUser(owner, userID, "Disabled", 0, opLock, out info);
        }

        /// <summary>Disables the user's account (<paramref name="loggedInViaLoginForm"/>: the site signs users on with its own form).</summary>
        public static bool UserDisable(IWin32Window owner, int userID, byte[] opLock, bool loggedInViaLoginForm, out LockingInfo info)
        {
            return SetUser(owner, userID, "Disabled", 1, opLock, out info);
        }

        /// <summary>Lets the user work on the web; <paramref name="errorString"/> would say why the service refused.</summary>
        public static bool UserIsWebUser(IWin32Window owner, int userID, byte[] opLock, out LockingInfo info, out string errorString)
        {
            errorString = null;
            return SetUser(owner, userID, "UserIsWebUser", 1, opLock, out info);
        }

        public static bool UserIsNotWebUser(IWin32Window owner, int userID, byte[] opLock, out LockingInfo info)
        {
            return SetUser(owner, userID, "UserIsWebUser", 0, opLock, out info);
        }

        public static bool UserChangeCanEditRolesFlag(IWin32Window owner, int userID, int canEditRoles, byte[] opLock, out LockingInfo info)
        {
            return SetUser(owner, userID, "UserCanEditRoles", canEditRoles, opLock, out info);
        }

        public static bool UserChangeCanEditWorkspacesFlag(IWin32Window owner, int userID, int canEditWorkspaces, byte[] opLock, out LockingInfo info)
        {
            return SetUser(owner, userID, "UserCanEditWorkspaces", canEditWorkspaces, opLock, out info);
        }

        public static bool UserReceiveEmailNotificationsFlag(IWin32Window owner, int userID, short receiveEmailNotifications, byte[] opLock, out LockingInfo info)
        {
            return SetUser(owner, userID, "ReceiveEmailNotifications", (int)receiveEmailNotifications, opLock, out info);
        }

        public static bool UserChangeAPIUserFlag(IWin32Window owner, int userID, int isAPIUser, byte[] opLock, out LockingInfo info)
        {
            return SetUser(owner, userID, "IsAPIUser", isAPIUser, opLock, out info);
        }

        public static bool UserChangeName(IWin32Window owner, int userID, string userName, byte[] opLock, out LockingInfo info)
        {
            return SetUser(owner, userID, "UserName", userName, opLock, out info);
        }

        /// <summary>Makes the user a member of exactly the roles given.</summary>
        public static bool UserUpdateRolesAssignment(IWin32Window owner, int userID, List<int> roleIDs, byte[] opLock, out LockingInfo info)
        {
            info = null;
            try
            {
                info = new LockingInfo(userID, Users.SetRoles(userID, roleIDs, opLock));
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the user's roles failed.", ex);
            }
        }

        /// <summary>Gives the user every company (<paramref name="allCompaniesAccess"/> 1), else exactly those given.</summary>
        public static bool UserUpdateCompaniesAssignment(IWin32Window owner, int userID, short allCompaniesAccess, List<int> companyIDs, byte[] opLock, out LockingInfo info)
        {
            info = null;
            try
            {
                info = new LockingInfo(userID, Users.SetCompanies(userID, allCompaniesAccess, companyIDs, opLock));
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the user's companies failed.", ex);
            }
        }

        /// <summary>
        /// Starts storing the links of identity-provider accounts to site users as the task <paramref name="taskId"/>:
        /// each account goes to its user, or to a new user of its name. The site's server and model are the service's own.
        /// </summary>
        public static bool UsersStartUpdate(IWin32Window owner, Guid taskId, SAAImportedUser[] users, string server, bool modelIsTC)
        {
            return StartTask(owner, taskId, "Updating the users failed.", () =>
            {
                Users.Link(users.Select(u => u.UserID).ToList(), users.Select(u => u.Identity).ToList(), users.Select(u => u.IdentityUserName).ToList());
                return null;
            });
        }

        private static bool SetUser(IWin32Window owner, int userID, string column, object value, byte[] opLock, out LockingInfo info)
        {
            info = null;
            try
            {
                info = new LockingInfo(userID, Users.Set(userID, column, value, opLock));
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the user failed.", ex);
            }
        }
    }
}
