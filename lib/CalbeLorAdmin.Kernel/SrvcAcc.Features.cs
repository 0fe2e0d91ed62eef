/*
 * Wraps the data layer's role, feature and target calls for the console's forms. Each method
 * returns false once its call succeeds, and any exception is caught and passed with a message to
 * Failed, whose result is returned. Out parameters are set to null or false before the try, so
 * they are assigned on every path. Calls that record who made a change pass the session's active
 * user number. The updates take OpLock stamps and hand back a LockingInfo carrying the new stamp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.Roles;
using Sage.Common.Contexts;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The admin service's calls on the site's roles, features and targets, made in process through the data layer.
    /// </summary>
    public static partial class SrvcAcc
    {
        public static bool RoleGetList(IWin32Window owner, out RoleList roles)
        {
            // Assigned first so a failed read leaves roles null.
            roles = null;
            try
            {
                // Returns false with the list once the read succeeds.
                roles = DBLayer.Roles.RoleGetList();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the roles failed.", ex);
            }
        }

        /// <summary>The role with every feature and group, and the features the role is assigned to.</summary>
        public static bool RoleGetForEditByID(IWin32Window owner, int roleID, out RoleForEdit role)
        {
            // Assigned first so a failed read leaves role null.
            role = null;
            try
            {
                role = DBLayer.Roles.RoleGetForEditByID(roleID);
                // A missing role comes back as an empty tblRole, not as an exception. The && calls
                // Failed only in that case, with no exception, and returns its result. For an
                // existing role, Count is 1 or more and the method returns false.
                return role.tblRole.Count == 0 && Failed(owner, "The role does not exist.", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the role failed.", ex);
            }
        }

        public static bool RoleGetRoleListForFeature(IWin32Window owner, int featureID, out Role4Edit roles)
        {
            // Assigned first so a failed read leaves roles null.
            roles = null;
            try
            {
                // The roles for one feature, loaded through the data layer.
                roles = DBLayer.Roles.RoleGetRoleListForFeature(featureID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the feature's roles failed.", ex);
            }
        }

        public static bool RoleUpdateRolesAssignmentForFeature(IWin32Window owner, List<int> roleIDs, int featureID)
        {
            try
            {
                // Saves roleIDs as the roles assigned to featureID, passing the active session
                // user as the one making the change.
                DBLayer.Roles.RoleUpdateRolesAssignmentForFeature(roleIDs, featureID, SessionContextValues.ActiveUserNumber);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the feature's roles failed.", ex);
            }
        }

        public static bool FeatureAdd(IWin32Window owner, string name, string guid, int featureGroupID, FeatureSourceEnum source, out LockingInfo info)
        {
            // Assigned first so info stays null if the add throws.
            info = null;
            try
            {
                // The data layer fills info through ref with the new feature's details.
                DBLayer.Features.FeatureAdd(name, guid, featureGroupID, source, SessionContextValues.ActiveUserNumber, ref info);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Adding the feature failed.", ex);
            }
        }

        /// <summary>Renames the feature and sets its GUID, unless it changed since <paramref name="opLock"/> was read.</summary>
        public static bool FeatureUpdate(IWin32Window owner, string name, string guid, int featureID, byte[] opLock, out LockingInfo info)
        {
            info = null;
            try
            {
                // Whatever the data layer throws is reported through Failed, and info then stays
                // null.
                info = DBLayer.Features.FeatureUpdate(name, guid, featureID, opLock);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the feature failed.", ex);
            }
        }

        public static bool FeatureUpdateFeaturesAssignmentForRole(IWin32Window owner, int roleID, List<int> featureIDs)
        {
            try
            {
                // Unlike the feature-side save above, no user number is passed here.
                DBLayer.Features.FeatureUpdateFeaturesAssignmentForRole(roleID, featureIDs);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the role's features failed.", ex);
            }
        }

        /// <summary>Whether no feature but <paramref name="featureID"/> (0: a new one) has the GUID.</summary>
        public static bool IsFeatureGuidUnique(IWin32Window owner, string guid, int featureID, out bool isUnique)
        {
            // Defaults to false, so a failed check reads as not unique to a caller that ignores
            // the return value.
            isUnique = false;
            try
            {
                isUnique = DBLayer.Features.IsFeatureGuidUnique(guid, featureID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Checking the feature's GUID failed.", ex);
            }
        }

        /// <summary>The launchers the site's targets use.</summary>
        public static bool FeatureLaunchersList(IWin32Window owner, out string[] launchers)
        {
            launchers = null;
            try
            {
                // Launchers come straight from the data layer. On failure, launchers stays null.
                launchers = DBLayer.Features.FeatureLaunchersList();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the launchers failed.", ex);
            }
        }

        /// <summary>Every feature with its targets, as the console's features node shows them.</summary>
        public static bool FeatureGetTree(IWin32Window owner, out FeatureTree features)
        {
            features = null;
            try
            {
                // The whole feature tree is loaded in one call. On failure, features stays null.
                features = DBLayer.Features.FeatureGetTree();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the features failed.", ex);
            }
        }

        public static bool TargetAdd(IWin32Window owner, TargetList targets, out LockingInfo info)
        {
            info = null;
            try
            {
                // The data layer fills info through ref and records the active user as the one
                // adding the targets.
                DBLayer.Targets.TargetAdd(targets, SessionContextValues.ActiveUserNumber, ref info);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Adding the target failed.", ex);
            }
        }

        /// <summary>Stores the changed targets, unless one changed since its OpLock was read.</summary>
        public static bool TargetUpdate(IWin32Window owner, TargetList targets, out LockingInfo info)
        {
            info = null;
            try
            {
                // Any exception from the data layer is reported through Failed, and info stays
                // null.
                info = DBLayer.Targets.TargetUpdate(targets);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the target failed.", ex);
            }
        }
    }
}
