/*
 * Maps the channel-level compression choice onto the FastInfoset library's compression enum.
 */
using Sysalin.FastInfoset;
using Sysalin.Lzf;

namespace Sysalin.WCFX.Channels
{
    class EncodingCompressionMethodConverter
    {
        public static FastInfosetCompression ToConvert(EncodingCompressionMethod method)
        {
            // Only Lzf4 and GZip keep their own value; Deflate, Lzf, Lzf3 and Lzma all map to
            // FastInfoset Deflate, and any value not listed falls through to GZip.
            switch (method)
            {
                case EncodingCompressionMethod.Deflate:
                    return FastInfosetCompression.Deflate;
                case EncodingCompressionMethod.Lzf:
                    return FastInfosetCompression.Deflate;
                case EncodingCompressionMethod.Lzf3:
                    return FastInfosetCompression.Deflate;
                case EncodingCompressionMethod.Lzf4:
                    return FastInfosetCompression.Lzf4;
                case EncodingCompressionMethod.Lzma:
                    return FastInfosetCompression.Deflate;
                case EncodingCompressionMethod.GZip:
                default:
                    return FastInfosetCompression.GZip;
            }
        }
    }
}
