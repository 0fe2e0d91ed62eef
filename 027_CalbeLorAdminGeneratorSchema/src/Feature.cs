/*
 * A feature entry held as three string attributes. Validation parses its Guid with new Guid, so a
 * null or malformed value throws, and a Feature that no Target names in FeatureGuid is reported
 * or, on request, removed.
 */
using System.Xml.Serialization;

namespace CalbeLorAdmin.GeneratorSchema
{
    public sealed class Feature
    {
        #region Private Fields
        
        private string _strName;
        private string _strGuid;
        private string _strGroupPath;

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

        [XmlAttribute("GroupPath")]
        public string GroupPath
        {
            get { return _strGroupPath; }
            set { _strGroupPath = value; }
        }

        #endregion

    }
}
