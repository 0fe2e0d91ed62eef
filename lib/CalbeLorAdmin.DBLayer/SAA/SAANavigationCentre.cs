using System;
using System.Collections.Generic;
using System.Linq;
using CalbeLor.Admin.Common.DTO;
using CalbeLorAdmin.DBSchema;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>The navigation centre as a user sees it, and the changes made to it from the clients.</summary>
    public static partial class SAAAPI
    {
        /// <summary>
        /// The site's navigation items the user may open, each with its target's search tag: folders, items without a
        /// target, and items whose target the user may use.
        /// </summary>
        public static List<SAANavigationItem> GetNavigationItems(int userID)
        {
            Dictionary<string, SAATarget> targets = new Dictionary<string, SAATarget>(StringComparer.OrdinalIgnoreCase);
            foreach (SAATarget target in GetFeatureTargetsForUser(userID))
            {
                targets[target.TargetGUID] = target;
            }
            List<SAANavigationItem> items = new List<SAANavigationItem>();
            foreach (SAANavigationItem item in GetNavigationItems())
            {
                SAATarget target = null;
                if (item.ItemType == NavigationItemType.Folder || string.IsNullOrEmpty(item.TargetFeatureGUID) || targets.TryGetValue(item.TargetFeatureGUID, out target))
                {
                    item.SearchTag = target == null ? null : target.SearchTag;
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>The top-level items of the user's navigation centre.</summary>
        public static List<SAANavigationItem> GetNavigationItemsTopLevel(int userID)
        {
            return GetNavigationItems(userID).Where(i => i.ParentNavigationItemID == null).ToList();
        }

        /// <summary>
        /// Adds a folder after the others in its parent (at the top where there is none). A folder added while the menu is
        /// being edited is marked edited, so add-on installs leave it alone.
        /// </summary>
        public static SAANavigationItem AddFolderToNavigationItems(Guid navigationItemID, string folderName, Guid? parentNavigationItemID, bool menuEdit)
        {
            int position = Convert.ToInt32(ConfigDb.Scalar("SELECT COALESCE(MAX(PositionIndex) + 1, 0) FROM tblNavigationItem WHERE ParentNavigationItemID IS NOT DISTINCT FROM @parent",
                "@parent", parentNavigationItemID.HasValue ? parentNavigationItemID.ToString() : null));
            return AddNavigationItem(new SAANavigationItem
            {
                NavigationItemID = navigationItemID,
                ParentNavigationItemID = parentNavigationItemID,
                Title = folderName,
                ItemType = NavigationItemType.Folder,
                PositionIndex = position,
                Edited = menuEdit
            });
        }

        /// <summary>Puts the navigation centre back as the add-ons' menus define it (tblOriginalNavigationItem).</summary>
        public static void RevertToDefaultNavigationItems()
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                AddOnStore.NonQuery(db, tran, "DELETE FROM tblNavigationItem");
                AddOnStore.NonQuery(db, tran, "INSERT INTO tblNavigationItem (" + NAV_COLUMNS + ") SELECT " + NAV_COLUMNS + " FROM tblOriginalNavigationItem");
            });
        }
    }

    /// <summary>Which navigation items each kind of client shows.</summary>
    public static class FeatureTargetFilters
    {
        /// <summary>
        /// The items the client can open, with the folders: the web client opens items that have a web address, the
        /// desktop client items that have a target.
        /// </summary>
        public static List<SAANavigationItem> GetFilteredNavigationItems(List<SAANavigationItem> items, CalbeLor.Admin.Common.UITypeEnum uiType)
        {
            return items.Where(i => i.ItemType == NavigationItemType.Folder
                || (uiType == CalbeLor.Admin.Common.UITypeEnum.Web ? !string.IsNullOrEmpty(i.WebURL) : !string.IsNullOrEmpty(i.TargetFeatureGUID))).ToList();
        }
    }
}
