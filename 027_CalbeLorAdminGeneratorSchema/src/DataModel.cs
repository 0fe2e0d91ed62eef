using System.Xml.Serialization;

namespace CalbeLorAdmin.GeneratorSchema
{
    ///	<summary>
    /// DataModel
    ///	</summary>
    public sealed class DataModel
    {

        #region Private Fields

        /// <summary>
        /// Each property maps to an XML attribute of the same name, so renaming an attribute
        /// changes the package format.
        /// </summary>
        private string _strName;
        private string _strParentModelName;
        private string _strDataSourceName;
        private string _strModelType;

        #endregion
        #region Properties

        /// <summary>
        /// Name of the Data Model
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return _strName; }
            set { _strName = value; }
        }

        /// <summary>
        /// ParentModelName
        /// </summary>
        [XmlAttribute("ParentModelName")]
        public string ParentModeName
        {
            // Serialized under the attribute name ParentModelName, although the property is
            // spelled ParentModeName.
            get { return _strParentModelName; }
            set { _strParentModelName = value; }
        }

        /// <summary>
        /// The name of the DataSource where this script can be found.
        /// </summary>
        [XmlAttribute("DataSourceName")]
        public string DataSourceName
        {
            get { return _strDataSourceName; }
            set { _strDataSourceName = value; }
        }

        /// <summary>
        /// The Model type.
        /// </summary>
        [XmlAttribute("ModelType")]
        public string ModelType
        {
            get { return _strModelType; }
            set { _strModelType = value; }
        }

        #endregion
    }
}
