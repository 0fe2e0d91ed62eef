/*
 * Base for every menu node, carrying the attributes that folders and items share.
 * ValidateComponent parses Guid with new Guid, so it must be a valid GUID string, and it throws if
 * the same Guid appears twice anywhere in the menu tree.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using Sage.Common.Contracts;

namespace CalbeLorAdmin.GeneratorSchema
{
    /// <summary>
    /// XmlInclude lets a serializer built for this base type accept and write MenuFolder and
    /// MenuItem instances.
    /// </summary>
    [XmlInclude(typeof(MenuFolder)), XmlInclude(typeof(MenuItem))]
    public class MenuElement
    {
        #region Private Fields
        private string _strName;
        private string _strGuid;
        private string _strIcon;
        private string _strWebTitle;
        private string _strWebIcon;
        private string _strWebURL;
        private string _strDashboard;
        private NavigationItemType _type;
        private Int32 position;
        private string _strMoveToGuid; 
        #endregion
        #region Properties
        [XmlAttribute("Name")]
        public string Name
        {
            get { return _strName; }
            set { _strName = value; }
        }

        [XmlAttribute("Guid")]
        public string Guid
        {
            get { return _strGuid; }
            set { _strGuid = value; }
        }

        /// <summary>
        /// DefaultValue("") only drops an empty Icon on write; a missing attribute still reads back
        /// as null, not as an empty string.
        /// </summary>
        [XmlAttribute("Icon"), DefaultValue("")]
        public string Icon
        {
            get { return _strIcon; }
            set { _strIcon = value; }
        }

        [XmlAttribute("WebTitle")]
        public string WebTitle
        {
            get { return _strWebTitle; }
            set { _strWebTitle = value; }
        }

        [XmlAttribute("WebIcon")]
        public string WebIcon
        {
            get { return _strWebIcon; }
            set { _strWebIcon = value; }
        }

        [XmlAttribute("WebURL")]
        public string WebURL
        {
            get { return _strWebURL; }
            set { _strWebURL = value; }
        }

        /// <summary>
        /// ValidateComponent accepts a MenuItem without a TargetGuid only when Dashboard is
        /// non-empty.
        /// </summary>
        [XmlAttribute("Dashboard")]
        public string Dashboard
        {
            get { return _strDashboard; }
            set { _strDashboard = value; }
        }

        [XmlAttribute("Type")]
        public NavigationItemType Type
        {
            get { return _type; }
            set { _type = value; }
        }

		/// <summary>
		/// There is no DefaultValue, so Position is always written, and a missing attribute reads
		/// back as 0.
		/// </summary>
		[XmlAttribute(AttributeName = "Position")]
		public Int32 Position
		{
			get { return position; }
			set { position = value; }
		}

        [XmlAttribute("MoveToGuid")]
        public string MoveToGuid
        {
            get { return _strMoveToGuid; }
            set { _strMoveToGuid = value; }
        }


        #endregion
    }
}
