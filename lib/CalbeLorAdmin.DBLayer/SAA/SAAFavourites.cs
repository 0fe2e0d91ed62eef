/*
 * Keeps each user's favourites as a tree in tblFavourite. ParentFavouriteID links a favourite to
 * its folder (null at top level), and IndexPosition orders the siblings. Every add goes through
 * InsertFavourite, which first shifts later siblings down one, then inserts, then reads the new
 * row back. All reads go through FavouritesWhere, so callers get a consistent ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalbeLor.Admin.Common.DTO;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>
    /// Each user's favourites (tblFavourite): folders and links, ordered by IndexPosition within their folder. A
    /// favourite put at a position moves those at and after it down by one.
    /// </summary>
    public static partial class SAAAPI
    {
        private const string FAVOURITE_COLUMNS = "FavouriteID, ParentFavouriteID, UserID, Title, Action, FavouriteType, IsFolder, IndexPosition";

        private static List<SAAFavourite> FavouritesWhere(string condition, params object[] nameValuePairs)
        {
            // Top-level rows come first (NULLS FIRST), then siblings by position. FavouriteID
            // breaks ties so the order is stable.
            return ConfigDb.List("SELECT " + FAVOURITE_COLUMNS + " FROM tblFavourite WHERE " + condition
                + " ORDER BY ParentFavouriteID NULLS FIRST, IndexPosition, FavouriteID", r => new SAAFavourite
                {
                    FavouriteID = r.GetInt64(0),
                    ParentFavouriteID = r.IsDBNull(1) ? (long?)null : r.GetInt64(1),
                    UserID = r.GetInt32(2),
                    Title = ConfigDb.Text(r, 3),
                    Action = ConfigDb.Text(r, 4),
                    FavouriteType = (TargetType)r.GetInt32(5),
                    IsFolder = ConfigDb.Int(r, 6) != 0,
                    IndexPosition = r.GetInt32(7)
                }, nameValuePairs);
        }

        public static List<SAAFavourite> GetFavourites(int userID)
        {
            return FavouritesWhere("UserID = @userID", "@userID", userID);
        }

        /// <summary>Deletes the user's favourite (a folder with what it holds); false where the user has no such favourite.</summary>
        public static bool DeleteFavourite(int userID, long favouriteID)
        {
            // The UserID condition restricts deletion to the user's own favourites. A mismatched
            // pair deletes nothing and returns false.
            return ConfigDb.NonQuery("DELETE FROM tblFavourite WHERE FavouriteID = @id AND UserID = @userID", "@id", favouriteID, "@userID", userID) > 0;
        }

        public static SAAFavourite AddFolderToFavourites(string folderName, long? parentFavouriteID, int userID, int indexPosition)
        {
            // A folder has no action and TargetType.NotUsed; a null parent puts it at top level.
            return InsertFavourite(userID, parentFavouriteID, indexPosition, folderName, null, TargetType.NotUsed, true);
        }

        /// <summary>Adds a favourite into a folder at the given position.</summary>
        public static SAAFavourite AddFavourite(string action, string title, TargetType favouriteType, int userID, long parentFavouriteID, int indexPosition)
        {
            return InsertFavourite(userID, parentFavouriteID, indexPosition, title, action, favouriteType, false);
        }

        /// <summary>Adds a favourite at the end of the user's top level.</summary>
        public static SAAFavourite AddFavourite(string action, string title, TargetType favouriteType, int userID)
        {
            // The next free top-level position is one past the highest, or 0 when the user has
            // none; for example, positions 0, 1, 4 give 5. Nothing sits at or after it, so the
            // shift in InsertFavourite moves no row.
            int end = Convert.ToInt32(ConfigDb.Scalar("SELECT COALESCE(MAX(IndexPosition) + 1, 0) FROM tblFavourite WHERE UserID = @userID AND ParentFavouriteID IS NULL", "@userID", userID));
            return InsertFavourite(userID, null, end, title, action, favouriteType, false);
        }

        /// <summary>Stores the favourites' titles, actions, folders and positions; returns them as stored.</summary>
        public static List<SAAFavourite> UpdateFavourites(List<SAAFavourite> favourites)
        {
            foreach (SAAFavourite f in favourites)
            {
                // @parent is cast to bigint so a null parent still has a type for PostgreSQL. The
                // UserID condition skips favourites owned by someone else. Positions are written
                // as given, and siblings are not shifted.
                ConfigDb.NonQuery(@"UPDATE tblFavourite SET Title = @title, Action = @action, FavouriteType = @type,
 ParentFavouriteID = @parent::bigint, IndexPosition = @position WHERE FavouriteID = @id AND UserID = @userID",
                    "@title", f.Title, "@action", f.Action, "@type", f.FavouriteType, "@parent", f.ParentFavouriteID,
                    "@position", f.IndexPosition, "@id", f.FavouriteID, "@userID", f.UserID);
            }
            // Rows come back in FavouritesWhere's order, not the input order. A row the UserID
            // check skipped is still returned, unchanged.
            return FavouritesWhere("FavouriteID = ANY (string_to_array(@ids, ',')::bigint[])", "@ids", ConfigDb.Join(favourites.Select(f => f.FavouriteID)));
        }

        private static SAAFavourite InsertFavourite(int userID, long? parentID, int indexPosition, string title, string action, TargetType type, bool isFolder)
        {
            // IS NOT DISTINCT FROM matches a null parent to null, which = would not, so top-level
            // inserts shift top-level siblings too. For example, siblings at 0, 1, 2 with a new
            // favourite at 1 become 0, 2, 3, and the new one takes 1.
            ConfigDb.NonQuery(@"UPDATE tblFavourite SET IndexPosition = IndexPosition + 1
 WHERE UserID = @userID AND ParentFavouriteID IS NOT DISTINCT FROM @parent::bigint AND IndexPosition >= @position",
                "@userID", userID, "@parent", parentID, "@position", indexPosition);
            long id = Convert.ToInt64(ConfigDb.Scalar(@"INSERT INTO tblFavourite (ParentFavouriteID, UserID, Title, Action, FavouriteType, IsFolder, IndexPosition)
VALUES (@parent::bigint, @userID, @title, @action, @type, @folder, @position) RETURNING FavouriteID",
                "@parent", parentID, "@userID", userID, "@title", title, "@action", action, "@type", type, "@folder", isFolder, "@position", indexPosition));
            // Single throws unless exactly one row comes back; the ID just returned by the insert
            // gives exactly one.
            return FavouritesWhere("FavouriteID = @id", "@id", id).Single();
        }
    }
}
