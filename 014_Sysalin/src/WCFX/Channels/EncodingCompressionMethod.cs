/*
 * Compression choices for an encoding; None is first, so it is the zero value an unset field
 * holds.
 */
namespace Sysalin.WCFX.Channels
{
    public enum EncodingCompressionMethod
    {
        None,
        Deflate,
        GZip,
        Lzma,
        BZip2,
        Lzf,
        Lzf3,
        Lzf4
        
    }
}
