using System.Xml.Serialization;

namespace CalbeLorAdmin.ManifestSchema
{
    /// <summary>
    /// A file the package carries: Path is where it is stored in the add-on, under its Type.
    /// </summary>
    [XmlType("File")]
    public partial class File
    {
        [XmlAttribute]
        public string Path { get; set; }

        [XmlAttribute]
        public FileType Type { get; set; }
    }

    /// <summary>A file that extends the data model named in DataModel.</summary>
    [XmlType("ModelExtensionFile")]
    public class ModelExtensionFile : File
    {
        [XmlAttribute]
        public string DataModel { get; set; }
    }

    /// <summary>A report deployed under RelativeDeploymentPath.</summary>
    [XmlType("ReportFile")]
    public class ReportFile : File
    {
        [XmlAttribute]
        public string RelativeDeploymentPath { get; set; }
    }
}
