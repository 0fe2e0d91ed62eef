/*
 * Wraps an EnvelopeFormatter that does the actual enveloping and de-enveloping of WCF messages,
 * and exposes its compression settings as pass-through properties. Each instance owns its own
 * formatter and sets Fast Infoset XML encoding on it, so every message it handles uses that
 * encoding.
 */
namespace Sysalin.WCFX.Behaviors
{
    using System.ServiceModel.Channels;
    using Sysalin.WCFX.Channels;

    public class MessageBodyEnvelope
    {
        public MessageBodyEnvelope()
        {
            _formatter = new EnvelopeFormatter();
            _formatter.XmlEncoding = new XmlFastInfosetEncoding();
            // Defaults: compression applies above 2048, at level 3, using GZip. Callers may change
            // these through the properties at any time, since each property reads and writes the
            // formatter directly.
            CompressionThreshold = 2048;
            CompressionLevel = 3;
            CompressionMethod = EncodingCompressionMethod.GZip;
        }

        public Message Envelope(Message message)
        {
            return _formatter.Envelope(message);
        }

        public Message DeEnvelope(Message message)
        {
            return _formatter.DeEnvelope(message);
        }

        public Sysalin.WCFX.Channels.EncodingCompressionMethod CompressionMethod
        {
            get { return _formatter.CompressionMethod; }
            set { _formatter.CompressionMethod = value; }
        }

        public int CompressionLevel
        {
            get { return _formatter.CompressionLevel; }
            set { _formatter.CompressionLevel = value; }
        }

        public int CompressionThreshold
        {
            get { return _formatter.CompressionThreshold; }
            set { _formatter.CompressionThreshold = value; }
        }
        private EnvelopeFormatter _formatter;
    }
}
