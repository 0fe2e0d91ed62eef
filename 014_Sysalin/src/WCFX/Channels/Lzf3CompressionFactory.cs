/*
 * ContentEncoding for the x-lzf3 token, wrapping streams in Lzf3OutputStream and Lzf3InputStream.
 * It has no settings, so every instance behaves the same.
 */
using Sysalin.Lzf;
using System.IO;
namespace Sysalin.WCFX.Channels
{
    sealed class Lzf3CompressionFactory : ContentEncoding
    {
        public Lzf3CompressionFactory() { }

        public override string MediaType
        {
            get { return "x-lzf3"; }
        }

        public override Stream CreateEncodingStream(Stream output, bool leaveOpen)
        {
            return new Lzf3OutputStream(output, leaveOpen);
        }

        public override Stream CreateDecodingStream(Stream input, bool leaveOpen)
        {
            return new Lzf3InputStream(input, leaveOpen);
        }
    }

}
