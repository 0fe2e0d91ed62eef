/*
 * Manifest classes for XML serialization, with each property written as an attribute of its
 * element. A DataModel refers to its data source and its parent model by name rather than by
 * object reference, so the names must match for the references to resolve.
 */
using System.Xml.Serialization;

namespace CalbeLorAdmin.ManifestSchema
{
    public class DataSource
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string ConnectionString { get; set; }

        /// <summary>
        /// A bool attribute is written as true or false.
        /// </summary>
        [XmlAttribute]
        public bool UseCompanyConnectionString { get; set; }
    }

    public class DataModel
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DataSourceName { get; set; }

        [XmlAttribute]
        public string ModelType { get; set; }

        [XmlAttribute]
        public string ParentModelName { get; set; }
    }
}
