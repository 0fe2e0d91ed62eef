/*
 * Three enums for envelope settings: compression method (None or Deflate), compression effort (Low
 * or High), and the XML encoding (Text, FastInfoset or NetBinary).
 */
namespace Sysalin.WCFX.Behaviors
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using Sysalin.WCFX.Channels;

    public enum EnvelopeCompressionMethod
    {
        None,
        Deflate,
    }

    public enum EnvelopeCompressionEffort
    {
        Low,
        High,
    }

    public enum EnvelopeXmlEncoding
    {
        Text,
        FastInfoset,
        NetBinary,
    }
}
