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
