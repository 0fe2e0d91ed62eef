using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX
{
    /// <summary>
    /// Maps the compression algorithms a binding offers to the one method a non-negotiating
    /// element applies. The enums list their members in different orders, so each is mapped by
    /// name; DeflateGZip gives gzip, as content negotiation does.
    /// </summary>
    internal static class XCompressionConverter
    {
        public static CompressionMethod ToCompressionMethod(CompressionAlgorithms algorithms)
        {
            switch (algorithms)
            {
                case CompressionAlgorithms.Deflate: return CompressionMethod.Deflate;
                case CompressionAlgorithms.Lzma: return CompressionMethod.Lzma;
                case CompressionAlgorithms.BZip2: return CompressionMethod.BZip2;
                case CompressionAlgorithms.Lzf: return CompressionMethod.Lzf;
                case CompressionAlgorithms.Lzf3: return CompressionMethod.Lzf3;
                case CompressionAlgorithms.Lzf4: return CompressionMethod.Lzf4;
                default: return CompressionMethod.GZip;
            }
        }

        public static EncodingCompressionMethod ToEnvelopeCompressionMethod(CompressionAlgorithms algorithms)
        {
            switch (algorithms)
            {
                case CompressionAlgorithms.Deflate: return EncodingCompressionMethod.Deflate;
                case CompressionAlgorithms.Lzma: return EncodingCompressionMethod.Lzma;
                case CompressionAlgorithms.BZip2: return EncodingCompressionMethod.BZip2;
                case CompressionAlgorithms.Lzf: return EncodingCompressionMethod.Lzf;
                case CompressionAlgorithms.Lzf3: return EncodingCompressionMethod.Lzf3;
                case CompressionAlgorithms.Lzf4: return EncodingCompressionMethod.Lzf4;
                default: return EncodingCompressionMethod.GZip;
            }
        }
    }
}
