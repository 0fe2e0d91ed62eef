/*
 * String-keyed dictionary of arbitrary values that can be saved as an XML document, an XML string
 * or a GZip-compressed byte array, and rebuilt from any of these. All routes go through
 * ToXml(Stream) and FromXml(Stream). These use XmlHelper to frame the content in a root element
 * named by Header, and inside that root the entries sit under a DataValues element in the form
 * that XmlHelper.WriteXml produces for dictionaries.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.IO.Compression;
using NLog;

namespace Telbezo.Palplus.PalPlusObjects.Spezialized
   {
   public sealed class SerializableDictionary : Dictionary<string, object>, IXmlSerializable
      {
      private static readonly Logger logger = LogManager.GetCurrentClassLogger();

      public SerializableDictionary()
         {
         }

      /// <summary>
      /// Every key is cast to string, so a source dictionary with any key that is not a string
      /// throws InvalidCastException.
      /// </summary>
      public SerializableDictionary(IDictionary dict)
         {
         foreach (DictionaryEntry entry in dict)
            {
            this[(string)entry.Key] = entry.Value;
            }
         }

      public byte[] ToByteArray()
         {
         using (MemoryStream ms = new MemoryStream())
            {
            using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress))
               {
               ToXml(zipStream);
               }

            // The array is taken only after the GZip stream has been disposed, because disposal
            // writes the final compressed block; ToArray still works on the closed MemoryStream.
            return ms.ToArray();
            }

         }

      public string ToXml()
         {
         using (MemoryStream ms = new MemoryStream())
            {
            ToXml(ms);
            // Decodes as UTF-8, the same encoding that FromXml(string) uses to turn the text back
            // into bytes.
            return Encoding.UTF8.GetString(ms.ToArray());
            }
         }

      public static SerializableDictionary FromXml(string xml)
         {
         using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
            return FromXml(ms);
            }
         }

      public static SerializableDictionary FromByteArray(byte[] byteArray)
         {
         using (MemoryStream ms = new MemoryStream(byteArray))
            {
            using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Decompress))
               {
               return FromXml(zipStream);
               }
            }
         }

      static readonly string Header = "SerializableDictionary";

      public void ToXml(Stream xmlStream)
         {
         XmlHelper.WriteXmlDocument(xmlStream, this, Header);
         }

      public static SerializableDictionary FromXml(Stream xmlStream)
         {
         SerializableDictionary dict = new SerializableDictionary();
         // Throws XmlException when the root element is not named SerializableDictionary.
         XmlHelper.ReadXmlDocument(xmlStream, dict, Header);
         return dict;
         }


      #region IXmlSerializable
      XmlSchema IXmlSerializable.GetSchema()
         {
         return null;
         }

      void IXmlSerializable.ReadXml(XmlReader reader)
         {
         // Skips to the element, which must be named DataValues, before the entries are read into
         // this instance.
         reader.MoveToContent();
         XmlHelper.ReadXml(reader, this, "DataValues");
         }


      void IXmlSerializable.WriteXml(XmlWriter writer)
         {
         XmlHelper.WriteXml(writer, this, "DataValues");
         }
      #endregion
      }
   }
