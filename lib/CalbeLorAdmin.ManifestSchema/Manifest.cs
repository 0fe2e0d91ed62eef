using System.Collections.Generic;
using System.Xml.Serialization;

namespace CalbeLorAdmin.ManifestSchema
{
    /// <summary>
    /// Describes one add-on in a package: who it is, what it defines and requires, and the files
    /// it carries. A list stays null while it holds nothing.
    /// </summary>
    [XmlRoot("Manifest")]
    public partial class Manifest
    {
        public Manifest()
        {
            InstallByDefault = true;
        }

        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string Author { get; set; }

        [XmlAttribute]
        public string HomePage { get; set; }

        /// <summary>Written with SchemaTools.ValidDateTimeFormat.</summary>
        [XmlAttribute]
        public string CreationDate { get; set; }

        [XmlAttribute]
        public bool IsCyraliaCoreComponent { get; set; }

        /// <summary>True unless the package says it is not installed automatically.</summary>
        [XmlAttribute]
        public bool InstallByDefault { get; set; }

        [XmlArrayItem("Feature")]
        public List<Feature> DefinesFeatures { get; set; }

        [XmlArrayItem("Feature")]
        public List<Feature> RequiresFeatures { get; set; }

        [XmlArrayItem("DataSource")]
        public List<DataSource> DataSources { get; set; }

        [XmlArrayItem("DataModel")]
        public List<DataModel> DataModels { get; set; }

        [XmlArrayItem(typeof(File)), XmlArrayItem(typeof(ModelExtensionFile)), XmlArrayItem(typeof(ReportFile)), XmlArrayItem(typeof(DBScript)), XmlArrayItem(typeof(ResourceFile))]
        public List<File> Files { get; set; }
    }
}
