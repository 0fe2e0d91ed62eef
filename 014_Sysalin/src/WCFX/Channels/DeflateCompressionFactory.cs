/*
 * ContentEncoding for the deflate token that wraps streams in the library's DeflateOutputStream
 * and DeflateInputStream. The level, the zlibFormat flag and ForceBuffering are read each time a
 * stream is created, so a change applies only to streams made afterwards.
 */
using Sysalin.GZip;
using System.IO;
namespace Sysalin.WCFX.Channels
{
    sealed class DeflateCompressionFactory : ContentEncoding
    {
        /// <summary>
        /// The initializer value 3 is always replaced by the constructor argument.
        /// </summary>
        int _compressionLevel = 3;
        bool _zlibFormat = false;
        bool _forceBuffering = true;

        public DeflateCompressionFactory(int compressionLevel)
        {
            _compressionLevel = compressionLevel;
        }

        public override string MediaType
        {
            get { return "deflate"; }
        }

        public override Stream CreateEncodingStream(Stream output, bool leaveOpen)
        {
            return new DeflateOutputStream(output, _compressionLevel, leaveOpen, _zlibFormat);
        }

        public override Stream CreateDecodingStream(Stream input, bool leaveOpen)
        {
            // The decoding stream takes the current ForceBuffering value, which is true unless
            // changed.
            DeflateInputStream stream = new DeflateInputStream(input, leaveOpen, _zlibFormat);
            stream.ForceBuffering = ForceBuffering;
            return stream;
        }

        public bool ForceBuffering
        {
            get { return _forceBuffering; }
            set { _forceBuffering = value; }
        }

        public int CompressionLevel
        {
            get { return _compressionLevel; }
            set { _compressionLevel = value; }
        }

        /// <summary>
        /// Passed to both stream types, so encoding and decoding use the same setting.
        /// </summary>
        public bool zlibFormat
        {
            get { return _zlibFormat; }
            set { _zlibFormat = value; }
        }
    }
}
