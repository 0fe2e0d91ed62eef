/*
 * Converts object graphs to and from a tagged XML format. Each value becomes an element whose name
 * gives its kind (Null, Quantity, List, Dictionary, Contract, Enum, Date, a TypeCode name, and so
 * on), optionally with a Type attribute and a key attribute naming its slot in the parent
 * collection. WriteObject opens a header root element and hands the value to WriteXmlObject, which
 * picks the element kind by testing the runtime type in a fixed order and recurses into lists,
 * dictionaries and data-contract members. ReadObject checks the same header, and ReadXmlObject
 * dispatches on the element name to rebuild the value, resolving type names through TypeHelper.
 * Reading and writing must go through the Begin and End pairs so the header element is consumed or
 * written. GZip helpers prefix the payload with its byte length.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using NLog;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using System.Text;
using System.IO.Compression;
using Telbezo.Palplus.Base.Units;

namespace Telbezo.Palplus.PalPlusApi.Serialization
{
    /// <summary>
    /// Serializes objects to and from a typed XML format
    /// </summary>
    public class PalPlusDataContractSerializer
    {
        /// <summary>
        /// Passed to Activator.CreateInstance so that contract types with non-public parameterless
        /// constructors can be instantiated too.
        /// </summary>
        const BindingFlags bindings = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Element and attribute names of the format; writer and reader compare these exact
        /// strings, so renaming one makes previously written documents unreadable.
        /// </summary>
        private const string TYPE = "Type";
        private const string UNIT = "Unit";
        private const string NULL = "Null";
        private const string QUANTITY = "Quantity";
        private const string ACTIVITY = "Activity";
        private const string DICTIONARY = "Dictionary";
        private const string DATACONTRACT = "Contract";
        private const string LIST = "List";
        private const string PARAMETER = "Parameter";
        private const string MACHINEDATA = "MData";
        private const string MACHINEREFERENCE = "MReference";
        private const string IXMLSERIALIZABLE = "IXmlObject";
        private const string XMLSERIALIZER = "XmlObject";
        private const string XDOCUMENT = "XDocument";
        private const string URI = "Uri";
        private const string ENUM = "Enum";
        private const string BYTEARRAY = "ByteArray";
        private const string GUID = "Guid";
        private const string DATETIME = "Date";
        /// <summary>
        /// Used by both the Date writer and the Date reader; ParseExact needs the text to match it
        /// exactly, including the literal T and Z and the trailing offset.
        /// </summary>
        private const string DATETIMEPattern = "yyyy-MM-dd'T'HH:mm:ss.fffffff'Z'zzz";

        static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.PalPlusApi.Serialization.PalPlusDataContractSerializer");

        /// <summary>
        /// An empty prefix-to-namespace mapping handed to XmlSerializer.Serialize so it does not
        /// add its default schema namespace declarations; filled once in the static constructor.
        /// </summary>
        internal static readonly XmlSerializerNamespaces NS = new XmlSerializerNamespaces();
        static readonly string NAMESPACE = "http://telbezo.ch/pal3/datacontract/v1/";
        static PalPlusDataContractSerializer()
        {
            NS.Add("", "");
        }

        public PalPlusDataContractSerializer()
            : this(null)
        {

        }

        /// <summary>
        /// Root element name written and expected; the constructor replaces it only for a non-empty
        /// argument, so null or "" keep this default.
        /// </summary>
        readonly string Header = "PalPlusDataContractSerializer";

        public PalPlusDataContractSerializer(string headerName)
        {
            if (!String.IsNullOrEmpty(headerName))
            {
                this.Header = headerName;
            }
        }

        #region ReadMethods

        public object Deserialize(Stream aStream)
        {
            return ReadObject(aStream);
        }

        /// <summary>
        /// Begin positions the reader inside the header, ReadXmlObject reads exactly one value, and
        /// End then requires the header's end tag, so a document holding more than one top-level
        /// value fails on close.
        /// </summary>
        public object ReadObject(Stream aStream)
        {
            XmlReader reader = null;

            try
            {
                reader = BeginReadXmlDocument(aStream, Header);

                return this.ReadXmlObject(reader);
            }
            finally
            {
                EndReadXmlDocument(reader);
            }
        }

        /// <summary>
        /// Throws InvalidCastException when the stored value is not a T; a Null element yields
        /// null, which cannot be unboxed to a non-nullable value type.
        /// </summary>
        public T ReadObject<T>(Stream aStream)
        {
            return (T)this.ReadObject(aStream);
        }

        /// <summary>
        /// Ignoring whitespace matters because the writer indents its output and the read loops
        /// compare NodeType directly against Element and EndElement; after the name check, Read
        /// steps inside the header onto the first value element.
        /// </summary>
        internal XmlReader BeginReadXmlDocument(Stream xmlStream, string headerElemenetName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.IgnoreWhitespace = true;

            XmlReader reader = XmlReader.Create(xmlStream, settings);
            reader.MoveToContent();
            if (reader.Name != headerElemenetName)
            {
                throw new XmlException("Invalid headerElemenetName");
            }
            reader.Read();
            return reader;
        }

        /// <summary>
        /// ReadEndElement throws XmlException if the reader is not on the header's end tag; the
        /// reader is closed either way.
        /// </summary>
        internal void EndReadXmlDocument(XmlReader reader)
        {
            try
            {
                reader.ReadEndElement();
            }
            finally
            {
                reader.Close();
            }
        }

        #region WriteXmlElements

        /// <summary>
        /// Reads one value starting at the current element and returns it. Most cases leave the
        /// reader past the element; the text-based cases (Date, Uri, ByteArray, Guid, Enum) stop on
        /// the element's end tag, which the list and dictionary loops then consume.
        /// </summary>
        public object ReadXmlObject(XmlReader reader)
        {

            String typeAttribute = reader.GetAttribute(TYPE);
            String typeElement = reader.Name;

            Type result = null;
            Type[] typeArgs = null;
            if (!String.IsNullOrEmpty(typeAttribute))
            {
                // The Type attribute may list several comma-separated names, one per generic
                // argument, e.g. "System.String,System.Int32" gives two entries for a
                // Dictionary<string,int>; an empty part leaves a null slot.
                String[] args = SplitTypeArguments(typeAttribute);
                typeArgs = new Type[args.Length];
                for (int i = 0; i < args.Length; i++)
                {
                    var argument = args[i];
                    if (!string.IsNullOrEmpty(argument))
                        typeArgs[i] = TypeHelper.GetType(args[i]);
                }

                // The first resolved type; null when TypeHelper cannot find it, which the
                // Contract, XmlObject and IXmlObject cases reject with an XmlException.
                result = typeArgs[0];
            }
            switch (typeElement)
            {
                case NULL:
                    {
                        // The writer emits Null as an empty element, so a single Read moves past
                        // it.
                        reader.Read();
                        return null;
                    }
                case DATACONTRACT:
                    {
                        if (result == null)
                        {
                            throw new XmlException("Cannot find Type " + typeAttribute);
                        }
                        // Members are read like dictionary entries, but with the element name
                        // Contract and the key attribute "Member", and are then assigned to the
                        // new instance through the reflector.
                        object obj = CreateDataContractObject(result);
                        var member = new Dictionary<string, object>();
                        ReadXmlDictionary(reader, member, DATACONTRACT, "Member");
                        PalPlusDataContractReflector.SetDataMemberValues(member, obj);
                        return obj;
                    }
                case DICTIONARY:
                    // With a Type attribute, Dictionary<K,V> is built from the resolved arguments;
                    // MakeGenericType throws if there are not exactly two or one is unresolved.
                    // Without the attribute, entries go into a Dictionary<string, object>.
                    if (typeArgs != null)
                    {
                        Type gtDict = typeof(Dictionary<,>);
                        Type g = gtDict.MakeGenericType(typeArgs);
                        IDictionary instance = (IDictionary)CreateDataContractObject(g);
                        ReadXmlDictionary(reader, instance, null, null);
                        return instance;
                    }
                    else
                    {
                        IDictionary instance = new Dictionary<string, object>();
                        ReadXmlDictionary(reader, instance, null, null);
                        return instance;
                    }

                case LIST:
                    {
                        // One resolved argument gives List<T>; arrays are written with their
                        // element type as the Type attribute, so they come back as List<T>. With
                        // no attribute an ArrayList is used.
                        if (typeArgs != null)
                        {
                            Type gtList = typeof(List<>);
                            Type g = gtList.MakeGenericType(typeArgs);
                            IList instance = (IList)CreateDataContractObject(g);
                            this.ReadXmlList(reader, instance, null);
                            return instance;
                        }
                        else
                        {
                            var instance = new ArrayList();
                            this.ReadXmlList(reader, instance, null);
                            return instance;
                        }
                    }

                case PARAMETER:
                    {
                        // Steps inside the Parameter wrapper so that
                        // ParameterDescriptionXmlSerializer starts on the child content written by
                        // its WriteXml.
                        reader.Read();
                        return ParameterDescriptionXmlSerializer.ReadXml(reader);
                    }
                case MACHINEDATA:
                    {
                        // The reader is still on the MData element, so the object's ReadXml is
                        // handed the whole element, wrapper included.
                        var data = new MachineObjectData();
                        ((IXmlSerializable)data).ReadXml(reader);
                        return data;
                    }
                case ACTIVITY:
                    {
                        var data = new ActivityData();
                        ((IXmlSerializable)data).ReadXml(reader);
                        return data;
                    }
                case MACHINEREFERENCE:
                    {
                        return MachineObjectReference.FromXml(reader);
                    }
                case QUANTITY:
                    {
                        // The Unit attribute must be read before ReadString, which moves off the
                        // start tag. The text is parsed with the invariant culture to match the
                        // writer, e.g. <Quantity Unit="mm">12.5</Quantity> gives Quantity(12.5,
                        // "mm"); Read then steps past the end tag.
                        reader.MoveToContent();
                        var unitSymbol = reader.GetAttribute(UNIT);
                        var valueText = reader.ReadString();
                        var quantityValue = Convert.ToDouble(valueText, System.Globalization.CultureInfo.InvariantCulture);
                        reader.Read();
                        return new Quantity(quantityValue, unitSymbol);

                    }
                case XMLSERIALIZER:
                    {
                        if (result == null)
                        {
                            throw new XmlException("Cannot find Type " + typeAttribute);
                        }
                        // Steps inside the XmlObject wrapper so XmlSerializer starts on the
                        // value's own root element; the wrapper's end tag remains for the caller's
                        // loop.
                        reader.Read();
                        return this.ReadXmlObjectUsingXmlSerializer(reader, result);
                    }
                case IXMLSERIALIZABLE:
                    {
                        // A missing attribute gets its own message, separate from an attribute
                        // naming an unresolvable type.
                        if (typeAttribute == null)
                        {
                            throw new XmlException("Value Type Attribute missing");
                        }
                        if (result == null)
                        {
                            throw new XmlException("Cannot find Type " + typeAttribute);
                        }
                        var obj = CreateDataContractObject(result);
                        // A type that does not implement IXmlSerializable is returned as a freshly
                        // constructed instance, and its content is not read.
                        if (obj is IXmlSerializable)
                        {
                            ((IXmlSerializable)obj).ReadXml(reader);
                        }
                        return obj;
                    }
                case XDOCUMENT:
                    {
                        // XNode.ReadFrom consumes the whole XDocument element, wrapper included,
                        // and its text is parsed into a new XDocument.
                        var element = XNode.ReadFrom(reader);
                        var xml = element.ToString();
                        return XDocument.Parse(xml);
                    }
                case DATETIME:
                    {
                        var value = reader.ReadString();
                        return DateTime.ParseExact(value, DATETIMEPattern, System.Globalization.CultureInfo.InvariantCulture);
                    }
                case URI:
                    {
                        var value = reader.ReadString();
                        return new Uri(value);

                    }
                case BYTEARRAY:
                    {
                        var value = reader.ReadString();
                        return System.Convert.FromBase64String(value);
                    }
                case GUID:
                    {
                        var value = reader.ReadString();
                        return new Guid(value);
                    }
                case ENUM:
                    {
                        var value = reader.ReadString();
                        // The match is case-insensitive; result must have been resolved from the
                        // Type attribute, or Enum.Parse throws.
                        return Enum.Parse(result, value, true);
                    }
                default:
                    // Any other element name is taken as a TypeCode name, such as Int32 or String,
                    // written by WriteXmlConvertableObject.
                    return ReadXmlConvertableObject(reader, null);
            }
        }

        /// <summary>
        /// Parses a dictionary-shaped element: dictionaryName defaults to "Dictionary" and keyName
        /// to "Key", while Contract reading passes "Contract" and "Member". Every child must carry
        /// the key attribute; its value is read with ReadXmlObject and stored through the indexer,
        /// so a duplicate key overwrites the earlier value. An empty element adds nothing.
        /// </summary>
        public void ReadXmlDictionary(XmlReader reader, IDictionary dictionary, string dictionaryName, string keyName)
        {
            if (string.IsNullOrEmpty(dictionaryName))
                dictionaryName = DICTIONARY;
            if (String.IsNullOrEmpty(keyName))
                keyName = "Key";

            reader.MoveToContent();

            if (reader.Name != dictionaryName)
            {
                throw new XmlException("Invalid Dictionary XML");
            }
            // A self-closing element has no end tag, so one Read consumes it entirely.
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            if (reader.NodeType == XmlNodeType.Element &&
                    reader.Name == dictionaryName)
            {
                reader.Read();
            }

            bool loop = true;
            while (loop)
            {

                if (reader.NodeType == XmlNodeType.Element)
                {
                    reader.ReadAttributeValue();
                    string key = reader.GetAttribute(keyName);
                    if (string.IsNullOrEmpty(key))
                    {
                        throw new XmlException("Dictionary Value Element has no Key defined");
                    }
                    object value = this.ReadXmlObject(reader);
                    // The key text is converted back to the dictionary's key type, e.g. "3"
                    // becomes the int 3 for a Dictionary<int, T>.
                    dictionary[ConvertDictionaryKey(dictionary, key)] = value;

                    // Consumes the child end tag left by value readers that stop on it, so the
                    // next iteration starts on the following sibling.
                    if (reader.Name != dictionaryName &&
                                          reader.NodeType == XmlNodeType.EndElement)
                    {
                        reader.ReadEndElement();
                    }
                }

                // The loop ends only on the dictionary's own end tag, which is consumed before
                // returning.
                if (reader.Name == dictionaryName &&
                                      reader.NodeType == XmlNodeType.EndElement)
                {
                    reader.ReadEndElement();
                    return;
                }

            }
        }

        /// <summary>
        /// Has the same structure as ReadXmlDictionary, but children need no key; any key attribute
        /// on an item is ignored, and items are appended in document order.
        /// </summary>
        internal void ReadXmlList(XmlReader reader, IList list, string listName)
        {
            if (string.IsNullOrEmpty(listName))
                listName = LIST;

            reader.MoveToContent();

            if (reader.Name != listName)
            {
                throw new XmlException("Invalid List XML");
            }
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            if (reader.NodeType == XmlNodeType.Element &&
                    reader.Name == listName)
            {
                reader.Read();
            }

            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    var value = this.ReadXmlObject(reader);
                    list.Add(value);

                    if (reader.Name != listName &&
                                          reader.NodeType == XmlNodeType.EndElement)
                    {
                        reader.ReadEndElement();
                    }
                }

            }
            // The do-while keeps reading siblings until it reaches the list's own end tag, which
            // the next statement consumes.
            while ((reader.Name != listName) ||
                           reader.NodeType != XmlNodeType.EndElement);

            reader.ReadEndElement();
        }

        private object ReadXmlObjectUsingXmlSerializer(XmlReader reader, Type type)
        {
            // A new XmlSerializer is built for every call, for the type named in the wrapper's
            // Type attribute.
            XmlSerializer s = new XmlSerializer(type);
            return s.Deserialize(reader);
        }

        #endregion

        #region Read Xml Converteble Type

        private T ReadXmlConvertableObject<T>(XmlReader reader)
        {
            return (T)this.ReadXmlConvertableObject(reader, typeof(T));
        }

        /// <summary>
        /// With no explicit type, the TypeCode is taken from the element name. ReadString has
        /// already moved the reader to the end tag, but that tag has the same name, e.g. Int32
        /// parses to TypeCode.Int32; an unknown name makes Enum.Parse throw ArgumentException.
        /// </summary>
        private object ReadXmlConvertableObject(XmlReader reader, Type type)
        {
            TypeCode t;
            var objectValueString = reader.ReadString();

            if (type != null)
            {
                t = Type.GetTypeCode(type);
            }
            else
            {
                string typeString = reader.Name;
                reader.GetAttribute(TYPE);
                t = (TypeCode)Enum.Parse(typeof(TypeCode), typeString, true);
            }
            object obj;
            try
            {
                // Decimal, Double and Single are parsed with the invariant culture to match the
                // writer; the other numeric, Boolean and DateTime conversions use the current
                // culture. Object and String return the raw text, and DBNull and Empty give null.
                switch (t)
                {
                    case TypeCode.Boolean:
                        obj = Convert.ToBoolean(objectValueString);
                        break;
                    case TypeCode.Byte:
                        obj = Convert.ToByte(objectValueString);
                        break;
                    case TypeCode.Char:
                        obj = Convert.ToChar(objectValueString);
                        break;
                    case TypeCode.DBNull:
                        obj = null;
                        break;
                    case TypeCode.DateTime:
                        obj = Convert.ToDateTime(objectValueString);
                        break;
                    case TypeCode.Decimal:
                        obj = Convert.ToDecimal(objectValueString, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case TypeCode.Double:
                        obj = Convert.ToDouble(objectValueString, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case TypeCode.Empty:
                        obj = null;
                        break;
                    case TypeCode.Int16:
                        obj = Convert.ToInt16(objectValueString);
                        break;
                    case TypeCode.Int32:
                        obj = Convert.ToInt32(objectValueString);
                        break;
                    case TypeCode.Int64:
                        obj = Convert.ToInt64(objectValueString);
                        break;
                    case TypeCode.Object:
                        obj = objectValueString;
                        break;
                    case TypeCode.SByte:
                        obj = Convert.ToSByte(objectValueString);
                        break;
                    case TypeCode.Single:
                        obj = Convert.ToSingle(objectValueString, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case TypeCode.String:
                        obj = objectValueString;
                        break;
                    case TypeCode.UInt16:
                        obj = Convert.ToUInt16(objectValueString);
                        break;
                    case TypeCode.UInt32:
                        obj = Convert.ToUInt32(objectValueString);
                        break;
                    case TypeCode.UInt64:
                        obj = Convert.ToUInt64(objectValueString);
                        break;
                    default:
                        obj = null;
                        break;
                }
            }
            finally
            {
                // Consumes the element's end tag on both success and failure, so the reader always
                // ends past this element.
                reader.ReadEndElement();

            }
            return obj;
        }

        #endregion
        #endregion

        #region WriteMethod

        /// <summary>
        /// Serializes into memory, rewinds the stream and loads the result back, so the returned
        /// document includes the header root element.
        /// </summary>
        public XDocument WriteObjectAsXDocument(object obj)
        {
            MemoryStream stream = new MemoryStream();
            WriteObject(stream, obj);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.IgnoreWhitespace = true;

            stream.Seek(0, SeekOrigin.Begin);

            XmlReader reader = XmlReader.Create(stream, settings);

            return XDocument.Load(reader);
        }

        public void Serialize(Stream aStream, object obj)
        {
            WriteObject(aStream, obj);
        }

        public void WriteObject(Stream aStream, object obj)
        {
            XmlWriter writer = null;

            try
            {
                // The header is opened first and closed in the finally block, which also closes
                // the writer and so flushes the buffered output into the stream.
                writer = BeginWriteXmlDocument(aStream, Header);

                this.WriteXmlObject(writer, obj);
            }
            finally
            {
                EndWriteXmlDocument(writer);
            }
        }

        /// <summary>
        /// Writes the XML declaration and opens the header element in NAMESPACE; output is
        /// indented, which the reader tolerates by ignoring whitespace.
        /// </summary>
        internal XmlWriter BeginWriteXmlDocument(Stream xmlStream, string headerElemenetName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
            settings.Indent = true;

            XmlWriter writer = XmlWriter.Create(xmlStream, settings);
            writer.WriteStartDocument();
            writer.WriteStartElement(headerElemenetName, NAMESPACE);
            return writer;
        }

        internal void EndWriteXmlDocument(XmlWriter writer)
        {
            try
            {
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            finally
            {
                writer.Close();
            }
        }

        #region Write XmlElements

        /// <summary>
        /// Used only as the last fallback in WriteXmlObject, where the runtime type has
        /// TypeCode.Object, so the value goes to the XmlSerializer path.
        /// </summary>
        private void WriteXmlConvertableObject(XmlWriter writer, object value, string key)
        {
            this.WriteXmlConvertableObject(writer, value, value.GetType(), key, null);
        }

        /// <summary>
        /// Writes an XmlObject wrapper carrying the key and the type's FullName, which the reader
        /// resolves through TypeHelper; XmlSerializer then writes the value's own root element
        /// inside it.
        /// </summary>
        private void WriteXmlObjectUsingXmlSerializer(XmlWriter writer, object value, string key, string keyName)
        {
            if (keyName == null)
                keyName = "Key";

            writer.WriteStartElement(XMLSERIALIZER, NAMESPACE);
            if (key != null)
            {
                writer.WriteAttributeString(keyName, key);
            }
            writer.WriteAttributeString(TYPE, value.GetType().FullName);

            XmlSerializer s = new XmlSerializer(value.GetType());
            s.Serialize(writer, value, NS);

            writer.WriteEndElement();
        }

        /// <summary>
        /// The element is named after the TypeCode and holds invariant-culture text, e.g. the int
        /// 42 becomes &lt;Int32&gt;42&lt;/Int32&gt;. Types whose TypeCode is Object go to the
        /// XmlSerializer wrapper instead.
        /// </summary>
        private void WriteXmlConvertableObject(XmlWriter writer, object value, Type type, string key, string keyName)
        {
            if (keyName == null)
                keyName = "Key";

            TypeCode t = Type.GetTypeCode(type);

            if (t == TypeCode.Object)
            {
                this.WriteXmlObjectUsingXmlSerializer(writer, value, key, keyName);
                return;
            }
            writer.WriteStartElement(t.ToString(), NAMESPACE);

            if (key != null)
            {
                writer.WriteAttributeString(keyName, key);
            }

            writer.WriteString(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        internal void WriteXmlObject(XmlWriter writer, object value)
        {
            WriteXmlObject(writer, value, null, null);
        }

        /// <summary>
        /// The order of the type tests decides the element. IXmlSerializable comes before the
        /// collection tests. Enum, DateTime and byte[] come before IConvertible and IList, so they
        /// are written as Enum names, Date pattern text and base64 rather than as an Int32, a
        /// DateTime TypeCode or a list of Byte elements. Strings are IConvertible and become String
        /// elements. IDictionary is tested before IList.
        /// </summary>
        internal void WriteXmlObject(XmlWriter writer, object value, string key, string keyName)
        {
            if (keyName == null)
                keyName = "Key";

            if (value == null)
            {
                // Null is written as an empty element carrying only the optional key, so its slot
                // in the parent dictionary is kept.
                writer.WriteStartElement(NULL, NAMESPACE);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                writer.WriteEndElement();
                return;
            }

            if (value is Quantity)
            {
                writer.WriteStartElement(QUANTITY, NAMESPACE);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                var quantity = (Quantity)value;
                // Unit symbol and ValueUnit are written with the invariant culture; the Quantity
                // read case parses them back in the same form.
                writer.WriteAttributeString(UNIT, quantity.Unit.UnitSymbol);
                writer.WriteString(Convert.ToString(quantity.ValueUnit, System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                return;
            }
            if (value is IMachineObjectData)
            {
                writer.WriteStartElement(MACHINEDATA, NAMESPACE);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                ((IXmlSerializable)value).WriteXml(writer);
                writer.WriteEndElement();
                return;
            }
            if (value is IActivityData)
            {
                writer.WriteStartElement(ACTIVITY);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                ((IXmlSerializable)value).WriteXml(writer);
                writer.WriteEndElement();
                return;
            }
            if (value is MachineObjectReference)
            {
                writer.WriteStartElement(MACHINEREFERENCE);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                ((IXmlSerializable)value).WriteXml(writer);
                writer.WriteEndElement();
                return;
            }
            if (value is IParameterDescription)
            {
                writer.WriteStartElement(PARAMETER);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }

                ParameterDescriptionXmlSerializer.WriteXml(writer, (IParameterDescription)value);
                writer.WriteEndElement();
                return;
            }
            if (value is IXmlSerializable)
            {
                writer.WriteStartElement(IXMLSERIALIZABLE);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                // The reader needs the full type name to construct the instance before calling its
                // ReadXml.
                writer.WriteAttributeString(TYPE, value.GetType().FullName);
                ((IXmlSerializable)value).WriteXml(writer);
                writer.WriteEndElement();
                return;
            }
            if (value is XDocument)
            {
                writer.WriteStartElement(XDOCUMENT);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }

                // Only the root element is written, so the declaration and any top-level comments
                // or processing instructions are dropped; a document without a root gives an empty
                // wrapper.
                XElement root = ((XDocument)value).Root;

                if (root != null)
                {
                    root.WriteTo(writer);
                }
                writer.WriteEndElement();
                return;
            }
            if (value is Uri)
            {
                writer.WriteStartElement(URI);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                writer.WriteString(value.ToString());
                writer.WriteEndElement();
                return;
            }
            if (value is Enum)
            {
                writer.WriteStartElement(ENUM);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                // ToString gives the member name, or a comma-separated list for combined flags,
                // both of which Enum.Parse accepts on read.
                writer.WriteAttributeString(TYPE, value.GetType().FullName);
                writer.WriteValue(value.ToString());
                writer.WriteEndElement();
                return;
            }
            if (value is Guid)
            {
                writer.WriteStartElement(GUID);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                writer.WriteString(((Guid)value).ToString());
                writer.WriteEndElement();
                return;
            }
            if (value is DateTime)
            {
                DateTime dt = (DateTime)value;

                writer.WriteStartElement(DATETIME);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                // Written with the same pattern the Date read case uses in ParseExact.
                writer.WriteValue(dt.ToString(DATETIMEPattern, System.Globalization.CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                return;
            }
            if (value is byte[])
            {
                writer.WriteStartElement(BYTEARRAY);
                if (key != null)
                {
                    writer.WriteAttributeString(keyName, key);
                }
                var text = System.Convert.ToBase64String((byte[])value);
                writer.WriteString(text);
                writer.WriteEndElement();
                return;
            }
            if (value is IConvertible || value is Guid)
            {
                this.WriteXmlConvertableObject(writer, value, value.GetType(), key, keyName);
                return;
            }
            if (value is IDictionary)
            {
                this.WriteXmlDictionary(writer, (IDictionary)value, key, keyName);
                return;
            }
            if (value is IList)
            {
                this.WriteXmlList(writer, (IList)value, key, keyName);
                return;
            }
            // Objects the reflector recognizes as data contracts become Contract elements holding
            // their member values; anything else falls back to XmlSerializer, and its failures are
            // logged at debug level and rethrown.
            Dictionary<string, object> attributes = null;
            if (PalPlusDataContractReflector.TryGetDataMemberValuesForContract(value, out attributes))
            {
                WriteXmlContract(writer, attributes, value.GetType(), key, keyName);
                return;
            }
            try
            {
                this.WriteXmlConvertableObject(writer, value, key);
            }
            catch (Exception ex)
            {
                PalPlusDataContractSerializer.logger.DebugException(ex.Message, ex);
                throw;
            }
        }

        #region Write Collections

        /// <summary>
        /// For a generic type, the FullNames of its arguments are joined with commas, e.g.
        /// Dictionary&lt;string,int&gt; gives "System.String,System.Int32", which
        /// SplitTypeArguments splits back into two; otherwise the type's own FullName is written.
        /// </summary>
        private static void WriteTypeAttribute(XmlWriter writer, Type dictType)
        {
            if (dictType.IsGenericType)
            {
                StringBuilder builder = new StringBuilder();
                var args = dictType.GetGenericArguments();
                for (int i = 0; i < args.Length; i++)
                {
                    builder.Append(args[i].FullName);
                    if (i < args.Length - 1)
                    {
                        builder.Append(",");
                    }
                }
                writer.WriteAttributeString(TYPE, builder.ToString());
            }
            else
            {
                writer.WriteAttributeString(TYPE, dictType.FullName);


            }
        }

        internal void WriteXmlDictionary(XmlWriter writer, IDictionary dictionary, string referencedDictionaryKey, string keyName)
        {
            writer.WriteStartElement(DICTIONARY, NAMESPACE);

            if (referencedDictionaryKey != null)
            {
                writer.WriteAttributeString(keyName ?? "Key", referencedDictionaryKey);
            }

            WriteTypeAttribute(writer, dictionary.GetType());

            foreach (object key in dictionary.Keys)
            {
                var val = dictionary[key];
                // Every key is written as its ToString text in the Key attribute;
                // ConvertDictionaryKey turns it back into the key type on read.
                WriteXmlObject(writer, val, key.ToString(), null);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the member dictionary produced by the reflector; the Type attribute holds the
        /// contract type's FullName, which the Contract read case instantiates.
        /// </summary>
        internal void WriteXmlContract(XmlWriter writer, IDictionary dictionary, Type memberType, string referencedDictionaryKey, string keyName)
        {
            if (memberType == null)
                throw new ArgumentNullException("memberType");

            writer.WriteStartElement(DATACONTRACT, NAMESPACE);

            if (referencedDictionaryKey != null)
            {
                writer.WriteAttributeString(keyName ?? "Key", referencedDictionaryKey);
            }

            writer.WriteAttributeString(TYPE, memberType.FullName);

            foreach (object key in dictionary.Keys)
            {
                var val = dictionary[key];
                // Null members are skipped entirely, so on read they are absent from the member
                // dictionary instead of being set to null.
                if (val != null)
                    WriteXmlObject(writer, val, key.ToString(), "Member");
            }
            writer.WriteEndElement();
        }

        internal void WriteXmlList(XmlWriter writer, IList list, string dictionaryKey, string keyName)
        {
            writer.WriteStartElement(LIST, NAMESPACE);

            if (dictionaryKey != null)
            {
                writer.WriteAttributeString(keyName ?? "Key", dictionaryKey);
            }

            Type listType = list.GetType();
            // Arrays record their element type, and generic lists their argument, so the reader
            // can build a List<T> of the same element type.
            if (listType.IsArray)
                writer.WriteAttributeString(TYPE, listType.GetElementType().FullName);
            else
                WriteTypeAttribute(writer, listType);

            foreach (object value in list)
            {
                // Items are written without a key attribute; list reading relies only on document
                // order.
                this.WriteXmlObject(writer, value);
            }
            writer.WriteEndElement();
        }

        #endregion
        #endregion

        #endregion

        #region Zip

        /// <summary>
        /// Reverses Compress: it reads the 4-byte length prefix in platform byte order, allocates
        /// that many bytes and reads until they are filled or the stream ends. A shorter stream
        /// leaves the remaining bytes as zero.
        /// </summary>
        internal static byte[] Decompress(byte[] buffer)
        {
            if (buffer == null)
            {
                return null;
            }

            using (var memoryStream = new MemoryStream(buffer))
            {
                using (var gStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    byte[] buffer2 = new byte[4];
                    gStream.Read(buffer2, 0, 4);
                    int length = BitConverter.ToInt32(buffer2, 0);

                    byte[] buffer3 = new byte[length];
                    int offset = 0;
                    while (offset < length)
                    {
                        int read = gStream.Read(buffer3, offset, length - offset);
                        if (read <= 0)
                            break;
                        offset += read;
                    }

                    return buffer3;
                }
            }
        }

        /// <summary>
        /// Writes a 4-byte length prefix followed by the data into one GZip stream, e.g. 1000 input
        /// bytes decompress to the prefix for 1000 and then the data. The GZipStream must be
        /// disposed before ToArray so the final block and footer are flushed into output.
        /// </summary>
        internal static byte[] Compress(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            using (var output = new MemoryStream())
            {
                using (var gStream = new GZipStream(output, CompressionMode.Compress))
                {
                    byte[] length = BitConverter.GetBytes(data.Length);
                    gStream.Write(length, 0, 4);
                    gStream.Write(data, 0, data.Length);
                }

                return output.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Splits only at commas outside square brackets, so a name with bracketed generic
        /// arguments stays one part. For example, "A[[B, C]],D" gives "A[[B, C]]" and "D".
        /// </summary>
        private static String[] SplitTypeArguments(String typeAttribute)
        {
            var parts = new List<String>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i < typeAttribute.Length; i++)
            {
                char c = typeAttribute[i];
                if (c == '[')
                    depth++;
                else if (c == ']')
                    depth--;
                else if (c == ',' && depth == 0)
                {
                    parts.Add(typeAttribute.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(typeAttribute.Substring(start));
            return parts.ToArray();
        }

        /// <summary>
        /// Reads the key type from the first IDictionary&lt;,&gt; interface found. String, object
        /// or no generic interface keeps the text; enums are parsed case-insensitively and Guids
        /// from their text; other IConvertible types go through ChangeType with the invariant
        /// culture, e.g. "42" becomes 42 for an int key. Any remaining type keeps the text.
        /// </summary>
        private static object ConvertDictionaryKey(IDictionary dictionary, string key)
        {
            Type keyType = null;
            foreach (Type i in dictionary.GetType().GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>))
                {
                    keyType = i.GetGenericArguments()[0];
                    break;
                }
            }
            if (keyType == null || keyType == typeof(string) || keyType == typeof(object))
                return key;
            if (keyType.IsEnum)
                return Enum.Parse(keyType, key, true);
            if (keyType == typeof(Guid))
                return new Guid(key);
            if (typeof(IConvertible).IsAssignableFrom(keyType))
                return Convert.ChangeType(key, keyType, System.Globalization.CultureInfo.InvariantCulture);
            return key;
        }

        private static bool HasDefaultConstructor(Type type)
        {
            return type.IsValueType || type.GetConstructor(new Type[0]) != null;
        }

        /// <summary>
        /// Calls the parameterless constructor, public or not; a value type gets its default value,
        /// and a type without such a constructor makes CreateInstance throw MissingMethodException.
        /// </summary>
        private static object CreateDataContractObject(Type type)
        {
            return Activator.CreateInstance(type, bindings, null, null,
                System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
