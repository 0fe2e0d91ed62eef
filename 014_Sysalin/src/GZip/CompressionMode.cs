/*
 * Declares the compress/decompress direction and the stream data-type codes.
 */
namespace Sysalin.GZip
{
    public enum CompressionMode
    {
        Compress,
        Decompress
    }

    internal enum ZStreamDataType
    {
        Z_BINARY = 0,
        Z_TEXT = 1,
        Z_ASCII = 1,
        Z_UNKNOWN = 2
    }
}
