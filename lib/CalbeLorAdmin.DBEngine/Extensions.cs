using System.Xml.Serialization;

namespace CalbeLorAdmin.DBEngine.SQL.Extensions
{
    /// <summary>
    /// The SQL extensions the database update runs (Extensions.xml in the site's AddInSQLScripts folder): per
    /// add-on (Name = its Guid) and extension version, the scripts to run and the database each runs in.
    /// </summary>
    [XmlRoot("Extensions")]
    public class Extensions
    {
        [XmlArray("ExtensionsList")]
        [XmlArrayItem("Extension")]
        public Extension[] ExtensionsList { get; set; }
    }

    public class Extension
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int ExtensionVersion { get; set; }

        [XmlArrayItem("SQLScript")]
        public SQLScript[] SQLScripts { get; set; }
    }

    public class SQLScript
    {
        [XmlAttribute]
        public string FileName { get; set; }

        /// <summary>The company database the script runs in; empty for the configuration database.</summary>
        [XmlAttribute]
        public string DbName { get; set; }
    }
}
