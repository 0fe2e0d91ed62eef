/*
 * Holds a data model's build settings in the shape XmlSerializer reads and writes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CalbeLorAdmin.DBLayer.AOM
{
    /// <summary>A data model's build settings (model.cfg in the model's folder).</summary>
    public class ModelConfig
    {
        public string ModelName { get; set; }

        public string ModelGUID { get; set; }

        public string AssemblyName { get; set; }

        /// <summary>
        /// Serialized as a References element holding one Reference element per entry, each with a
        /// Name attribute.
        /// </summary>
        [XmlArrayItem("Reference")]
        public List<ModelReference> References { get; set; }
    }

    public class ModelReference
    {
        [XmlAttribute]
        public string Name { get; set; }
    }
}
