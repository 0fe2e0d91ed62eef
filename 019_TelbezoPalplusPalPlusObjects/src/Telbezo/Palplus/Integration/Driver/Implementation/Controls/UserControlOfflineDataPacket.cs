/*
 * Turns a user control data packet into an XML document and back. The document has a root element
 * named by Header, with a Type attribute and one Data element holding base64 text. That text is a
 * GZip-compressed block made of the Header string bytes, a 4-byte version, one byte for the
 * control type, a 4-byte length and then the Data bytes. WriteXml builds the block through
 * GetDataExchangeByteArray, and ReadXml unpacks it through SetDataExchangeByteArray, which sets
 * Type and Data. Filter is not part of the written form.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using System.IO.Compression;
using System.Text;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Integration.Driver.Controls;
using System.Collections.Generic;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Controls
   {
   public class UserControlOfflineDataPacket : UserControlDataPacket, IXmlSerializable
      {
      /// <summary>
      /// Written into every compressed block, and the only version the reader accepts.
      /// </summary>
      private const UInt32 PacketDataVersionV1 = 1000;
      private const string Header = "UserControlDataPacket";

      public IEnumerable<MachineObjectReference> Filter { get; set; }

      public byte[] Data { get; set; }

      /// <summary>
      /// Used only by FromXml, which fills Type and Data through ReadXml.
      /// </summary>
      private UserControlOfflineDataPacket()
         {
         }

      public UserControlOfflineDataPacket(ControlType type)
         : base(type)
         {
         }

      /// <summary>
      /// Returns null when the first element is not the Header root, and wraps XmlException as
      /// PalPlusApiException. Other exceptions, such as InvalidDataException or a base64
      /// FormatException, pass through unchanged.
      /// </summary>
      public static UserControlOfflineDataPacket FromXml(Stream aStream)
         {
         XmlReaderSettings settings = new XmlReaderSettings();
         settings.ConformanceLevel = ConformanceLevel.Auto;
         settings.IgnoreWhitespace = true;

         XmlReader reader = XmlReader.Create(aStream, settings);

         try
            {
            reader.MoveToContent();
            if(reader.NodeType != XmlNodeType.Element || reader.Name != Header)
               return null;

            UserControlOfflineDataPacket packet = new UserControlOfflineDataPacket();

            ((IXmlSerializable)packet).ReadXml(reader);
            return packet;
            }
         catch (XmlException ex)
            {
            throw new PalPlusApiException("Invalid Offline Data", ex);
            }
         finally
            {
            reader.Close();
            }
         }

      /// <summary>
      /// WriteXml writes the whole document and closes the writer. With default settings the stream
      /// itself stays open.
      /// </summary>
      public override void ToXml(Stream aStream)
         {
         XmlWriterSettings settings = new XmlWriterSettings();
         settings.ConformanceLevel = ConformanceLevel.Auto;
         settings.Indent = true;

         XmlWriter xmlWriter = XmlWriter.Create(aStream, settings);
         
         ((IXmlSerializable)this).WriteXml(xmlWriter);
         }

      #region IXmlSerializable

      XmlSchema IXmlSerializable.GetSchema()
         {
         return null;
         }

      void IXmlSerializable.ReadXml(XmlReader reader)
         {
         if (reader.Name != Header)
            throw new InvalidDataException("Invalid XML");

         // The Type attribute is not used; the control type is taken from the compressed block
         // instead.
         reader.ReadAttributeValue();
         reader.GetAttribute("Type");
         reader.Read();

         // When the first child is not Data, nothing is unpacked and Data stays null.
         if (reader.NodeType == XmlNodeType.Element && reader.Name == "Data")
            {
            string base64Content = reader.ReadElementContentAsString();
            byte[] tempBuffer = Convert.FromBase64String(base64Content);
            UserControlOfflineDataPacket.SetDataExchangeByteArray(tempBuffer, this);
            }

         reader.Close();
         }

      void IXmlSerializable.WriteXml(XmlWriter writer)
         {
         writer.WriteStartDocument();
         writer.WriteStartElement(Header, "http://pal3.example/integration/v1/");
         writer.WriteAttributeString("Type", this.Type.ToString());

         writer.WriteElementString("Data", Convert.ToBase64String(this.GetDataExchangeByteArray()));

         writer.WriteEndElement();
         writer.WriteEndDocument();
         writer.Close();
         }

      #endregion

      /// <summary>
      /// Reads the layout that GetDataExchangeByteArray writes. The header string and the version
      /// are checked first, and any other version throws InvalidDataException before the type or
      /// data are touched.
      /// </summary>
      private static void SetDataExchangeByteArray(byte[] buffer, UserControlOfflineDataPacket controlData)
         {
         using (MemoryStream ms = new MemoryStream(buffer, false))
            using (GZipStream zipStream = new GZipStream(ms, CompressionMode.Decompress, false))
               {
               byte[] headerBuffer = new byte[UserControlOfflineDataPacket.Header.Length];
               zipStream.Read(headerBuffer, 0, UserControlOfflineDataPacket.Header.Length);
               string header = Encoding.UTF8.GetString(headerBuffer);
               if (!UserControlOfflineDataPacket.Header.Equals(header))
                  throw new InvalidDataException("Invalid UserControlDataPackage, wrong Header");

               headerBuffer = new byte[4];
               zipStream.Read(headerBuffer, 0, 4);
               // BitConverter uses the machine's byte order, the same order GetBytes used when the
               // block was written.
               UInt32 packetVersion = BitConverter.ToUInt32(headerBuffer, 0);
               if (PacketDataVersionV1.Equals(packetVersion))
                  {
                  controlData.Type = (ControlType)zipStream.ReadByte();
                  headerBuffer = new byte[4];
                  zipStream.Read(headerBuffer, 0, 4);
                  int count = BitConverter.ToInt32(headerBuffer, 0);
                  controlData.Data = new byte[count];
                  int offset = 0;
                  // Loops because GZipStream.Read can return fewer bytes than requested. If the
                  // stream ends early the loop stops, and the rest of Data stays zero.
                  while (offset < count)
                     {
                     int read = zipStream.Read(controlData.Data, offset, count - offset);
                     if (read <= 0)
                        break;
                     offset += read;
                     }
                  }
               else
                  throw new InvalidDataException("Unsupported DataPackage Version=" + packetVersion.ToString());
               }
         }

      /// <summary>
      /// Example: 3 data bytes give an uncompressed block of 21 header bytes plus 4 version bytes,
      /// 1 type byte, 4 length bytes and the 3 data bytes, 33 bytes in all before compression.
      /// </summary>
      private byte[] GetDataExchangeByteArray()
         {
         byte[] memoryStreamArray = null;

         using (MemoryStream ms = new MemoryStream())
            {
            using (GZipStream compressStream = new GZipStream(ms, CompressionMode.Compress))
               {
               #region header

               byte[] headerBuffer = Encoding.UTF8.GetBytes(UserControlOfflineDataPacket.Header);
               compressStream.Write(headerBuffer, 0, UserControlOfflineDataPacket.Header.Length);

               //write version
               headerBuffer = BitConverter.GetBytes(UserControlOfflineDataPacket.PacketDataVersionV1);
               compressStream.Write(headerBuffer, 0, 4);

               //write type
               compressStream.WriteByte((byte)this.Type);

               //write length and data
               headerBuffer = BitConverter.GetBytes(this.Data.Length);
               compressStream.Write(headerBuffer, 0, 4);

               #endregion

               compressStream.Write(Data, 0, this.Data.Length);
               }

            // Taken after the GZip stream is disposed, so the last compressed block is included.
            memoryStreamArray = ms.ToArray();
            }


         return memoryStreamArray;
         }
      }
   }
