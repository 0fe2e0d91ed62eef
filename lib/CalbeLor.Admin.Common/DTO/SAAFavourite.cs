using Sage.Common.Contracts;

namespace CalbeLor.Admin.Common.DTO
{
    /// <summary>
    /// One of a user's favourites (tblFavourite): a folder, or a link to a target's action. Favourites without a
    /// parent are at the top; IndexPosition orders them within their folder.
    /// </summary>
    public class SAAFavourite
    {
        public long FavouriteID { get; set; }

        public long? ParentFavouriteID { get; set; }

        public int UserID { get; set; }

        public string Title { get; set; }

        public string Action { get; set; }

        public TargetType FavouriteType { get; set; }

        public bool IsFolder { get; set; }

        public int IndexPosition { get; set; }
    }
}
