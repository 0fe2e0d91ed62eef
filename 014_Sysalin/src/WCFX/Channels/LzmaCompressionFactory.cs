using System.IO;
using Sysalin.Lzma;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Content encoding that uses the LZMA streams under the token "x-lzma".
    /// </summary>
    sealed class LzmaCompressionFactory : ContentEncoding
    {
        int _compressionLevel = 3;

        public LzmaCompressionFactory(int compressionLevel)
        {
            _compressionLevel = compressionLevel;
        }

        public override string MediaType
        {
            get { return "x-lzma"; }
        }

        public override Stream CreateEncodingStream(Stream output, bool leaveOpen)
        {
            return new LzmaOutputStream(output, _compressionLevel, leaveOpen);
        }

        public override Stream CreateDecodingStream(Stream input, bool leaveOpen)
        {
            return new LzmaInputStream(input, leaveOpen);
        }

        public int CompressionLevel
        {
            get { return _compressionLevel; }
            set { _compressionLevel = value; }
        }
    }
}
