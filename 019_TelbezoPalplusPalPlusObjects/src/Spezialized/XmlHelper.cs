/*
 * Converts object graphs to XML and back. WriteXmlContent tags each value element with attributes
 * (IsNull, PALType, Type, Unit), and ReadXmlContent reads those attributes to decide how to
 * rebuild the value. Dictionaries and lists become a container element with one "Value" child per
 * entry, each written recursively. The ReadXml overloads read them back, looping until the
 * container's end tag. Whole documents are framed by Begin/End pairs that open and close a header
 * element in the integration namespace, and ToByteArray adds GZip compression on top of that
 * framing.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
   {
   /// <summary>
   /// Helper Class for generating/reading XML
   /// </summary>
   public class XmlHelper
      {
      /// <summary>
      /// Holds a single empty prefix/namespace mapping; passing it to XmlSerializer.Serialize stops
      /// the default xsi and xsd namespace declarations from being added to every serialized value.
      /// </summary>
      public static readonly XmlSerializerNamespaces NS;

      
      static XmlHelper()
         {
         NS = new XmlSerializerNamespaces();
         NS.Add("", "");
         }

      /// <summary>
      /// Writes obj under an "XMLData" header through GZip into memory. ToArray is called only
      /// after the GZip using block ends, because disposing the GZipStream flushes the last
      /// compressed block and footer into ms; MemoryStream.ToArray still works after the stream is
      /// closed.
      /// </summary>
      public byte[] ToByteArray(IXmlSerializable obj)
         {
         using (MemoryStream ms = new MemoryStream())
            {
            using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress))
               {
               XmlHelper.WriteXmlDocument(zipStream, obj, "XMLData");
               }

            return ms.ToArray();
            }
         }


      /// <summary>
      /// Writes the XML declaration and opens the header element, returning the writer positioned
      /// inside it; callers write their content and must then call EndWriteXmlDocument to close the
      /// header.
      /// </summary>
      public static XmlWriter BeginWriteXmlDocument(Stream xmlStream, string headerElemenetName)
         {
         XmlWriterSettings xmlSettings = new XmlWriterSettings();
         xmlSettings.ConformanceLevel = ConformanceLevel.Auto;
         xmlSettings.Indent = true;

         XmlWriter writer = XmlWriter.Create(xmlStream, xmlSettings);
         writer.WriteStartDocument();
         writer.WriteStartElement(headerElemenetName, "http://pal3.example/integration/v1/");
         return writer;
         }

      /// <summary>
      /// Close sits in finally so the writer is released even when closing the header element or
      /// document throws.
      /// </summary>
      public static void EndWriteXmlDocument(XmlWriter writer)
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

      public static void WriteXmlDocument(Stream xmlStream, IXmlSerializable obj, string headerElemenetName)
         {
            XmlWriter writer=null;
         try
            {
            writer = BeginWriteXmlDocument(xmlStream, headerElemenetName);
            obj.WriteXml(writer);
            }
         finally
            {
            EndWriteXmlDocument(writer);
            }
         }

      /// <summary>
      /// MoveToContent skips the declaration to reach the root, whose name must equal
      /// headerElemenetName. The final Read steps past the root start tag, so the caller starts at
      /// the first child. IgnoreWhitespace keeps the indentation produced by BeginWriteXmlDocument
      /// from appearing as nodes.
      /// </summary>
      public static XmlReader BeginReadXmlDocument(Stream xmlStream, string headerElemenetName)
         {
         XmlReaderSettings xmlSettings = new XmlReaderSettings();
         xmlSettings.ConformanceLevel = ConformanceLevel.Auto;
         xmlSettings.IgnoreWhitespace = true;

         XmlReader reader = XmlReader.Create(xmlStream, xmlSettings);

         reader.MoveToContent();
         if (reader.Name != headerElemenetName)
            throw new XmlException("Invalid headerElemenetName");

         reader.Read();
         return reader;
         }

      /// <summary>
      /// ReadEndElement requires the reader to sit on the header's end tag, so the content reader
      /// must stop exactly there; Close runs in finally either way.
      /// </summary>
      public static void EndReadXmlDocument(XmlReader reader)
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

      public static void ReadXmlDocument(Stream xmlStream, IXmlSerializable obj, string headerElemenetName)
         {
         XmlReader reader = null;
         try
            {
            reader = BeginReadXmlDocument(xmlStream, headerElemenetName);
            obj.ReadXml(reader);
            }
         finally
            {
            EndReadXmlDocument(reader);
            }
         }

      /// <summary>
      /// Expects the reader on a value element. All attributes are read before ReadStartElement,
      /// because they are no longer reachable once the reader moves into the element. Any non-empty
      /// IsNull returns null at once, leaving the reader on the element without consuming it.
      /// </summary>
      public static object ReadXmlContent(XmlReader reader)
         {
         string isNull = reader.GetAttribute("IsNull");
         if(!string.IsNullOrEmpty(isNull))
            return null;

         string type = reader.GetAttribute("PALType");
         string unit = reader.GetAttribute("Unit");
         string objType = reader.GetAttribute("Type");

         // The CLR type named by the Type attribute is resolved up front; it stays null when the
         // attribute is absent and is used only by the IXmlSerializable and default paths.
         Type t = null;
         if( !string.IsNullOrEmpty(objType) )
            t=TypeHelper.GetType(objType);

         // Consumes the start tag, so each case below begins at the nested content, such as the
         // serializer element inside a Quantity value.
         reader.ReadStartElement();

         switch(type)
            {
            // A Quantity is written as, for example, Unit="m" plus a serialized double such as
            // 2.5, and is rebuilt here as new Quantity(2.5, "m"); the Type attribute that is also
            // present is ignored.
            case "Quantity":
               double value = XmlHelper.ReadXmlObjectContent<double>(reader);
               return new Quantity(value, unit);

            case "Dictionary":
               Dictionary<string, object> dictionary = new Dictionary<string, object>();
               XmlHelper.ReadXml(reader, dictionary, null);
               return dictionary;

            case "List":
               ArrayList list = new ArrayList();
               XmlHelper.ReadXml(reader, list, null);
               return list;

            case "ParameterDescription":
               return ParameterDescriptionXmlSerializer.ReadXml(reader);

            case "IMachineObjectData":
               MachineObjectData machineObject = new MachineObjectData();
               ((IXmlSerializable)machineObject).ReadXml(reader);
               return machineObject;

            case "IActivityData":
               ActivityData activity = new ActivityData();
               ((IXmlSerializable)activity).ReadXml(reader);
               return activity;
            
            case "MachineObjectReference":
               object reference = Activator.CreateInstance(typeof(Telbezo.Palplus.Base.MachineObjectReference),
                                                     BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                                     null, null, CultureInfo.InvariantCulture);
               ((IXmlSerializable)reference).ReadXml(reader);
               return reference;

            // Breaks out of the switch, so construction happens after it, using the Type attribute
            // written by the IXmlSerializable branch of WriteXmlContent.
            case "IXmlSerializable":
               if (objType == null)
                  throw new XmlException("Value Type Attribute missing");

               break;

            case "Uri":
               string uri = XmlHelper.ReadXmlObjectContent<string>(reader);
               return new Uri(uri);

            // Values written without a PALType (IConvertible, Guid, byte[] and the serializer
            // fallback) arrive here, because switching on a null string selects default; they
            // carry a Type attribute from WriteXmlObjectContent.
            default:
               if(objType == null)
                  throw new XmlException("Value Type Attribute missing");

               if (t == null)
                  throw new XmlException("Cannot find Type " + objType);

               return XmlHelper.ReadXmlObjectContent(reader, t);
            }

         //IXmlSerializable
         if (t == null)
            throw new XmlException("Cannot find Type " + objType);

         // The type must implement IXmlSerializable; it is then built through its parameterless
         // constructor, which may be non-public.
         if (!typeof(IXmlSerializable).IsAssignableFrom(t))
            throw new XmlException("Type is not IXmlSerializable: " + objType);

         object obj = Activator.CreateInstance(t,
                                                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                                                null, null, CultureInfo.InvariantCulture);

         if (obj is IXmlSerializable)
            {
            ((IXmlSerializable)obj).ReadXml(reader);
            }

         return obj;
         }

      public static T ReadXmlObjectContent<T>(XmlReader reader)
         {
         return (T)XmlHelper.ReadXmlObjectContent(reader, typeof(T));
         }

      /// <summary>
      /// Builds a new XmlSerializer for each call and deserializes the element at the reader's
      /// current position, consuming it.
      /// </summary>
      public static object ReadXmlObjectContent(XmlReader reader, Type type)
         {
         XmlSerializer s = new XmlSerializer(type);
         return s.Deserialize(reader);
         }

      /// <summary>
      /// Writes attributes onto the element the caller has just opened, so it must run before any
      /// child content is written. Branch order decides the tag: specific interfaces come before
      /// the general IXmlSerializable, and byte[] comes before IList, so a byte array is serialized
      /// as one element rather than as a list of bytes.
      /// </summary>
      public static void WriteXmlContent(XmlWriter writer, object value)
         {
         if(value == null)
            {
            writer.WriteAttributeString("IsNull", "True");
            }
         else if(value is Quantity)
            {
            writer.WriteAttributeString("PALType", "Quantity");
            Quantity quantity = (Quantity)value;
            writer.WriteAttributeString("Unit", quantity.Unit.UnitSymbol);
            XmlHelper.WriteXmlObjectContent(writer, quantity.ValueUnit);
            }
         else if (value is IMachineObjectData)
            {
            writer.WriteAttributeString("PALType", "IMachineObjectData");
            // ReadXmlContent does not check this wrapper element's name; after its
            // ReadStartElement, the object's own ReadXml receives the reader positioned at the
            // wrapper.
            writer.WriteStartElement("MachineObject");
            ((IXmlSerializable)value).WriteXml(writer);
            writer.WriteEndElement();
            }
         else if (value is IActivityData)
            {
            writer.WriteAttributeString("PALType", "IActivityData");
            writer.WriteStartElement("Activity");
            ((IXmlSerializable)value).WriteXml(writer);
            writer.WriteEndElement();
            }
         else if (value is Telbezo.Palplus.Base.MachineObjectReference)
            {
            writer.WriteAttributeString("PALType", "MachineObjectReference");
            writer.WriteStartElement("MachineObjectReference");
            ((IXmlSerializable)value).WriteXml(writer);
            writer.WriteEndElement();
            }
         else if (value is IParameterDescription)
            {
            writer.WriteAttributeString("PALType", "ParameterDescription");
            ParameterDescriptionXmlSerializer.WriteXml(writer, (IParameterDescription)value);
            }
         else if (value is IXmlSerializable)
            {
            writer.WriteAttributeString("PALType", "IXmlSerializable");
            // The full type name lets ReadXmlContent resolve and construct the type; the child
            // element is named by the short type name.
            writer.WriteAttributeString("Type", value.GetType().FullName);
            writer.WriteStartElement(value.GetType().Name);
            ((IXmlSerializable)value).WriteXml(writer);
            writer.WriteEndElement();
            }
         else if(value is Uri)
            {
            writer.WriteAttributeString("PALType", "Uri");
            // A Uri is stored as its string form and rebuilt with new Uri(string).
            XmlHelper.WriteXmlObjectContent(writer, value.ToString());
            }
         else if(value is IConvertible || value is Guid)
            {
            //IConvertible: DateTime, Decimal, Double, bool, byte, string, char, short, int, long, ushort, uint, ulong, sbyte
            XmlHelper.WriteXmlObjectContent(writer, value);
            }
         else if(value is byte[])
            {
            XmlHelper.WriteXmlObjectContent(writer, value);
            }
         else if (value is IDictionary)
            {
            writer.WriteAttributeString("PALType", "Dictionary");
            XmlHelper.WriteXml(writer, (IDictionary)value, null);
            }
         else if(value is IList)
            {
            writer.WriteAttributeString("PALType", "List");
            XmlHelper.WriteXml(writer, (IList)value, null);
            }
         else
            {
            // Any other value falls back to XmlSerializer on its runtime type; it gets no PALType,
            // so the reader handles it in the default case.
            try
               {
               XmlHelper.WriteXmlObjectContent(writer, value);
               }
            catch (Exception)
               {
               throw;
               }
            }
         }

      /// <summary>
      /// The Type attribute goes onto the already open element before Serialize emits its child
      /// element, since attributes cannot follow content.
      /// </summary>
      private static void WriteXmlObjectContent(XmlWriter writer, object value)
         {
         writer.WriteAttributeString("Type", value.GetType().FullName);
         XmlSerializer s = new XmlSerializer(value.GetType());
         s.Serialize(writer, value, XmlHelper.NS);
         }

      /// <summary>
      /// Keys are written with ToString, so a dictionary read back always has string keys; the
      /// container name defaults to "Dictionary".
      /// </summary>
      public static void WriteXml(XmlWriter writer, IDictionary dictionary, string dictionaryName)
         {
         if (string.IsNullOrEmpty(dictionaryName))
            dictionaryName = "Dictionary";

         writer.WriteStartElement(dictionaryName, "http://pal3.example/integration/v1/");

         foreach (object key in dictionary.Keys)
            {
            object value = dictionary[key];

            writer.WriteStartElement("Value", "http://pal3.example/integration/v1/");
            writer.WriteAttributeString("Key", key.ToString());
            WriteXmlContent(writer, value);
            writer.WriteEndElement();
            }

         writer.WriteEndElement();

         }

      /// <summary>
      /// Fills the given dictionary from a container written by the matching WriteXml. An empty
      /// element (&lt;Dictionary/&gt;) is consumed and adds nothing. When two Value elements share
      /// a key, the later value replaces the earlier one. The loop stops when the container's end
      /// tag is reached, and ReadEndElement consumes it.
      /// </summary>
      public static void ReadXml(XmlReader reader, IDictionary<string, object> dictionary, string dictionaryName)
         {
         if (string.IsNullOrEmpty(dictionaryName))
            dictionaryName = "Dictionary";

         reader.MoveToContent();
         if(reader.Name != dictionaryName)
            throw new XmlException("Invalid Dictionary XML");

         if (reader.IsEmptyElement)
            {
            reader.Read();
            return;
            }

         while(reader.Read())
            {
            if(reader.NodeType == XmlNodeType.Element && reader.Name == "Value")
               {
               reader.ReadAttributeValue();
               string key = reader.GetAttribute("Key");
               if(string.IsNullOrEmpty(key))
                  throw new XmlException("Dictionary Value Element has no Key defined");

               object value = ReadXmlContent(reader);
               dictionary[key] = value;
               }

            if (reader.Name == dictionaryName)
               {
               reader.ReadEndElement();
               break;
               }
            }
         }

      /// <summary>
      /// List counterpart of the dictionary reader: values are appended in document order, an empty
      /// container adds nothing, and the loop ends by consuming the list's end tag.
      /// </summary>
      public static void ReadXml(XmlReader reader, IList list, string listName)
         {
         if (string.IsNullOrEmpty(listName))
            listName = "List";

         reader.MoveToContent();
         if (reader.Name != listName)
            throw new XmlException("Invalid List XML");

         if (reader.IsEmptyElement)
            {
            reader.Read();
            return;
            }

         while (reader.Read())
            {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "Value")
               {
               object value = ReadXmlContent(reader);
               list.Add(value);
               }
            
            if (reader.Name == listName)
               {
               reader.ReadEndElement();
               break;
               }
            }
         }

      public static T ReadXml<T>(XmlReader reader, string objName)
         {
         return (T)ReadXml(reader, objName);
         }

      /// <summary>
      /// Reads a single value wrapped by WriteXml(writer, object, name). ReadXmlContent consumes
      /// the start tag and content, and ReadEndElement then consumes the wrapper's closing tag.
      /// </summary>
      public static object ReadXml(XmlReader reader, string objName)
         {
         if (string.IsNullOrEmpty(objName))
            objName = "Object";

         reader.MoveToContent();
         if (reader.Name != objName)
            throw new XmlException(string.Format("Invalid {0} XML", objName));

         object value= ReadXmlContent(reader);
         reader.ReadEndElement();
         return value;
         }

      /// <summary>
      /// Each item becomes its own Value element in list order; null items are kept as IsNull
      /// elements, so positions survive the round trip.
      /// </summary>
      public static void WriteXml(XmlWriter writer, IList list, string listName)
         {
         if (string.IsNullOrEmpty(listName))
            listName = "List";

         writer.WriteStartElement(listName, "http://pal3.example/integration/v1/");

         foreach (object value in list)
            {
            writer.WriteStartElement("Value", "http://pal3.example/integration/v1/");
            WriteXmlContent(writer, value);
            writer.WriteEndElement();
            }
         writer.WriteEndElement();
         }

      /// <summary>
      /// Overload resolution decides the layout: an argument typed as object lands here and is
      /// wrapped in an "Object" element carrying its own PALType, whereas a statically typed IList
      /// or IDictionary selects the container overloads.
      /// </summary>
      public static void WriteXml(XmlWriter writer, object obj, string objName)
         {
         if (string.IsNullOrEmpty(objName))
            objName = "Object";

         writer.WriteStartElement(objName, "http://pal3.example/integration/v1/");
         WriteXmlContent(writer, obj);
         writer.WriteEndElement();
         }
      }
}
