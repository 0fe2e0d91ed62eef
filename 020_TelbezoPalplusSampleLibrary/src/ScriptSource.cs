using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Telbezo.Palplus.SampleLibrary
{
    /// <summary>
    /// Represents a base class for a ScriptSource.
    /// </summary>
    public abstract class ScriptSource : IScriptSource
    {
        #region Overrides of Object
        /// <summary>
        /// To implement this Method a role definition for CheckSum calculation must exist.
        /// </summary>
        /// <returns>The data used for the checksum calculation.</returns>
        public abstract Byte[] GetHashableData();
        #endregion
        #region IXmlSerializable implementation
        /// <summary>
        /// This method is reserved and should not be used. When implementing the 
        /// IXmlSerializable interface, you should return null (Nothing in Visual Basic) 
        /// from this method, and instead, if specifying a custom schema is required, 
        /// apply the System.Xml.Serialization.XmlSchemaProviderAttribute to the class.
        /// </summary>
        /// <returns></returns>
        public XmlSchema GetSchema()
        {
            // Returning null is what IXmlSerializable expects; the schema for derived types comes
            // from their XmlSchemaProvider GenerateSchema methods.
            return null;
        }

        //virtual methods to be overridden by derived types
        /// <summary>
        /// Generates a script source object from its XML representation contained in a XML reader.
        /// </summary>
        /// <param name="reader"></param>
        public abstract void ReadXml(XmlReader reader);

        /// <summary>
        /// Converts a script source object into its XML representation and stores it within a XML writer.
        /// </summary>
        /// <param name="writer"></param>
        public abstract void WriteXml(XmlWriter writer);
        #endregion
        #region IDisposable implementation
        /// <summary>
        /// IDisposable.Dispose() implementation.
        /// <para>Note: We leave this public and virtual to guarantee that user's can override ONLY IDispose.Dispose(bool disposing)</para>
        /// </summary>
        public abstract void Dispose();
        #endregion
        /// <summary>
        /// The entry point is set here but may be overwritten by ReadXml on derived types, so
        /// EntryPoint has a protected setter.
        /// </summary>
        protected ScriptSource(string entryPoint)
        {
            EntryPoint = entryPoint;
        }

        ///<summary>
        /// Method name of the program to execute.
        /// </summary>
        // ReSharper disable MemberCanBeProtected.Global
        public string EntryPoint { get; protected set; }

        /// <summary>
        /// Creates an instance of a ScriptSource instance of the correct type by examining the xsi:type attribute in the XmlReader.
        /// If no valid type is found it returns null.
        /// </summary>
        /// <param name="reader">The XmlReader. If it points to a valid ScriptSource element without children the XmlReader will move to the next node, else not.</param>
        /// <returns></returns>
        public static IScriptSource FromXml(XmlReader reader)
        {
            // Stays null for empty elements, non-ScriptSource nodes and unknown xsi:type names, so
            // callers must handle a null result.
            IScriptSource source = null;

            // An empty ScriptSource element is rejected here before the type check, so it returns
            // null without reading or advancing the reader.
            if (!reader.IsEmptyElement && reader.NodeType == XmlNodeType.Element && reader.LocalName == "ScriptSource")
            {
                // need to figure out what derived class to instanciate
                if (!reader.MoveToAttribute("xsi:type"))
                {
                    throw new XmlException("Missing xsi:type attribute");
                }
                // The namespace manager is built fresh from the name table, so only type.Name is
                // compared below and any prefix in the xsi:type value is ignored.
                XmlQualifiedName type = (XmlQualifiedName)reader.ReadContentAs(typeof(XmlQualifiedName), new XmlNamespaceManager(reader.NameTable));
                // Moves back to the element so the derived ReadXml starts at the element node and
                // can find its own attributes.
                reader.MoveToElement();
                // These names are what WriteXml puts into xsi:type; they differ from the type
                // names returned by GenerateSchema, so renaming one side breaks reading back.
                switch (type.Name)
                {
                    case "PlainTextSourceCodeType":
                        source = new PlainTextScriptSource();
                        break;
                    case "EncryptedSourceCodeType":
                        source = new EncryptedScriptSource();
                        break;
                }
            }

            if (source != null)
            {
                // ReadXml of the chosen type consumes the element, leaving the reader on the node
                // after it.
                source.ReadXml(reader);
            }

            return source;
        }
    }

    /// <summary>
    /// A container of an unencrypted script
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "ScriptSource", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class PlainTextScriptSource : ScriptSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptSource"/> class.
        /// </summary>
        /// <param name="sourceCode">The source code.</param>
        /// <param name="entryPoint">The entry point.</param>
        /// <exception cref="System.ArgumentNullException">
        /// 'sourceCode' may not be null;sourceCode
        /// </exception>
        public PlainTextScriptSource(String sourceCode, string entryPoint)
            :
                base(entryPoint)
        {
            // Null is rejected because GetHashableData encodes Data as UTF-8 and would fail on
            // null.
            if (sourceCode == null)
            {
                throw new ArgumentNullException("sourceCode");
            }

            // The parameterless constructor passes string.Empty here, so a freshly created
            // instance has empty, not null, Data until ReadXml fills it.
            Data = sourceCode;
        }

        /// <summary>
        /// Used internally for deserialization
        /// </summary>
        internal PlainTextScriptSource()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Returns the source code
        /// </summary>
        public string Data { get; private set; }

        #region Overrides of Object
        /// <summary>
        /// Gets the locally stored data that can be used for hashing.
        /// </summary>
        /// <returns>The UTF-8 bytes of the source code.</returns>
        public override byte[] GetHashableData()
        {
            // The hash covers only the source text; EntryPoint is not part of it, so two sources
            // differing only in entry point hash the same.
            return System.Text.Encoding.UTF8.GetBytes(Data);
        }
        #endregion
        #region schema generation
        /// <summary>
        /// Generates the XSD schema definition for the ScriptSource class
        /// </summary>
        /// <param name="schemaSet"></param>
        /// <returns></returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // Add own schema and return the qualified name for the type        
            schemaSet.Add(Base.XmlSerialization.PalPlusApiSchema);
            // The schema type name differs from the "PlainTextSourceCodeType" written into
            // xsi:type by WriteXml.
            return new XmlQualifiedName("PlainTextScriptSourceType", "http://telbezo.ch/pal3/api/v1/");
        }
        #endregion

        /// <summary>
        /// Reads the data from the specified string representation into this object.
        /// </summary>
        /// <param name="reader">String representation of the object.</param>
        public override void ReadXml(XmlReader reader)
        {
            // entryPoint is required; reading fails with an XmlException before any content is
            // touched.
            if (!reader.MoveToAttribute("entryPoint"))
            {
                throw new XmlException("Missing xsi:entryPoint attribute");
            }
            // EntryPoint is replaced with the attribute value even if the constructor set it.
            EntryPoint = reader.ReadContentAsString();
            // Returns to the element node so the element checks below see the ScriptSource
            // element, not the attribute.
            reader.MoveToElement();

            // For an empty element Data keeps its current value, which is empty for an instance
            // created by FromXml.
            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "ScriptSource" && !reader.IsEmptyElement)
            {
                // Only the first Data descendant in the API namespace is read; other children are
                // skipped over by ReadToDescendant.
                if (!reader.ReadToDescendant("Data", "http://telbezo.ch/pal3/api/v1/"))
                {
                    throw new XmlException("Missing Data element.");
                }
                // Reading the element content moves the reader past the Data end tag.
                Data = reader.ReadElementContentAsString();
            }
            // Advances past the current node so the caller continues after this script source.
            reader.Read();
        }

        /// <summary>
        /// Writes data to the specified string representation.
        /// </summary>
        /// <param name="writer">String representation of the object.</param>
        public override void WriteXml(XmlWriter writer)
        {
            // Child and attribute layout here must match ReadXml and the xsi:type switch in
            // ScriptSource.FromXml.
            writer.WriteStartElement("ScriptSource", "http://telbezo.ch/pal3/api/v1/");
            // Declaring the xsi prefix explicitly lets the following xsi:type attribute use that
            // prefix.
            writer.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", @"http://www.w3.org/2001/XMLSchema-instance");
            // The value "PlainTextSourceCodeType" is the key ScriptSource.FromXml switches on.
            writer.WriteAttributeString("xsi", "type", @"http://www.w3.org/2001/XMLSchema-instance", "PlainTextSourceCodeType");

            // entryPoint is written without a namespace, matching the plain attribute name ReadXml
            // looks up.
            writer.WriteAttributeString("entryPoint", EntryPoint);
            // Data is written without a namespace argument, so it takes the default namespace in
            // scope from the enclosing element.
            writer.WriteStartElement("Data");
            writer.WriteString(Data);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #region IDisposable implementation
        /// <summary>
        /// IDisposable.Dispose() implementation.
        /// <para>Note: We leave this public and virtual to guarantee that user's can override ONLY IDispose.Dispose(bool disposing)</para>
        /// </summary>
        public override void Dispose()
        {
            // Dispose is idempotent through the isDisposed flag; a second call does nothing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;

        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                // Clears the source text; GetHashableData called after disposal would then throw
                // on the null string.
                Data = null;
            }
            isDisposed = true;
        }
        #endregion
    }

    /// <summary>
    /// A container for an Encrypted source code with the added EntryPoint field.
    /// </summary>
    [XmlSchemaProvider("GenerateSchema")]
    [XmlRoot(ElementName = "ScriptSource", Namespace = "http://telbezo.ch/pal3/api/v1/")]
    public class EncryptedScriptSource : ScriptSource
    {
        public EncryptedScriptSource(uint keyId, int encryptionKeyType, uint encryptionKeyVersion, uint signatureKeyVersion, byte[] encryptedData, byte[] dataSignature, byte[] encryptedHash, byte[] encryptedHashSignature, byte[] encryptedSessionKey, byte[] sessionKeySignature, string entryPoint)
            : base(entryPoint)
        {
            // Every byte array is stored as passed; WriteXml later reads Length on each, so none
            // of them may be null when the object is written.
            Data = new Palplus.PalPlusApi.EncryptedData
            {
                EncryptionInfo = new Palplus.PalPlusApi.EncryptionInfo()
                {
                    KeyId = keyId,
                    EncryptionKeyType = encryptionKeyType,
                    EncryptionKeyVersion = encryptionKeyVersion,
                    SignatureKeyVersion = signatureKeyVersion
                },
                Data = encryptedData,
                EncryptedHash = encryptedHash,
                EncryptedHashSignature = encryptedHashSignature,
                EncryptedSessionKey = encryptedSessionKey,
                SessionKeySignature = sessionKeySignature,
                DataSignature = dataSignature
            };
        }

        /// <summary>
        /// Used internally for deserialization
        /// </summary>
        public EncryptedScriptSource()
            : base(String.Empty)
        {
        }

        /// <summary>
        /// Used internally for deserialization
        /// </summary>
        public Palplus.PalPlusApi.EncryptedData Data
        {
            // Stays null for an instance made by the parameterless constructor until ReadXml runs,
            // so GetHashableData and WriteXml would throw before then.
            get;
            private set;
        }

        /// <summary>
        /// Used internally for deserialization
        /// </summary>
        public string DecryptedData { get; set; }

        #region Overrides of Object
        /// <summary>
        /// Gets the locally stored data that can be used for hashing.
        /// </summary>
        /// <returns>The encrypted data.</returns>
        public override byte[] GetHashableData()
        {
            // The hash is taken over the encrypted bytes, not over DecryptedData.
            return Data.Data;
        }
        #endregion
        #region schema generation
        /// <summary>
        /// Generates the XSD schema definition for the ScriptSource class
        /// </summary>
        /// <param name="schemaSet"></param>
        /// <returns></returns>
        public static XmlQualifiedName GenerateSchema(XmlSchemaSet schemaSet)
        {
            // Add own schema and return the qualified name for the type        
            schemaSet.Add(Base.XmlSerialization.PalPlusApiSchema);
            // The schema type name differs from the "EncryptedSourceCodeType" written into
            // xsi:type by WriteXml.
            return new XmlQualifiedName("EncryptedScriptSourceType", "http://telbezo.ch/pal3/api/v1/");
        }
        #endregion
        /// <summary>
        /// Reads the data from the specified string representation into this object.
        /// </summary>
        /// <param name="reader">String representation of the object.</param>
        public override void ReadXml(XmlReader reader)
        {
            if (!reader.MoveToAttribute("entryPoint"))
            {
                throw new XmlException("Missing xsi:entryPoint attribute");
            }
            // entryPoint is read as an attribute, matching the attribute WriteXml writes.
            EntryPoint = reader.ReadContentAsString();
            reader.MoveToElement();

            // Any existing Data, including one set by the full constructor, is replaced by a new
            // instance before the attributes are read.
            Data = new Palplus.PalPlusApi.EncryptedData();

            Data.EncryptionInfo = new Palplus.PalPlusApi.EncryptionInfo();

            // The four key attributes are all required; a missing one stops reading with an
            // XmlException and leaves Data partly filled.
            if (!reader.MoveToAttribute("keyId"))
            {
                throw new XmlException("missing keyId attribute");
            }
            // The value is read as a signed int and cast, so values above Int32.MaxValue cannot be
            // read even though the property is uint.
            Data.EncryptionInfo.KeyId = (UInt32)reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("encryptionKeyType"))
            {
                throw new XmlException("missing encryptionKeyType attribute");
            }
            Data.EncryptionInfo.EncryptionKeyType = reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("encryptionKeyVersion"))
            {
                throw new XmlException("missing encryptionKeyVersion attribute");
            }
            // Read as int and cast to uint; a negative value in the file becomes a large unsigned
            // version number.
            Data.EncryptionInfo.EncryptionKeyVersion = (uint)reader.ReadContentAsInt();

            if (!reader.MoveToAttribute("signatureKeyVersion"))
            {
                throw new XmlException("missing signatureKeyVersion attribute");
            }
            Data.EncryptionInfo.SignatureKeyVersion = (uint)reader.ReadContentAsInt();

            // Returns to the element so IsEmptyElement below refers to the ScriptSource element,
            // not the last attribute.
            reader.MoveToElement();

            // For an empty element all six byte arrays stay null.
            if (!reader.IsEmptyElement)
            {

                // ReadToDescendant leaves the reader on the Data start tag, which is what
                // ReadBinaryData expects.
                if (!reader.ReadToDescendant("Data", "http://telbezo.ch/pal3/api/v1/"))
                {
                    throw new XmlException("Missing Data element.");
                }
                // The six children are read strictly in this order; each call consumes one element
                // and leaves the reader on the next one, matching the order WriteXml writes them.
                Data.Data = ReadBinaryData(reader, "Data");
                Data.DataSignature = ReadBinaryData(reader, "DataSignature");
                Data.EncryptedHash = ReadBinaryData(reader, "Hash");
                Data.EncryptedHashSignature = ReadBinaryData(reader, "HashSignature");
                Data.EncryptedSessionKey = ReadBinaryData(reader, "SessionKey");
                Data.SessionKeySignature = ReadBinaryData(reader, "SessionKeySignature");
            }
            // Advances past the current node so the caller continues after this script source.
            reader.Read();
        }

        /// <summary>
        /// Writes data to the specified string representation.
        /// </summary>
        /// <param name="writer">String representation of the object.</param>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("ScriptSource", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteAttributeString("xmlns", "xsi", "http://www.w3.org/2000/xmlns/", @"http://www.w3.org/2001/XMLSchema-instance");
            // Written with the xsi prefix and namespace; FromXml switches on "EncryptedSourceCodeType".
            writer.WriteAttributeString("xsi", "type", @"http://www.w3.org/2001/XMLSchema-instance", @"EncryptedSourceCodeType");
            // The key attributes are written without a namespace, matching the plain names ReadXml
            // looks up.
            writer.WriteStartAttribute("keyId");
            writer.WriteValue(Data.EncryptionInfo.KeyId);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("encryptionKeyType");
            writer.WriteValue(Data.EncryptionInfo.EncryptionKeyType);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("encryptionKeyVersion");
            writer.WriteValue(Data.EncryptionInfo.EncryptionKeyVersion);
            writer.WriteEndAttribute();
            writer.WriteStartAttribute("signatureKeyVersion");
            writer.WriteValue(Data.EncryptionInfo.SignatureKeyVersion);
            writer.WriteEndAttribute();
            writer.WriteAttributeString("entryPoint", EntryPoint);

            writer.WriteStartElement("Data", "http://telbezo.ch/pal3/api/v1/");
            // Each array's Length is read directly, so every one of the six arrays must be
            // non-null at this point.
            writer.WriteBase64(Data.Data, 0, Data.Data.Length);
            writer.WriteEndElement();
            writer.WriteStartElement("DataSignature", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteBase64(Data.DataSignature, 0, Data.DataSignature.Length);
            writer.WriteEndElement();
            writer.WriteStartElement("Hash", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteBase64(Data.EncryptedHash, 0, Data.EncryptedHash.Length);
            writer.WriteEndElement();
            writer.WriteStartElement("HashSignature", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteBase64(Data.EncryptedHashSignature, 0, Data.EncryptedHashSignature.Length);
            writer.WriteEndElement();
            writer.WriteStartElement("SessionKey", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteBase64(Data.EncryptedSessionKey, 0, Data.EncryptedSessionKey.Length);
            writer.WriteEndElement();
            writer.WriteStartElement("SessionKeySignature", "http://telbezo.ch/pal3/api/v1/");
            writer.WriteBase64(Data.SessionKeySignature, 0, Data.SessionKeySignature.Length);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns null, without consuming anything, when the reader is not on an element with the
        /// expected name; an empty element throws instead.
        /// </summary>
        private static byte[] ReadBinaryData(XmlReader reader, string elementName)
        {
            if (reader.IsEmptyElement)
            {
                throw new XmlException(string.Format("missing {0} element.", elementName));
            }
            byte[] data = null;
            // Compares the qualified Name, so an element carrying a namespace prefix would not
            // match and would leave the array null.
            if (reader.NodeType == XmlNodeType.Element && reader.Name == elementName)
            {
                // Consumes the element and leaves the reader on the following node, ready for the
                // next ReadBinaryData call.
                string dataStr = reader.ReadElementContentAsString();
                // Malformed base64 throws a FormatException from Convert.FromBase64String.
                data = Convert.FromBase64String(dataStr);
            }
            return data;
        }

        #region IDisposable implementation
        /// <summary>
        /// IDisposable.Dispose() implementation.
        /// <para>Note: We leave this public and virtual to guarantee that user's can override ONLY IDispose.Dispose(bool disposing)</para>
        /// </summary>
        public override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;

        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing)
            {
                if (Data != null)
                {
                    // Only the payload is cleared; signatures, hash and session key remain on
                    // Data.
                    Data.Data = null;
                }
            }
            isDisposed = true;
        }
        #endregion
    }
}
