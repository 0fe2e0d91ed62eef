/*
 * Pairs a factory for an XmlDictionaryWriter over a stream with one for an XmlDictionaryReader
 * bounded by the given quotas.
 */
using System.IO;
using System.Xml;

namespace Sysalin.WCFX.Behaviors
{
	internal interface IXmlEncoding
	{
		XmlDictionaryWriter GetWriter(Stream stream);
		XmlDictionaryReader GetReader(Stream stream, XmlDictionaryReaderQuotas quotas);
	}
}
