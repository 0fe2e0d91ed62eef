/*
 * Re-encodes an XML document while validating it against a schema set. Where validation gives a
 * node a simple datatype, its content is read as a typed CLR value (decimal, bool, double, bytes
 * and so on), so the XmlWriter receives typed data rather than text. Convert wraps the input in a
 * validating reader built from the stored settings, and ProcessDocument walks its nodes under a
 * lock on the instance. ProcessStartElement copies the attributes and may consume an element's
 * text itself, and ProcessTypedValue picks a read method by type code. TypedValueCount is reset by
 * each Convert and counts the typed reads.
 */
namespace Sysalin.Xml
{
    using System.Xml;
    using System.Xml.Schema;

    public class XmlSchemaBasedConverter
    {
        XmlSchemaSet _schemaSet;
        long _typedValueCount = 0;
        XmlReaderSettings _readerSettings;

        /// <summary>
        /// The reader validates against the given set and may also load schemas from inline
        /// definitions and schemaLocation hints. With a null handler none is attached, so a
        /// validation error throws XmlSchemaValidationException instead of being reported.
        /// </summary>
        public XmlSchemaBasedConverter(XmlSchemaSet schemaSet, ValidationEventHandler validationEventHandler) {
            _schemaSet = schemaSet;
            _readerSettings = new XmlReaderSettings();
            _readerSettings.Schemas = _schemaSet;
            if (validationEventHandler != null)
            {
                _readerSettings.ValidationEventHandler += validationEventHandler;
            }
            _readerSettings.ValidationType = ValidationType.Schema;
            _readerSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema | XmlSchemaValidationFlags.ProcessSchemaLocation;
        }
     
        public void Convert(XmlWriter writer, XmlReader input) {
            _typedValueCount = 0;
            // SchemaInfo, which every Process method relies on, is filled in by this wrapping
            // reader as it validates.
            XmlReader validatingReader = XmlReader.Create(input, _readerSettings);
            ProcessDocument(writer, validatingReader);
            writer.Flush();
        }

        void ProcessDocument(XmlWriter writer, XmlReader reader) {
            // Locks on the converter instance, so two conversions through one converter are
            // serialized while they walk nodes and update the counter.
            lock (this) {
                while (reader.Read()) {
                    switch (reader.NodeType) {
                        case XmlNodeType.Element:
                            ProcessStartElement(writer, reader);
                            break;
                        case XmlNodeType.Text:
                            ProcessValue(writer, reader);
                            break;
                        case XmlNodeType.EndElement:
                            writer.WriteEndElement();
                            break;
                        case XmlNodeType.CDATA:
                            writer.WriteCData(reader.Value);
                            break;
                        case XmlNodeType.Whitespace:
                        case XmlNodeType.SignificantWhitespace:
                            writer.WriteWhitespace(reader.Value);
                            break;
                        case XmlNodeType.ProcessingInstruction:
                            writer.WriteProcessingInstruction(reader.Name, reader.Value);
                            break;
                        case XmlNodeType.Comment:
                            writer.WriteComment(reader.Value);
                            break;
                        case XmlNodeType.DocumentType:
                            // The internal subset is always written empty, and the public and
                            // system ids come from the reader's PUBLIC and SYSTEM
                            // pseudo-attributes.
                            writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), "");
                            break;
                        // The input's declaration is dropped, so the writer's own settings decide
                        // whether one appears.
                        case XmlNodeType.XmlDeclaration:
                            break;
                        case XmlNodeType.Entity:
                        case XmlNodeType.Document:
                        case XmlNodeType.DocumentFragment:
                        case XmlNodeType.Notation:
                        case XmlNodeType.EntityReference:
                        case XmlNodeType.EndEntity:
                            // These node kinds end the conversion with NotSupportedException;
                            // kinds not listed are skipped silently.
                            throw new System.NotSupportedException();
                    }
                }
            }
        }

        void ProcessStartElement(XmlWriter writer, XmlReader reader) {
            writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
            if (reader.HasAttributes) {
                while (reader.MoveToNextAttribute()) {
                    // Attributes that the schema filled in from defaults are skipped, so the
                    // output keeps only the attributes present in the input.
                    if (!reader.SchemaInfo.IsDefault) {
                        writer.WriteStartAttribute(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                        ProcessAttributeValue(writer, reader);
                        writer.WriteEndAttribute();
                    }
                }
                // Moves back to the element so that IsEmptyElement and SchemaInfo below describe
                // it and not the last attribute.
                reader.MoveToElement();
            }
            if (reader.IsEmptyElement) {
                writer.WriteEndElement();
            }
            else if (reader.SchemaInfo.SchemaType != null &&
                reader.SchemaInfo.SchemaType.Datatype != null) {
                // For an element with a simple type, its text is consumed here so it can be
                // written as a typed value; an xs:int element containing 42 reaches WriteValue as
                // the int 42.
                XmlSchemaDatatype dataType = reader.SchemaInfo.SchemaType.Datatype;
                // After a typed read the reader sits on the node that follows the text, usually
                // the end tag, which is closed here. For CDATA or empty content (<a></a>) the
                // loop's next Read reaches the end tag instead, or it was already closed here.
                if (reader.Read()) {
                    switch (reader.MoveToContent()) {
                        case XmlNodeType.Text:
                            ProcessTypedValue(writer, reader, dataType);
                            break;
                        case XmlNodeType.CDATA:
                            writer.WriteCData(reader.Value);
                            break;
                    }
                    if (reader.NodeType == XmlNodeType.EndElement)
                        writer.WriteEndElement();
                }
            }
        }

        void ProcessTypedValue(XmlWriter writer, XmlReader reader, XmlSchemaDatatype dataType) {
            // Counts every call, including list, union and plain-string fallbacks.
            _typedValueCount++;
            switch (dataType.Variety) {
                case XmlSchemaDatatypeVariety.Atomic:
                    XmlTypeCode typeCode = dataType.TypeCode;
                    switch (dataType.TypeCode) {
                        case XmlTypeCode.UnsignedLong:
                        case XmlTypeCode.Decimal:
                        case XmlTypeCode.Integer:
                            // Decimal is used for unsigned long and unbounded integers, whose
                            // values can exceed the range of long.
                            writer.WriteValue(reader.ReadContentAsDecimal());
                            break;
                        case XmlTypeCode.Boolean:
                            writer.WriteValue(reader.ReadContentAsBoolean());
                            break;
                        case XmlTypeCode.Base64Binary:
                            {
                                // Binary content is decoded and re-encoded in chunks rather than
                                // read as one string.
                                BinaryContentWriterDelegate writerDelegate = new BinaryContentWriterDelegate(writer.WriteBase64);
                                BinaryContentReaderDelegate readerDelegate = new BinaryContentReaderDelegate(reader.ReadContentAsBase64);
                                ProcessBinaryContent(writerDelegate, readerDelegate);
                            }
                            break;
                        case XmlTypeCode.Double:
                            writer.WriteValue(reader.ReadContentAsDouble());
                            break;
                        case XmlTypeCode.Float:
                            writer.WriteValue(reader.ReadContentAsFloat());
                            break;
                        case XmlTypeCode.HexBinary:
                            {
                                BinaryContentWriterDelegate writerDelegate = new BinaryContentWriterDelegate(writer.WriteBinHex);
                                BinaryContentReaderDelegate readerDelegate = new BinaryContentReaderDelegate(reader.ReadContentAsBinHex);
                                ProcessBinaryContent(writerDelegate, readerDelegate);
                            }
                            break;
                        // Unsigned short and short fit in int; unsigned int and the signed integer
                        // subtypes are read as long.
                        case XmlTypeCode.UnsignedShort:
                        case XmlTypeCode.Short:
                        case XmlTypeCode.Int:
                            writer.WriteValue(reader.ReadContentAsInt());
                            break;
                        case XmlTypeCode.UnsignedInt:
                        case XmlTypeCode.PositiveInteger:
                        case XmlTypeCode.NonPositiveInteger:
                        case XmlTypeCode.NegativeInteger:
                        case XmlTypeCode.Long:
                            writer.WriteValue(reader.ReadContentAsLong());
                            break;
                        case XmlTypeCode.DateTime:
                            writer.WriteValue(reader.ReadContentAsDateTime());
                            break;
                        // Any other atomic type, such as string, date or QName, passes through as
                        // text.
                        default:
                            string str = reader.ReadContentAsString();
                            writer.WriteString(str);
                            break;
                    }
                    break;
                case XmlSchemaDatatypeVariety.List:
                    // ReadContentAs converts the whole list to the datatype's CLR value type, and
                    // WriteValue then serializes it.
                    writer.WriteValue(reader.ReadContentAs(dataType.ValueType, null));
                    break;
                case XmlSchemaDatatypeVariety.Union:
                    writer.WriteString(reader.ReadContentAsString());
                    break;
            }
        }

        void ProcessAttributeValue(XmlWriter writer, XmlReader reader) {
            // An attribute without a schema type keeps its text unchanged; a typed attribute is
            // read and written like typed element content.
            if (reader.SchemaInfo.SchemaType == null)
            {
                writer.WriteString(reader.ReadContentAsString());
            }
            else
                ProcessTypedValue(writer, reader, reader.SchemaInfo.SchemaType.Datatype);
        }

        void ProcessValue(XmlWriter writer, XmlReader reader) {
            // Reached for text that ProcessStartElement did not consume, such as text in mixed
            // content or text under an element with no simple datatype.
            if (reader.SchemaInfo.SchemaType == null) {
                writer.WriteString(reader.Value);
                if(reader.NodeType== XmlNodeType.EndElement)
                    writer.WriteEndElement();
            }
            else {
                ProcessTypedValue(writer, reader, reader.SchemaInfo.SchemaType.Datatype);
                // ReadContentAs moves past the text, so the node it stops on is handled here: an
                // end tag is closed and a new start tag is opened, since the loop's next Read
                // would otherwise step over it.
                if (reader.NodeType == XmlNodeType.EndElement)
                    writer.WriteEndElement();
                else if (reader.NodeType == XmlNodeType.Element)
                    ProcessStartElement(writer, reader);
            }
        }

        void ProcessBinaryContent(BinaryContentWriterDelegate writer, BinaryContentReaderDelegate reader) {
            // One fixed 32 KB buffer is reused until the reader returns 0, so content of any
            // length fits; 70000 decoded bytes could arrive as 32768, 32768 and 4464.
            byte[] buffer = new byte[32768];
            int count;
            do {
                count = reader(buffer, 0, buffer.Length);
                if (count > 0) {
                    writer(buffer, 0, count);
                }
            }
            while (count > 0);
        }

        /// <summary>
        /// These signatures match XmlWriter.WriteBase64 and WriteBinHex, and
        /// XmlReader.ReadContentAsBase64 and ReadContentAsBinHex, so either pair can be bound.
        /// </summary>
        internal delegate void BinaryContentWriterDelegate(byte[] buffer, int index, int count);
        internal delegate int BinaryContentReaderDelegate(byte[] buffer, int index, int count);

        /// <summary>
        /// Number of typed reads in the most recent Convert, attributes included.
        /// </summary>
        public long TypedValueCount {
            get { return _typedValueCount; }
        }

        /// <summary>
        /// Replacing the settings changes the reader that the next Convert builds; the
        /// constructor's schema set and handler are not applied to the new object.
        /// </summary>
        public XmlReaderSettings ReaderSettings {
            get { return _readerSettings; }
            set { _readerSettings = value; }
        }
    }
}
