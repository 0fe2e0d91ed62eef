using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Xml;
using Sysalin.FastInfoset;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX.Behaviors
{
    /// <summary>
    /// Puts a message body into an envelope element: the body is written in XmlEncoding (Fast
    /// Infoset), compressed with CompressionMethod when it is at least CompressionThreshold bytes
    /// long, and carried as base64. DeEnvelope restores the original body; a message without the
    /// envelope element passes unchanged.
    /// </summary>
    internal sealed class EnvelopeFormatter
    {
        internal const string EnvelopeNamespace = "http://schemas.sysalin.com/wcfx/2009/envelope";
        internal const string EnvelopeElement = "MessageBodyEnvelope";
        const string CompressionAttribute = "compression";

        public EnvelopeFormatter()
        {
            CompressionMethod = EncodingCompressionMethod.GZip;
            CompressionLevel = 3;
            ReaderQuotas = XmlDictionaryReaderQuotas.Max;
        }

        public IXmlEncoding XmlEncoding { get; set; }

        public EncodingCompressionMethod CompressionMethod { get; set; }

        public int CompressionLevel { get; set; }

        public int CompressionThreshold { get; set; }

        public XmlDictionaryReaderQuotas ReaderQuotas { get; set; }

        public Message Envelope(Message message)
        {
            if (message == null || message.IsEmpty || message.IsFault) return message;

            MemoryStream body = new MemoryStream();
            using (XmlDictionaryReader reader = message.GetReaderAtBodyContents())
            using (XmlDictionaryWriter writer = XmlEncoding.GetWriter(body))
            {
                while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
                {
                    if (reader.NodeType == XmlNodeType.Element) writer.WriteNode(reader, true);
                    else reader.Read();
                }
                writer.Flush();
            }

            byte[] bytes = body.ToArray();
            EncodingCompressionMethod method = bytes.Length >= CompressionThreshold ? CompressionMethod : EncodingCompressionMethod.None;
            if (method != EncodingCompressionMethod.None)
            {
                MemoryStream compressed = new MemoryStream();
                using (Stream output = FastInfosetCompressionFactory.CreateOutputStream(compressed, EncodingCompressionMethodConverter.ToConvert(method), CompressionLevel, true))
                {
                    output.Write(bytes, 0, bytes.Length);
                }
                bytes = compressed.ToArray();
            }

            Message result = Message.CreateMessage(message.Version, (string)null, new EnvelopeBodyWriter(bytes, method));
            result.Headers.CopyHeadersFrom(message);
            result.Properties.CopyProperties(message.Properties);
            message.Close();
            return result;
        }

        public Message DeEnvelope(Message message)
        {
            if (message == null || message.IsEmpty || message.IsFault) return message;

            MessageBuffer buffer = message.CreateBufferedCopy(Int32.MaxValue);
            Message probe = buffer.CreateMessage();
            EncodingCompressionMethod method;
            byte[] bytes;
            using (XmlDictionaryReader reader = probe.GetReaderAtBodyContents())
            {
                if (!reader.IsStartElement(EnvelopeElement, EnvelopeNamespace))
                {
                    probe.Close();
                    return buffer.CreateMessage();
                }
                string attribute = reader.GetAttribute(CompressionAttribute);
                method = String.IsNullOrEmpty(attribute) ? EncodingCompressionMethod.None : (EncodingCompressionMethod)Enum.Parse(typeof(EncodingCompressionMethod), attribute);
                bytes = Convert.FromBase64String(reader.ReadElementContentAsString());
            }

            Stream input = new MemoryStream(bytes);
            if (method != EncodingCompressionMethod.None)
                input = FastInfosetCompressionFactory.CreateInputStream(input, EncodingCompressionMethodConverter.ToConvert(method), false);

            XmlDictionaryReader bodyReader = XmlEncoding.GetReader(input, ReaderQuotas);
            bodyReader.MoveToContent();
            Message result = Message.CreateMessage(probe.Version, (string)null, new ReaderBodyWriter(bodyReader));
            result.Headers.CopyHeadersFrom(probe);
            result.Properties.CopyProperties(probe.Properties);
            return result;
        }

        sealed class ReaderBodyWriter : BodyWriter
        {
            readonly XmlDictionaryReader _reader;

            public ReaderBodyWriter(XmlDictionaryReader reader)
                : base(false)
            {
                _reader = reader;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                while (_reader.NodeType != XmlNodeType.None && !_reader.EOF)
                {
                    if (_reader.NodeType == XmlNodeType.Element) writer.WriteNode(_reader, true);
                    else _reader.Read();
                }
            }
        }

        sealed class EnvelopeBodyWriter : BodyWriter
        {
            readonly byte[] _bytes;
            readonly EncodingCompressionMethod _method;

            public EnvelopeBodyWriter(byte[] bytes, EncodingCompressionMethod method)
                : base(true)
            {
                _bytes = bytes;
                _method = method;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(EnvelopeElement, EnvelopeNamespace);
                if (_method != EncodingCompressionMethod.None) writer.WriteAttributeString(CompressionAttribute, _method.ToString());
                writer.WriteBase64(_bytes, 0, _bytes.Length);
                writer.WriteEndElement();
            }
        }
    }
}
