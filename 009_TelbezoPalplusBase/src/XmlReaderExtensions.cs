using System;
using System.Xml;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Provides a set of .NET 4.0+ methods for working with an <see cref="XmlReader"/>
    /// </summary>
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Looks for an attribute by name.  If one is not found, an exception is thrown.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="name"></param>
        public static void MoveToRequiredAttribute(this XmlReader reader, string name)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // When the attribute is missing, the reader stays where it was before the exception is
            // thrown.
            bool found = reader.MoveToAttribute(name);

            if (!found)
            {
                throw new XmlException("Missing attribute " + name);
            }
        }

        /// <summary>
        /// Advances the reader to the specified descendant.
        /// </summary>
        /// <param name="name">Element name</param>
        /// <param name="reader"><see cref="XmlReader"/></param>
        public static void ReadToRequiredDescendant(this XmlReader reader, string name)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // When no such descendant exists, the reader ends on the end tag of the current
            // element.
            bool found = reader.ReadToDescendant(name);

            if (!found)
            {
                throw new XmlException("Missing element " + name);
            }
        }

        /// <summary>
        /// Advances the <see cref="XmlReader"/> to the next descendant element with the specified qualified name.
        /// </summary>
        /// <param name="reader"><see cref="XmlReader"/></param>
        /// <param name="name">Element name</param>
        public static void ReadToRequiredFollowing(this XmlReader reader, string name)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            bool found = reader.ReadToFollowing(name);

            if (!found)
            {
                throw new XmlException("Missing element " + name);
            }
        }

        /// <summary>
        /// Advances the <see cref="XmlReader"/> to the next sibling element with the specified local name and namespace URI.
        /// </summary>
        /// <param name="name">Element name</param>
        /// <param name="reader"><see cref="XmlReader"/></param>
        public static void ReadToRequiredNextSibling(this XmlReader reader, string name)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            bool found = reader.ReadToNextSibling(name);

            if (!found)
            {
                throw new XmlException("Missing element " + name);
            }
        }

        public static void RequireStartElement(this XmlReader reader, string localname, string ns)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // IsStartElement first moves to content, so whitespace and comments are skipped.
            if (!reader.IsStartElement(localname, ns))
            {
                throw new XmlException("Required element " + localname + " in namespace " + ns + " not found.");
            }
        }

        public static void RequireStartElement(this XmlReader reader, string localname)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            if (!reader.IsStartElement(localname))
            {
                throw new XmlException("Required element " + localname + " not found.");
            }
        }

        public static void RequireAttribute(this XmlReader reader, string name)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            bool found;

            // The reader's position is restored in both branches, so the caller can keep reading
            // from where it was.
            switch (reader.NodeType)
            {
                case XmlNodeType.Attribute:
                    var attributeName = reader.Name;
                    found = reader.MoveToAttribute(name);
                    reader.MoveToAttribute(attributeName); // move back
                    break;
                case XmlNodeType.Element:
                    found = reader.MoveToAttribute(name);
                    reader.MoveToElement(); // move back
                    break;
                default:
                    throw new XmlException("Expected the reader to be at an element or attribute node.");
            }

            if (!found)
            {
                throw new XmlException("Expected attribute " + name + " not found.");
            }
        }

		// from .NET 4.0
		public static Guid ReadContentAsGuid(this XmlReader reader)
		{
			// The Guid constructor throws FormatException on text that is not a GUID.
			return new Guid(reader.ReadContentAsString());
		}
    }
}
