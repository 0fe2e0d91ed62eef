using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Alerts;
using CalbeLorAdmin.DBSchema.Logging;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.Payments;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;
using CalbeLorAdmin.DBSchema.Roles;
using CalbeLorAdmin.DBSchema.Users;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The admin service's calls on the site's users, companies, roles and features, alerts and settings, as the
    /// console's nodes make them. They are not served in this process yet: each fails as the service does for a call
    /// it does not serve (with an owner window the user is told, without one the exception is the caller's).
    /// </summary>
    public static partial class SrvcAcc
    {
        public static bool UserGetList(IWin32Window owner, out UserList users)
        {
            users = null;
            return NotServed(owner, "UserGetList", "users");
        }

        public static bool UserGetByID(IWin32Window owner, int userID, out User4Edit user)
        {
            user = null;
            return NotServed(owner, "UserGetByID", "users");
        }

        public static bool UserGetForEditById(IWin32Window owner, int userID, out UserForEdit user)
        {
            user = null;
            return NotServed(owner, "UserGetForEditById", "users");
        }

        public static bool UserEnable(IWin32Window owner, int userID, byte[] opLock, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "UserEnable", "users");
        }

        public static bool UserDisable(IWin32Window owner, int userID, byte[] opLock, bool loggedInViaLoginForm, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "UserDisable", "users");
        }

        public static bool UserIsWebUser(IWin32Window owner, int userID, byte[] opLock, out LockingInfo info, out string errorString)
        {
            info = null;
            errorString = null;
            return NotServed(owner, "UserIsWebUser", "users");
        }

        public static bool UserIsNotWebUser(IWin32Window owner, int userID, byte[] opLock, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "UserIsNotWebUser", "users");
        }

        public static bool UserChangeCanEditRolesFlag(IWin32Window owner, int userID, int canEditRoles, byte[] opLock, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "UserChangeCanEditRolesFlag", "users");
        }

        public static bool UserChangeCanEditWorkspacesFlag(IWin32Window owner, int userID, int canEditWorkspaces, byte[] opLock, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "UserChangeCanEditWorkspacesFlag", "users");
        }

        public static bool UserReceiveEmailNotificationsFlag(IWin32Window owner, int userID, short receiveEmailNotifications, byte[] opLock, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "UserReceiveEmailNotificationsFlag", "users");
        }

        public static bool UsersStartUpdate(IWin32Window owner, Guid taskId, SAAImportedUser[] users, string server, bool modelIsTC)
        {
            return NotServed(owner, "UsersStartUpdate", "users");
        }

        public static bool CompanyGetList(IWin32Window owner, out Company companies)
        {
            companies = null;
            return NotServed(owner, "CompanyGetList", "companies");
        }

        public static bool CompanyGetCompanyForEditByID(IWin32Window owner, int companyID, out CompanyForEdit company)
        {
            company = null;
            return NotServed(owner, "CompanyGetCompanyForEditByID", "companies");
        }

        public static bool CompanyAdd(IWin32Window owner, Company company, out int companyID)
        {
            companyID = 0;
            return NotServed(owner, "CompanyAdd", "companies");
        }

        public static bool CompanyUpdate(IWin32Window owner, CompanyForEdit company, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "CompanyUpdate", "companies");
        }

        public static bool CompanyDelete(IWin32Window owner, int companyID)
        {
            return NotServed(owner, "CompanyDelete", "companies");
        }

        public static bool CompanyUpdateUsersAssignment(IWin32Window owner, int companyID, List<int> userIDs, List<int> switchOffAllCompaniesAccess)
        {
            return NotServed(owner, "CompanyUpdateUsersAssignment", "companies");
        }

        public static bool CompanyDBStartCreate(IWin32Window owner, Guid taskId, string server, string database, int year, int month, string companyName)
        {
            return NotServed(owner, "CompanyDBStartCreate", "companies");
        }

        public static bool CompanyDBStartCreateFromBacpac(IWin32Window owner, Guid taskId, string database, string bacpacUri, string companyName)
        {
            return NotServed(owner, "CompanyDBStartCreateFromBacpac", "companies");
        }

        public static bool CompanyDBStartDelete(IWin32Window owner, Guid taskId, string server, int companyID)
        {
            return NotServed(owner, "CompanyDBStartDelete", "companies");
        }

        public static bool CompanyDBStartUpdate(IWin32Window owner, Guid taskId, string server, string database)
        {
            return NotServed(owner, "CompanyDBStartUpdate", "companies");
        }

        public static bool CompanyStartUpdate(IWin32Window owner, Guid taskId, string server, string database, int companyID)
        {
            return NotServed(owner, "CompanyStartUpdate", "companies");
        }

        public static bool RoleUpdateRolesAssignmentForFeatureGroup(IWin32Window owner, List<int> roleIDs, int featureGroupID)
        {
            return NotServed(owner, "RoleUpdateRolesAssignmentForFeatureGroup", "roles");
        }

        public static bool RoleUnassignRolesForFeatureGroup(IWin32Window owner, List<int> roleIDs, int featureGroupID)
        {
            return NotServed(owner, "RoleUnassignRolesForFeatureGroup", "roles");
        }

        public static bool AlertDownloadPlugin(IWin32Window owner, string fileName, out byte[] assembly)
        {
            assembly = null;
            return NotServed(owner, "AlertDownloadPlugin", "alerts");
        }

        private static bool NotServed(IWin32Window owner, string call, string area)
        {
            // A control not yet placed in a window cannot own the message (Mono would load it without its parent):
            // the failure then goes to the caller.
            Control control = owner as Control;
            if (control != null && !(control is Form) && control.Parent == null)
                owner = null;
            return Failed(owner, "The admin service does not serve " + call + " (the site's " + area + ") yet.", null);
        }
    }
}
