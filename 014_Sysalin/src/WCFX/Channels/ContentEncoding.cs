using System.IO;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// A content (transfer) encoding such as gzip or x-lzf: its media type token and the streams that
    /// encode outgoing and decode incoming content.
    /// </summary>
    public abstract class ContentEncoding : IContentEncodingFactory
    {
        public abstract string MediaType { get; }

        public abstract Stream CreateEncodingStream(Stream output, bool leaveOpen);

        public abstract Stream CreateDecodingStream(Stream input, bool leaveOpen);

        public override string ToString()
        {
            return MediaType;
        }
    }
}
