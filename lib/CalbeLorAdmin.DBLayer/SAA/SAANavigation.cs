/*
 * Reads companies and the navigation menu through AddOnStore.Reader. Menu items are written to the
 * live tblNavigationItem or to its original copy, tblOriginalNavigationItem. Item IDs are GUIDs
 * stored as text: ToString converts them on the way in and Guid.Parse on the way out. Every write
 * binds its parameters with ItemValues. AddItem's VALUES list must stay in the same order as
 * NAV_COLUMNS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CalbeLorAdmin.DBSchema;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>A company of the site: its number, name and database ("server;database").</summary>
    public class SAACompany
    {
        public int CompanyNo { get; set; }

        public string CompanyName { get; set; }

        /// <summary>
        /// Server name and database name joined by ";", with either part empty when null. For
        /// example, "srv" and "db" give "srv;db", and two nulls give ";".
        /// </summary>
        public string DbServerParams { get; set; }
    }

    public static partial class SAAAPI
    {
        /// <summary>
        /// The order is shared by AddItem's VALUES list and the ordinals GetNavigationItems reads.
        /// </summary>
        private const string NAV_COLUMNS = "NavigationItemID, ParentNavigationItemID, Title, Icon, ItemType, PositionIndex, TargetFeatureGUID, WebTitle, WebIcon, WebURL, Edited";

        public static List<SAACompany> GetCompanies()
        {
            var list = new List<SAACompany>();
            using (IDataReader reader = AddOnStore.Reader("SELECT CompanyID, CompanyName, CompanyDBServerName, CompanyDBName FROM tblCompany ORDER BY CompanyID"))
            {
                while (reader.Read())
                    list.Add(new SAACompany
                    {
                        CompanyNo = reader.GetInt32(0),
                        CompanyName = reader.GetString(1),
                        DbServerParams = (reader.IsDBNull(2) ? string.Empty : reader.GetString(2)) + ";" + (reader.IsDBNull(3) ? string.Empty : reader.GetString(3))
                    });
            }
            return list;
        }

        /// <summary>The site's navigation menu (tblNavigationItem).</summary>
        public static List<SAANavigationItem> GetNavigationItems()
        {
            var list = new List<SAANavigationItem>();
            // Sorted by PositionIndex alone across the whole menu, not within each parent.
            using (IDataReader reader = AddOnStore.Reader("SELECT " + NAV_COLUMNS + " FROM tblNavigationItem ORDER BY PositionIndex"))
            {
                while (reader.Read())
                    list.Add(new SAANavigationItem
                    {
                        NavigationItemID = Guid.Parse(reader.GetString(0)),
                        ParentNavigationItemID = reader.IsDBNull(1) ? (Guid?)null : Guid.Parse(reader.GetString(1)),
                        Title = reader.IsDBNull(2) ? null : reader.GetString(2),
                        Icon = reader.IsDBNull(3) ? null : reader.GetString(3),
                        ItemType = (NavigationItemType)reader.GetInt32(4),
                        PositionIndex = reader.GetInt32(5),
                        TargetFeatureGUID = reader.IsDBNull(6) ? null : reader.GetString(6),
                        WebTitle = reader.IsDBNull(7) ? null : reader.GetString(7),
                        WebIcon = reader.IsDBNull(8) ? null : reader.GetString(8),
                        WebURL = reader.IsDBNull(9) ? null : reader.GetString(9),
                        Edited = reader.GetInt16(10) != 0
                    });
            }
            return list;
        }

        /// <summary>Records the item; returns it.</summary>
        public static SAANavigationItem AddNavigationItem(SAANavigationItem item)
        {
            AddItem("tblNavigationItem", item);
            return item;
        }

        /// <summary>Records the item as the add-ons' menus define it (tblOriginalNavigationItem), to revert to.</summary>
        public static void AddOriginalNavigationItem(SAANavigationItem item)
        {
            AddItem("tblOriginalNavigationItem", item);
        }

        public static void DeleteOrignalNavigationItems()
        {
            // Removes every original item; the live menu in tblNavigationItem is not touched.
            AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null, "DELETE FROM tblOriginalNavigationItem");
        }

        /// <summary>Deletes the item, and what it holds where it is a folder; false where there is no such item.</summary>
        public static bool DeleteNavigationItem(Guid navigationItemID)
        {
            // The recursive CTE collects the item and every descendant through
            // ParentNavigationItemID. UNION drops repeats, so a loop in the parent links still
            // ends. The count covers descendants as well.
            return AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null, @"
WITH RECURSIVE doomed AS (SELECT NavigationItemID FROM tblNavigationItem WHERE NavigationItemID = @id
 UNION SELECT n.NavigationItemID FROM tblNavigationItem n JOIN doomed d ON n.ParentNavigationItemID = d.NavigationItemID)
DELETE FROM tblNavigationItem WHERE NavigationItemID IN (SELECT NavigationItemID FROM doomed)", "@id", navigationItemID.ToString()) > 0;
        }

        /// <summary>Writes the items over the recorded ones; returns them.</summary>
        public static List<SAANavigationItem> UpdateNavigationItems(List<SAANavigationItem> items)
        {
            // Each item is its own statement. An unknown ID updates nothing and raises nothing,
            // and the list is returned as passed in, not re-read.
            foreach (SAANavigationItem item in items)
                AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null, @"
UPDATE tblNavigationItem SET ParentNavigationItemID = @parent, Title = @title, Icon = @icon, ItemType = @type, PositionIndex = @position,
 TargetFeatureGUID = @target, WebTitle = @webTitle, WebIcon = @webIcon, WebURL = @webURL, Edited = @edited
WHERE NavigationItemID = @id", ItemValues(item));
            return items;
        }

        private static void AddItem(string table, SAANavigationItem item)
        {
            AddOnStore.NonQuery(DatabaseFactory.CreateDefault(), null, "INSERT INTO " + table + " (" + NAV_COLUMNS + @")
VALUES (@id, @parent, @title, @icon, @type, @position, @target, @webTitle, @webIcon, @webURL, @edited)", ItemValues(item));
        }

        private static object[] ItemValues(SAANavigationItem item)
        {
            return new object[]
            {
                "@id", item.NavigationItemID.ToString(), "@parent", item.ParentNavigationItemID.HasValue ? item.ParentNavigationItemID.ToString() : null,
                "@title", item.Title, "@icon", item.Icon, "@type", (int)item.ItemType, "@position", item.PositionIndex,
                "@target", item.TargetFeatureGUID, "@webTitle", item.WebTitle, "@webIcon", item.WebIcon, "@webURL", item.WebURL,
                "@edited", item.Edited ? (short)1 : (short)0
            };
        }
    }
}
