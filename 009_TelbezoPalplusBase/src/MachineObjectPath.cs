/*
 * Wraps a dotted path string that the factory methods prefix with "pal.". Instances compare, hash
 * and print by that string. They serialize to XML as a single value attribute through
 * IXmlSerializable, with the schema type supplied by GenerateSchema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

#pragma warning disable 612, 618, 1591

namespace Telbezo.Palplus.Base
{
	[System.Xml.Serialization.XmlSchemaProviderAttribute("GenerateSchema")]
	[System.Xml.Serialization.XmlRootAttribute("MachineObjectPath", Namespace="http://telbezo.ch/pal3/api/v1/")]
	public sealed class MachineObjectPath : System.IComparable<MachineObjectPath>, System.IEquatable<MachineObjectPath>, System.Xml.Serialization.IXmlSerializable
	{
        /// <summary>
        /// None carries a null path, so PathElements yields nothing and both ToString and
        /// ToEscapedString return null.
        /// </summary>
        public static readonly MachineObjectPath None = new MachineObjectPath(null);

		private string path;

		private MachineObjectPath(string path)
		{
			this.path = path;
		}

		/// <summary>
		/// For the XML serializer, which fills the path through ReadXml.
		/// </summary>
		private MachineObjectPath()
		{
		}

        public static MachineObjectPath FromPath(IEnumerable<string> elements)
        {
            if (elements == null) {
				throw new ArgumentNullException("elements");
			}

            // Example: ["axis", "x"] joins to "axis.x" and becomes "pal.axis.x". An empty sequence
            // becomes "pal.", and a joined text already starting with "pal." is kept as is.
            var path = string.Join(".", elements.ToArray());
            if (!path.StartsWith("pal.")) {
                path = "pal." + path;
            }

            return new MachineObjectPath(path);
        }

		public static MachineObjectPath FromPath(string path)
		{
			if (path == null) {
				throw new ArgumentNullException("path");
			}

			// A path shorter than four characters cannot hold the "pal." prefix.
			if (path.Length < 4) {
				throw new ArgumentException("Invalid path specified.");
			}

			if (!path.StartsWith("pal.")) {
				throw new ArgumentException("Invalid path prefix.");
			}

			return new MachineObjectPath(path);
		}

		public IEnumerable<string> PathElements
		{
			get
			{
				if (path == null) {
                    return new string[0];
                }

				// Drops the four-character prefix, so "pal.axis.x" gives ["axis", "x"], while
				// "pal." alone gives one empty element.
				var locName = path.Substring(4);
                return locName.Split('.');
			}
        }

        public int CompareTo(MachineObjectPath other)
        {
            // string.Compare is culture-sensitive and sorts a null path before any text, whereas
            // Equals below compares ordinally.
            return string.Compare(path, other.path);
        }

        public bool Equals(MachineObjectPath other)
        {
            if (object.ReferenceEquals(other, null)) {
                return false;
            }

            return string.Equals(path, other.path);
        }

        public override bool Equals(object other)
        {
            return Equals(other as MachineObjectPath);
        }

        public override int GetHashCode()
        {
            if (path == null) {
                return base.GetHashCode();
            }

            return path.GetHashCode();
        }

        public string ToEscapedString()
        {
            // Only spaces are escaped.
            return path?.Replace(" ", "%20");
        }

		public override string ToString()
		{
			return path;
		}

        public XmlSchema GetSchema()
        {
            // With XmlSchemaProvider in use the schema comes from GenerateSchema, so this returns
            // null.
            return null;
        }

        public static System.Xml.XmlQualifiedName GenerateSchema(System.Xml.Schema.XmlSchemaSet schemaSet)
        {
			schemaSet.Add(XmlSerialization.PalPlusApiSchema);
			return new System.Xml.XmlQualifiedName("MachineObjectPathParameterType", "http://telbezo.ch/pal3/api/v1/");
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
			// The path is expected in the value attribute, matching what WriteXml writes.
			if (!reader.MoveToAttribute("value")) {
				throw new System.Xml.XmlException("missing attribute 'value'");
			}
			path = reader.ReadContentAsString();
			// Returning to the element and skipping it leaves the reader past this element for the
			// serializer.
			reader.MoveToElement();
			reader.Skip();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
			if (writer == null) {
				throw new ArgumentNullException("writer");
			}

			writer.WriteAttributeString("value", path);
        }
    }
}
