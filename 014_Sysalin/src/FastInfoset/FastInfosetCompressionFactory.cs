/*
 * Chooses, from a FastInfosetCompression value, the stream class that compresses a document as it
 * is written or decompresses it as it is read, wrapped around the caller's stream. Each case of
 * CreateOutputStream has a partner in CreateInputStream, and only that partner reads back what it
 * wrote, so the two switches must list the same members. Any member with no case throws
 * ArgumentOutOfRangeException instead of passing data through uncompressed.
 */
namespace Sysalin.FastInfoset
{
    using System;
    using System.IO;
    using Sysalin.BZip2;
    using Sysalin.GZip;
    using Sysalin.Lzf;
    using Sysalin.Lzma;

    /// <summary>
    /// Wraps the stream a Fast Infoset document is written to or read from in the compression
    /// the caller chose. leaveOpen keeps the caller's stream open when the wrapper is closed.
    /// </summary>
    internal static class FastInfosetCompressionFactory
    {
        /// <summary>
        /// compressionLevel is passed to the stream class unchecked; the range it accepts is up to
        /// that class.
        /// </summary>
        public static Stream CreateOutputStream(Stream output, FastInfosetCompression compression, int compressionLevel, bool leaveOpen)
        {
            switch (compression)
            {
                case FastInfosetCompression.Deflate:
                    return new DeflateOutputStream(output, compressionLevel, leaveOpen);
                case FastInfosetCompression.GZip:
                    return new GZipOutputStream(output, compressionLevel, leaveOpen);
                case FastInfosetCompression.Lzma:
                    return new LzmaOutputStream(output, compressionLevel, leaveOpen);
                case FastInfosetCompression.BZip2:
                    return new BZip2OutputStream(output, compressionLevel, leaveOpen);
                // The three LZF streams take no level, so compressionLevel is ignored for them.
                case FastInfosetCompression.Lzf:
                    return new LzfOutputStream(output, leaveOpen);
                case FastInfosetCompression.Lzf3:
                    return new Lzf3OutputStream(output, leaveOpen);
                case FastInfosetCompression.Lzf4:
                    return new Lzf4OutputStream(output, leaveOpen);
                default:
                    throw new ArgumentOutOfRangeException("compression");
            }
        }

        /// <summary>
        /// Reading takes no level; the only choice is which format to expect.
        /// </summary>
        public static Stream CreateInputStream(Stream input, FastInfosetCompression compression, bool leaveOpen)
        {
            switch (compression)
            {
                case FastInfosetCompression.Deflate:
                    return new DeflateInputStream(input, leaveOpen);
                case FastInfosetCompression.GZip:
                    return new GZipInputStream(input, leaveOpen);
                case FastInfosetCompression.Lzma:
                    return new LzmaInputStream(input, leaveOpen);
                case FastInfosetCompression.BZip2:
                    return new BZip2InputStream(input, leaveOpen);
                case FastInfosetCompression.Lzf:
                    return new LzfInputStream(input, leaveOpen);
                case FastInfosetCompression.Lzf3:
                    return new Lzf3InputStream(input, leaveOpen);
                case FastInfosetCompression.Lzf4:
                    return new Lzf4InputStream(input, leaveOpen);
                default:
                    throw new ArgumentOutOfRangeException("compression");
            }
        }
    }
}
