// Stand-in for the accounting host's menu file (Schema.Menu.V5_1): what a menu option gives the navigation
// items the add-on installer records (kind, position, and its web title, icon and address).
using System.Xml.Serialization;
using Sage.Common.Contracts;

namespace Schema.Menu.V5_1
{
    public partial class MenuOption
    {
        [XmlAttribute]
        public NavigationItemType NavigationItemType { get; set; }

        [XmlAttribute]
        public int Position { get; set; }

        [XmlAttribute]
        public string WebTitle { get; set; }

        [XmlAttribute]
        public string WebIcon { get; set; }

        [XmlAttribute]
        public string WebURL { get; set; }
    }
}
