using System;
using System.Collections.Generic;
using Telbezo.Palplus.Base;
using System.Xml.Serialization;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi
{
	/// <summary>
	/// This class is used to transport a hierachical list of machine objects (tree).
	/// This is similar to what a <see cref="ITree&lt;T&gt;"/> is doing but uses MachineObjectReference as
	/// node type.
	/// </summary>
	[XmlRoot("MachineObjectTree", Namespace = XmlSerialization.PalPlusApiNamespace)]
	[XmlSchemaProvider("GenerateSchema")]
    public class MachineObjectTree : ITree<MachineObjectReference>, IXmlSerializable
	{
        /// <summary>
        /// Null only on an instance made by the parameterless constructor before ReadXml runs;
        /// WriteXml would throw NullReferenceException on such an instance.
        /// </summary>
        private MachineObjectReference reference;
        private readonly List<MachineObjectTree> children = new List<MachineObjectTree>();
        
        /// <summary>
		/// Initializes a new instance of the <see cref="MachineObjectTree"/> class.
		/// </summary>
		/// <param name="reference">The node value.</param>
		public MachineObjectTree(MachineObjectReference reference)
		{
            if (reference == null)
            {
                throw new ArgumentNullException("reference");
            }
            this.reference = reference;
		}

		/// <summary>
		/// Only used for XML serialization.
		/// </summary>
		internal MachineObjectTree()
		{
            
		}

		#region IXmlSerializable Members

		/// <summary>
		/// Adds a child tree to this element.
		/// </summary>
		/// <param name="child">The child element.</param>
		public void AddChild(MachineObjectTree child)
		{
			// Null children are silently ignored, so the list never holds null.
			if(child != null)
				children.Add(child);
		}

		/// <summary>
		/// Removes the child from this node.
		/// </summary>
		/// <param name="child">The child to remove from the tree.</param>
		public void RemoveChild(MachineObjectTree child)
		{
			if(child != null)
				children.Remove(child);
		}

		/// <summary>
		/// Generates an object from its XML representation.
		/// </summary>
		/// <param name="reader">The <see cref="XmlReader"/> stream from which the object is deserialized.</param>
		public void ReadXml(XmlReader reader)
		{
			if(reader == null)
				throw new ArgumentNullException("reader");
			// The reader must sit on the tree's own start element; the element name is checked,
			// but not its namespace.
			if(reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != "MachineObjectTree")
				throw new XmlException("Invalid positioning of the XML reader.");

			if(!reader.MoveToAttribute("description"))
				throw new XmlException("Missig description attribute.");
            string descriptionName = reader.ReadContentAsString();

			if(!reader.MoveToAttribute("name"))
				throw new XmlException("Missig name attribute.");
			string objectName = reader.ReadContentAsString();

			if(!reader.MoveToAttribute("objectId"))
				throw new XmlException("Missig objectId attribute.");
			string objectIdString = reader.ReadContentAsString();
			Guid objectId;
			try
			{
				// Guid.ToString in WriteXml produces the default "D" format, which this
				// constructor parses back.
				objectId = new Guid(objectIdString);
			}
			catch(FormatException)
			{
				throw new XmlException("Invalid GUID received.");
			}

            // The reader must return from the attribute to the element, or IsEmptyElement and Read
            // would act on the attribute.
            reader.MoveToElement();

			reference = MachineObjectReference.FromObject(descriptionName, objectName, objectId);
			if(!reader.IsEmptyElement)
			{
				reader.Read();

				// Only child trees in the API namespace are taken; anything else stops the loop
				// and is checked below.
				while(reader.NodeType == XmlNodeType.Element
					&& reader.Name == "MachineObjectTree"
					&& reader.NamespaceURI == XmlSerialization.PalPlusApiNamespace)
				{
					MachineObjectTree child = new MachineObjectTree();
					child.ReadXml(reader);
					children.Add(child);
				}

				if(reader.NodeType != XmlNodeType.EndElement && reader.Name != "MachineObjectTree")
					throw new XmlException("Excepted MachineObjectTree end element.");
			}

			// Consumes either the end element or the empty element, leaving the reader on the next
			// sibling as the caller expects.
			reader.Read();
		}

		/// <summary>
		/// Converts an object into its XML representation.
		/// </summary>
		/// <param name="writer">The <see cref="XmlWriter"/> stream to which the object is serialized.</param>
		public void WriteXml(XmlWriter writer)
		{
			if(writer == null)
				throw new ArgumentNullException("writer");

			// The caller has already opened the element; this writes only attributes and nested
			// children, as IXmlSerializable requires.
			writer.WriteStartAttribute("description");
			writer.WriteValue(reference.DescriptionName);
			writer.WriteEndAttribute();

			writer.WriteStartAttribute("name");
			writer.WriteValue(reference.ObjectName);
			writer.WriteEndAttribute();

			writer.WriteStartAttribute("objectId");
			writer.WriteValue(reference.ObjectId.ToString());
			writer.WriteEndAttribute();

			foreach(var child in children)
			{
				// Each child gets its own element in the API namespace, which is the element name
				// and namespace ReadXml looks for.
				writer.WriteStartElement("MachineObjectTree", XmlSerialization.PalPlusApiNamespace);
				child.WriteXml(writer);
				writer.WriteEndElement();
			}
		}

		#endregion

		#region IXmlSerializable Members

		/// <summary>
		/// This method is reserved and should not be used. When implementing the IXmlSerializable
		/// interface, you should return null from this method, and instead, if specifying a custom schema
		/// is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/> to
		/// the class.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Xml.Schema.XmlSchema"/> that describes the XML representation of the
		/// object that is produced by the <see
		/// cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/> method
		/// and consumed by the <see
		/// cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
		/// </returns>
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		#endregion

		#region Schema

		/// <summary>
		/// Generates the schema for this type.
		/// </summary>
		/// <param name="schemaSet">The schema set in which the generated schema is included.</param>
		/// <returns></returns>
		public static XmlQualifiedName GenerateSchema(System.Xml.Schema.XmlSchemaSet schemaSet)
		{
			schemaSet.Add(XmlSerialization.PalPlusApiSchema);
			if(schemaSet.Schemas(XmlSerialization.PalPlusApiBaseNamespace).Count == 0)
				schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            return new XmlQualifiedName("MachineObjectTreeType", XmlSerialization.PalPlusApiNamespace);
		}

		#endregion

        #region ITree<MachineObjectReference> Members

        public MachineObjectReference Node
	    {
	        get { return reference; }
	    }

	    public IEnumerable<ITree<MachineObjectReference>> Children
	    {
            get
            {
                // The live list is enumerated lazily, so calling AddChild or RemoveChild during
                // enumeration throws InvalidOperationException.
                foreach (var child in children)
                {
                    yield return child;
                }
            }
	    }

	    #endregion
	}
}
