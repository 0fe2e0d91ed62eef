/*
 * Two compression enums with overlapping names but different numbering: GZip is 0 in
 * CompressionAlgorithms and 1 in CompressionMethod, so convert between them by name, never by
 * number.
 */
namespace Sysalin.WCFX.Channels
{
    public enum CompressionAlgorithms
    {
        GZip,
        Deflate,
        DeflateGZip,
        Lzma,
        BZip2,
        Lzf,
        Lzf3,
        Lzf4
    }

    public enum CompressionMethod
    {
        Deflate,
        GZip,
        Lzma,
        BZip2,
        Lzf,
        Lzf3,
        Lzf4
        
    }
}
