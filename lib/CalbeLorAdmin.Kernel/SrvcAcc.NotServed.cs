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
        public static bool RoleGetList(IWin32Window owner, out RoleList roles)
        {
            roles = null;
            return NotServed(owner, "RoleGetList", "roles");
        }

        public static bool RoleGetForEditByID(IWin32Window owner, int roleID, out RoleForEdit role)
        {
            role = null;
            return NotServed(owner, "RoleGetForEditByID", "roles");
        }

        public static bool RoleGetRoleListForFeature(IWin32Window owner, int featureID, out Role4Edit roles)
        {
            roles = null;
            return NotServed(owner, "RoleGetRoleListForFeature", "roles");
        }

        public static bool RoleUpdateRolesAssignmentForFeature(IWin32Window owner, List<int> roleIDs, int featureID)
        {
            return NotServed(owner, "RoleUpdateRolesAssignmentForFeature", "roles");
        }

        public static bool RoleUpdateRolesAssignmentForFeatureGroup(IWin32Window owner, List<int> roleIDs, int featureGroupID)
        {
            return NotServed(owner, "RoleUpdateRolesAssignmentForFeatureGroup", "roles");
        }

        public static bool RoleUnassignRolesForFeatureGroup(IWin32Window owner, List<int> roleIDs, int featureGroupID)
        {
            return NotServed(owner, "RoleUnassignRolesForFeatureGroup", "roles");
        }

        public static bool FeatureAdd(IWin32Window owner, string name, string guid, int featureGroupID, FeatureSourceEnum source, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "FeatureAdd", "roles");
        }

        public static bool FeatureUpdate(IWin32Window owner, string name, string guid, int featureID, byte[] opLock, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "FeatureUpdate", "roles");
        }

        public static bool FeatureUpdateFeaturesAssignmentForRole(IWin32Window owner, int roleID, List<int> featureIDs)
        {
            return NotServed(owner, "FeatureUpdateFeaturesAssignmentForRole", "roles");
        }

        public static bool IsFeatureGuidUnique(IWin32Window owner, string guid, int featureID, out bool isUnique)
        {
            isUnique = false;
            return NotServed(owner, "IsFeatureGuidUnique", "roles");
        }

        public static bool FeatureLaunchersList(IWin32Window owner, out string[] launchers)
        {
            launchers = null;
            return NotServed(owner, "FeatureLaunchersList", "roles");
        }

        public static bool TargetAdd(IWin32Window owner, TargetList targets, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "TargetAdd", "roles");
        }

        public static bool TargetUpdate(IWin32Window owner, TargetList targets, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "TargetUpdate", "roles");
        }

        public static bool AlertUpdateGeneral(IWin32Window owner, AlertForEdit alert, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "AlertUpdateGeneral", "alerts");
        }

        public static bool AlertUpdateNotification(IWin32Window owner, AlertForEdit alert)
        {
            return NotServed(owner, "AlertUpdateNotification", "alerts");
        }

        public static bool AlertUpdateMonitorProperties(IWin32Window owner, int alertPollingIntervalInSec, int configurationPollingIntervalInSec)
        {
            return NotServed(owner, "AlertUpdateMonitorProperties", "alerts");
        }

        public static bool AlertDownloadPlugin(IWin32Window owner, string fileName, out byte[] assembly)
        {
            assembly = null;
            return NotServed(owner, "AlertDownloadPlugin", "alerts");
        }

        public static bool GetLogging(IWin32Window owner, out Logging logging)
        {
            logging = null;
            return NotServed(owner, "GetLogging", "settings");
        }

        public static bool UpdateLogging(IWin32Window owner, int loggingLevel, Logging logging, out LockingInfo info)
        {
            info = null;
            return NotServed(owner, "UpdateLogging", "settings");
        }

        public static bool GetEmailNotificationConfig(IWin32Window owner, out EmailServerConfiguration config)
        {
            config = null;
            return NotServed(owner, "GetEmailNotificationConfig", "settings");
        }

        public static bool UpdateEmailNotificationConfig(IWin32Window owner, EmailServerConfiguration config)
        {
            return NotServed(owner, "UpdateEmailNotificationConfig", "settings");
        }

        public static bool GetRemoteAuthorisationConfig(IWin32Window owner, out RemoteAuthorisationConfig config)
        {
            config = null;
            return NotServed(owner, "GetRemoteAuthorisationConfig", "settings");
        }

        public static bool UpdateRemoteAuthorisationConfig(IWin32Window owner, RemoteAuthorisationConfig config)
        {
            return NotServed(owner, "UpdateRemoteAuthorisationConfig", "settings");
        }

        public static bool GetSiteAPISettings(IWin32Window owner, out SAASiteAPISettings settings)
        {
            settings = null;
            return NotServed(owner, "GetSiteAPISettings", "settings");
        }

        public static bool EnableSiteAPI(IWin32Window owner, SAASiteAPISettings settings)
        {
            return NotServed(owner, "EnableSiteAPI", "settings");
        }

        public static bool DisableSiteAPI(IWin32Window owner, SAASiteAPISettings settings)
        {
            return NotServed(owner, "DisableSiteAPI", "settings");
        }

        public static bool APIAdminBaseAddress(IWin32Window owner, out string address)
        {
            address = null;
            return NotServed(owner, "APIAdminBaseAddress", "settings");
        }

        public static bool Office365IntegrationGet(IWin32Window owner, out Office365Integration integration)
        {
            integration = null;
            return NotServed(owner, "Office365IntegrationGet", "settings");
        }

        public static bool Office365IntegrationGetForEditByID(IWin32Window owner, int id, out Office365Integration integration)
        {
            integration = null;
            return NotServed(owner, "Office365IntegrationGetForEditByID", "settings");
        }

        public static bool Office365IntegrationGetSelectedList(IWin32Window owner, int[] ids, out Office365Integration integrations)
        {
            integrations = null;
            return NotServed(owner, "Office365IntegrationGetSelectedList", "settings");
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
