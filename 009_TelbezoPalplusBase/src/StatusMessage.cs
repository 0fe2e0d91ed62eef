/*
 * Holds a status message as a localization key, a fallback text, a context Guid and format
 * arguments. It serializes itself as XML attributes plus one child element per argument. WriteXml
 * and ReadXml mirror each other, and attributes that WriteXml leaves out stay at their defaults on
 * read. GetLocalizedMessage prefers the translated text and falls back to the raw message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Telbezo.Palplus.Base.ParameterFramework;

namespace Telbezo.Palplus.Base
{
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot("StatusMessage", Namespace=XmlSerialization.PalPlusApiSchemaNamespace)]
    public class StatusMessage : IXmlSerializable
    {
        private string localizationKey;
        private string message;
        private Guid context;
        private IEnumerable<object> arguments;
        
        /// <summary>
        /// Used by XML deserialization; the fields stay null or Guid.Empty until ReadXml fills
        /// them.
        /// </summary>
        internal StatusMessage()
        {
        }

        /// <summary>
        /// The context defaults to Guid.Empty, which WriteXml omits from the output.
        /// </summary>
        public StatusMessage(string localizationKey, string message, params object[] arguments)
            : this(Guid.Empty, localizationKey, message, arguments)
        {
        }

        public StatusMessage(string localizationKey, string message, IEnumerable<object> arguments)
            : this(Guid.Empty, localizationKey, message, arguments)
        {
        }

        public StatusMessage(Guid context, string localizationKey, string message, params object[] arguments)
        {
            this.localizationKey = localizationKey;
            this.message = message;
            this.context = context;
            // ToArray takes a snapshot, so later changes to the caller's collection don't affect
            // the message; a null arguments value throws ArgumentNullException.
            this.arguments = arguments.ToArray();
        }

        public StatusMessage(Guid context, string localizationKey, string message, IEnumerable<object> arguments)
        {
            this.localizationKey = localizationKey;
            this.message = message;
            this.context = context;
            this.arguments = arguments.ToArray();
        }

        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            schemaSet.Add(XmlSerialization.PalPlusApiSchema);
            // The base schema is added only when the set holds no schema for its namespace yet, so
            // repeated calls don't add it twice.
            if (schemaSet.Schemas(XmlSerialization.PalBaseSchemaNamespace).Count == 0)
            {
                schemaSet.Add(XmlSerialization.PalPlusApiBaseSchema);
            }
            return new XmlQualifiedName("StatusMessageType", XmlSerialization.PalPlusApiSchemaNamespace);
        }
        
        public string LocalizationKey
        {
            get { return localizationKey; }
        }

        public Guid Context
        {
            get { return context; }
        }
        
        public string Message
        {
            get { return message; }
        }

        public IEnumerable<object> Arguments
        {
            get { return arguments; }
        }

        /// <summary>
        /// The message in the current culture, formatted from the localization key and arguments; the plain
        /// message where the key has no text.
        /// </summary>
        public string GetLocalizedMessage()
        {
            // Falls back to message when the key is null or empty, or when FormatMessage returns
            // null.
            return (string.IsNullOrEmpty(localizationKey) ? null : ModelTranslations.FormatMessage(localizationKey, arguments)) ?? message;
        }

        #region IXmlSerializable Members
        public XmlSchema GetSchema()
        {
            // Null is the expected return here; the schema comes from GenerateSchema through
            // XmlSchemaProvider.
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            if (reader.MoveToAttribute("key"))
            {
                localizationKey = reader.ReadContentAsString();
            }

            if (reader.MoveToAttribute("message"))
            {
                message = reader.ReadContentAsString();
            }

            if (reader.MoveToAttribute("context"))
            {
                // Guid(string) throws FormatException if the attribute is not a valid GUID.
                context = new Guid(reader.ReadContentAsString());
            }

            // Returns from the attribute to the element, so IsEmptyElement reflects the element
            // itself.
            reader.MoveToElement();
            var args = new List<object>();

            if (reader.IsEmptyElement)
            {
                reader.Read();
                arguments = args.ToArray();
                return;
            }
           
            // Moves past the start tag to the first argument. Each
            // ParameterValueXmlSerializer.ReadXml call must advance the reader, or the loop never
            // ends.
            reader.Read(); // parameter
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
            {
                args.Add(ParameterValueXmlSerializer.ReadXml(reader));
            }
            // Skip consumes the closing tag, so the reader ends past this element, as it also does
            // in the empty case.
            reader.Skip();

            arguments = args.ToArray();
        } 

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // An empty key is still written, unlike message, which is written only when it is
            // non-empty.
            if (localizationKey != null)
            {
                writer.WriteStartAttribute("key");
                writer.WriteValue(LocalizationKey);
                writer.WriteEndAttribute();
            }

            if (!String.IsNullOrEmpty(message))
            {
                writer.WriteStartAttribute("message");
                writer.WriteValue(message);
                writer.WriteEndAttribute();
            }

            if (!context.Equals(Guid.Empty))
            {
                writer.WriteStartAttribute("context");
                writer.WriteValue(context.ToString());
                writer.WriteEndAttribute();
            }
            
            if (arguments != null)
            {
                foreach (var obj in arguments)
                {
                    // Null arguments are written with typeof(string), since they have no runtime
                    // type to report.
                    ParameterValueXmlSerializer.WriteXml(writer, obj != null ? obj.GetType() : typeof(string), obj);
                }
            }
        }
        #endregion
    }
}
