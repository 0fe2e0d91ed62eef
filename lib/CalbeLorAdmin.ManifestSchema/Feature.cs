/*
 * Describes a feature in a manifest for XML serialization. Its identity and group path are
 * attributes, and its targets form a list whose items are written as Target elements. Each Target
 * carries its type and launch details as attributes of its own element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CalbeLorAdmin.ManifestSchema
{
    public class Feature
    {
        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string GroupPath { get; set; }

        /// <summary>The targets the feature launches; null when it has none.</summary>
        [XmlArrayItem("Target")]
        public List<Target> Targets { get; set; }
    }

    public class Target
    {
        [XmlAttribute]
        public string Guid { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The enum is written as its member name, and XmlSerializer throws when reading a name it
        /// does not recognise.
        /// </summary>
        [XmlAttribute]
        public Sage.Common.Contracts.TargetType Type { get; set; }

        [XmlAttribute]
        public string Action { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string Launcher { get; set; }

        [XmlAttribute]
        public string WebURL { get; set; }

        [XmlAttribute]
        public string SearchTag { get; set; }
    }
}
