namespace Telbezo.Palplus.PalPlusApi
{
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    using Telbezo.Palplus.Base;

    /// <summary>
    /// Defines a class which is used to store one activity/resourcequery event argument.
    /// </summary>
    [XmlRoot("ActivityEventArgument", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    [XmlSchemaProvider("GenerateSchema")]
    public class ActivityEventArgumentData : IXmlSerializable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventArgumentData"/> class.
        /// </summary>
        public ActivityEventArgumentData()
            : this("", "")
        {
            // empty
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityEventArgumentData"/> class.
        /// </summary>
        /// <param name="name">Activity event name argument</param>
        /// <param name="value">Activity event name value</param>
        public ActivityEventArgumentData(string name, string value)
        {
            // Nulls are stored as given. The parameterless constructor uses empty strings instead.
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Event Argument name.
        /// </summary>
        public string Name
        { get; private set; }

        /// <summary>
        /// Event Argument value. 
        /// </summary>
        public string Value
        { get; private set; }

        /// <summary>
        /// Generates the xml schema to be used by clients.
        /// </summary>
        /// <param name="schemaSet">fill type into schema set</param>
        /// <returns>xml qualified name for serialization of type</returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // Unlike the other types, this does not add the base schema.
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);

            return new XmlQualifiedName("ActivityEventArgumentDataType", "http://telbezo.ch/pal3/api/v1/");
        }

        #region IXmlSerializable Members

        /// <inheritdoc />
        public XmlSchema GetSchema()
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void ReadXml(XmlReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Both attributes are required, and an empty value is accepted.
            if (!reader.MoveToAttribute("name"))
            {
                throw new XmlException("missing name attribute");
            }

            this.Name = reader.ReadContentAsString();

            if (!reader.MoveToAttribute("value"))
            {
                throw new XmlException("missing value attribute");
            }

            // The reader is left on the value attribute and not moved forward. The caller is
            // responsible for advancing it.
            this.Value = reader.ReadContentAsString();
        }

        /// <inheritdoc />
        public void WriteXml(XmlWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            // WriteAttributeString writes both attributes, and ReadXml requires both of them.
            writer.WriteAttributeString("name", this.Name);
            writer.WriteAttributeString("value", this.Value);
        }
        #endregion

        /// <summary>
        /// Create a ActivityEventArgumentData from xml.
        /// </summary>
        /// <param name="reader">reader with xml for ActivityEventArgumentData</param>
        /// <returns>ActivityEventArgumentData created from reader</returns>
        public static ActivityEventArgumentData FromXml(XmlReader reader)
        {
            // An instance is built through the parameterless constructor so that ReadXml can set
            // the private setters.
            var arg = new ActivityEventArgumentData();
            arg.ReadXml(reader);

            return arg;
        }
    }
}
