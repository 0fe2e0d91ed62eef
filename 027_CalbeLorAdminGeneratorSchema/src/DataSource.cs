/*
 * A named connection-string entry in a Component, stored as three XML attributes.
 * ValidateComponent throws on a repeated Name, using an exact, case-sensitive match.
 * DataModel.DataSourceName refers to an entry by that Name, and a name with no match only adds a
 * comment.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace CalbeLorAdmin.GeneratorSchema
{
    /// <summary>
    /// DataSource: A ConnectionString + NAmeKey
    /// </summary>
    public sealed class DataSource
    {

        #region Private Fields

        private string _strName;
        private string _strConnectionString;
        private bool _bUseCompanyConnectionString;

        #endregion

        #region Public Fields

        /// <summary>
        /// Get/sets the Name Key.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return _strName; }
            set { _strName = value; }
        }

        /// <summary>
        /// Connection String.
        /// </summary>
        [XmlAttribute("ConnectionString")]
        public string ConnectionString
        {
            get { return _strConnectionString; }
            set { _strConnectionString = value; }
        }

        /// <summary>
        /// Use Company Connection String.
        /// </summary>
        [XmlAttribute("UseCompanyConnectionString")]
        [DefaultValue(false)]
        public bool UseCompanyConnectionString
        {
            // With DefaultValue(false), the serializer leaves the attribute out when the value is
            // false, and a missing attribute reads back as the field's initial false.
            get { return _bUseCompanyConnectionString; }
            set { _bUseCompanyConnectionString = value; }
        }

        #endregion
    }
}
