using System;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.DBSchema
{
    /// <summary>One entry of the navigation menu (tblNavigationItem): a folder or an item opening a feature target.</summary>
    public class SAANavigationItem
    {
        public Guid NavigationItemID { get; set; }

        public Guid? ParentNavigationItemID { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }

        public NavigationItemType ItemType { get; set; }

        public int PositionIndex { get; set; }

        public string TargetFeatureGUID { get; set; }

        public string WebTitle { get; set; }

        public string WebIcon { get; set; }

        public string WebURL { get; set; }

        /// <summary>True once a user has changed the item; installs then leave it alone.</summary>
        public bool Edited { get; set; }

        /// <summary>The words a client searches the item by: its target's search tag.</summary>
        public string SearchTag { get; set; }
    }

    /// <summary>The kinds of navigation item, under the names the data layer's callers use.</summary>
    public static class SAANavigationItemType
    {
        public const NavigationItemType Folder = NavigationItemType.Folder;
    }
}
