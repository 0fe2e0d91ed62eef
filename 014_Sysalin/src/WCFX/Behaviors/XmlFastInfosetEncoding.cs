using System.IO;
using System.Xml;
using Sysalin.FastInfoset;

namespace Sysalin.WCFX.Behaviors
{
    /// <summary>
    /// Fast Infoset as the XML encoding of an enveloped message body.
    /// </summary>
    internal sealed class XmlFastInfosetEncoding : IXmlEncoding
    {
        public XmlDictionaryWriter GetWriter(Stream stream)
        {
            return XmlDictionaryWriter.CreateDictionaryWriter(new XmlFastInfosetWriter(stream, new XmlWriterSettings { CloseOutput = false }));
        }

        public XmlDictionaryReader GetReader(Stream stream, XmlDictionaryReaderQuotas quotas)
        {
            XmlReaderSettings settings = new XmlReaderSettings { CloseInput = false };
            return XmlDictionaryReader.CreateDictionaryReader(new XmlFastInfosetReader(stream, settings));
        }
    }
}
