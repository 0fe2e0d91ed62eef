using System.Xml;

namespace CalbeLorAdmin.Menus
{
    public static class MenuThings
    {
        /// <summary>
        /// A fresh copy of the base user menu (MenuBase.xml, in the host's menu-file format) for
        /// recorded changes to be applied to.
        /// </summary>
        public static XmlDocument GetMenuBaseDocument()
        {
            XmlDocument doc = new XmlDocument();
            using (var stream = typeof(MenuThings).Assembly.GetManifestResourceStream("CalbeLorAdmin.Menus.MenuBase.xml"))
            {
                doc.Load(stream);
            }
            return doc;
        }
    }
}
