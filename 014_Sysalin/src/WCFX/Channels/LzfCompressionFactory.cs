using System.IO;
using Sysalin.Lzf;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// LZF application stream factory.
    /// </summary>
    internal sealed class LzfCompressionFactory : ContentEncoding
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public LzfCompressionFactory()
        {
        }

        /// <summary>
        /// Gets the media-type value.
        /// </summary>
        public override string MediaType
        {
            // Media type that identifies LZF-compressed content; both sides must use the same
            // value.
            get { return "x-lzf"; }
        }

        /// <summary>
        /// Create encoding stream.
        /// </summary>
        /// <param name="output">Underlying output stream.</param>
        /// <param name="leaveOpen">Leave the stream open after disposal.</param>
        public override Stream CreateEncodingStream(Stream output, bool leaveOpen)
        {
            // leaveOpen is passed through, so disposing the compression stream can keep the
            // transport stream open.
            return new LzfOutputStream(output, leaveOpen);
        }

        /// <summary>
        /// Create decoding stream.
        /// </summary>
        /// <param name="input">Underlying input stream.</param>
        /// <param name="leaveOpen">Leave the stream open after disposal.</param>
        public override Stream CreateDecodingStream(Stream input, bool leaveOpen)
        {
            // The decoding side mirrors the encoding stream and honours the same leaveOpen rule.
            return new LzfInputStream(input, leaveOpen);
        }
    }
}
