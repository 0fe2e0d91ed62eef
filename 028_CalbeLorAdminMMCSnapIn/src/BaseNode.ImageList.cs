namespace CalbeLorAdmin.MMCSnapIn
{
    public partial class BaseNode
    {
        /// <summary>
        /// The snap-in's images that the nodes' icons and actions name; each is the IconEnumeration entry of the
        /// same image, since both index the snap-in's one image list.
        /// </summary>
        public enum ImageList
        {
            /// <summary>The root of a site in restricted mode.</summary>
            AlertGold = IconEnumeration.RootRestricted,
            RootConect = IconEnumeration.RootConect,
            Users = IconEnumeration.User,
            Export = IconEnumeration.ExportSettings,
            Import = IconEnumeration.ImportSettings
        }
    }
}
