using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace CalbeLorAdmin.ManifestSchema
{
    // What the add-on installer (023) and wizard (024) read from a manifest beyond what the generator writes.

    public partial class Manifest
    {
        /// <summary>The install waits until no user is logged on.</summary>
        [XmlAttribute]
        public bool RequireAllClientsToBeLoggedOutDuringInstallation { get; set; }

        /// <summary>The platform versions and add-ons this add-on needs.</summary>
        [XmlArrayItem("Dependency")]
        public List<Dependency> RequiresApplications { get; set; }
    }

    public partial class File
    {
        /// <summary>Deploying the file needs the server restarted.</summary>
        [XmlAttribute]
        public bool ServerNeedsRestart { get; set; }

        /// <summary>The same file: same type and path (case ignored).</summary>
        public bool Equal(File other)
        {
            return other != null && Type == other.Type && string.Equals(Path, other.Path, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>A database script, run for one extension version, in one company's database or the configuration database.</summary>
    [XmlType("DBScript")]
    public class DBScript : File
    {
        [XmlAttribute]
        public int Version { get; set; }

        [XmlAttribute]
        public string Company { get; set; }
    }

    /// <summary>A resource deployed under a path of its own.</summary>
    [XmlType("ResourceFile")]
    public class ResourceFile : File
    {
        [XmlAttribute]
        public string RelativeDeploymentPath { get; set; }
    }

    public enum DependencyType
    {
        /// <summary>The product itself, in one of the versions listed.</summary>
        Platform,
        /// <summary>Another add-on (by Guid), in one of the versions listed.</summary>
        AddOn
    }

    public class Dependency
    {
        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public DependencyType Type { get; set; }

        [XmlArrayItem("Version")]
        public List<string> Versions { get; set; }
    }

    public static partial class SchemaTools
    {
        public static Manifest DeserializeManifest(XmlDocument document)
        {
            using (XmlReader reader = new XmlNodeReader(document))
                return (Manifest)new XmlSerializer(typeof(Manifest)).Deserialize(reader);
        }
    }
}
