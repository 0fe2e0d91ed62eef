/*
 * ContentEncoding for the gzip token that wraps streams in GZipOutputStream and GZipInputStream,
 * reading the compression level each time an encoder is created. It also keeps a pool of
 * BufferedOutputStream objects and an OnStreamClosed handler that hands a closed stream back to
 * that pool.
 */
using System;
using System.IO;
using Sysalin.GZip;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    sealed class GzipCompressionFactory : ContentEncoding
    {
        int _compressionLevel = 3;
        EventHandler _onCloseDelegate;
        SynchronizedObjectPool<BufferedOutputStream> _bufferedStreamPool;

        public GzipCompressionFactory(int compressionLevel)
        {
            _compressionLevel = compressionLevel;
            _bufferedStreamPool = new SynchronizedObjectPool<BufferedOutputStream>();
            _onCloseDelegate = new EventHandler(OnStreamClosed);
        }

        public override string MediaType
        {
            get { return "gzip"; }
        }

        void OnStreamClosed(object sender, EventArgs args)
        {
            // A null sender is ignored.
            if (sender != null)
                _bufferedStreamPool.ReturnToInstance(sender as BufferedOutputStream);
        }

        /// <summary>
        /// Only the encoder takes the level; the decoder is built from the input stream and
        /// leaveOpen alone.
        /// </summary>
        public override Stream CreateEncodingStream(Stream output, bool leaveOpen)
        {
            return new GZipOutputStream(output, _compressionLevel, leaveOpen);
        }

        public override Stream CreateDecodingStream(Stream input, bool leaveOpen)
        {
            return new GZipInputStream(input, leaveOpen);
        }

        public int CompressionLevel
        {
            get { return _compressionLevel; }
            set { _compressionLevel = value; }
        }
    }
}
