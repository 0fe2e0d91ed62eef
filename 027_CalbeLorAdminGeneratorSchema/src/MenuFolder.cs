/*
 * A menu node holding child folders and items, which ValidateComponent walks recursively.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CalbeLorAdmin.GeneratorSchema
{
    public sealed class MenuFolder : MenuElement
    {
        #region Private Fields

        private List<MenuElement> _MenuFolder;

        #endregion

        #region Properties

        /// <summary>
        /// Children are written inline, with no wrapper element, each named by its type.
        /// </summary>
        [XmlElement(typeof(MenuFolder)), XmlElement(typeof(MenuItem))]
        public List<MenuElement> MenuFolders
        {
            get { return _MenuFolder; }
            set { _MenuFolder = value; }
        }

        #endregion
    }
}
