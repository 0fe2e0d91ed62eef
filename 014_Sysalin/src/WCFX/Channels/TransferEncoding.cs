/*
 * Abstract HTTP transfer encoding: wraps message writer and reader streams and names itself with a
 * token.
 */
namespace Sysalin.WCFX.Channels
{
    using System.IO;
    using System.IO.Compression;

    internal abstract class TransferEncoding
    {
        public abstract Stream CreateOutputStream(HttpMessageWriter writer);

        public abstract Stream CreateIntputStream(HttpMessageReader reader);

        public abstract string Token { get; }
    }

   
}
