/*
 * Supplies bzip2 streams for a content encoding with the media type x-bzip2. Encoding streams are
 * BufferedOutputStream objects with an 8192-byte buffer, taken from a pool when one is available.
 * Each is re-initialized around a new BZip2OutputStream at the configured compression level, and
 * its OnClose handler returns it to the pool. Decoding streams are created anew each time.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.IO;
using Sysalin.BZip2;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    sealed class BZip2CompressionFactory : ContentEncoding
    {
        SynchronizedObjectPool<BufferedOutputStream> _bufferedStreamPool;
        EventHandler _onCloseDelegate;
        int _compressionLevel;

        public BZip2CompressionFactory(int compressionLevel)
            : base()
        {
            _bufferedStreamPool = new SynchronizedObjectPool<BufferedOutputStream>();
            _onCloseDelegate = new EventHandler(OnStreamClosed);
            _compressionLevel = compressionLevel;
        }

        public override string MediaType
        {
            get { return "x-bzip2"; }
        }
        

        public override Stream CreateEncodingStream(Stream output, bool leaveOpen)
        {
            BufferedOutputStream buffered;

            if (!_bufferedStreamPool.TakeFromInstance(out buffered))
            {
                buffered = new BufferedOutputStream(8192);
                // The close handler is set once, when the stream is created, so a pooled stream
                // keeps it across reuses.
                buffered.OnClose = _onCloseDelegate;
            }

            buffered.Init(new BZip2OutputStream(output, _compressionLevel, leaveOpen));

            return buffered;
        }

        public override Stream CreateDecodingStream(Stream input, bool leaveOpen)
        {
            return new BZip2InputStream(input, leaveOpen);
        }

        private void OnStreamClosed(object sender, EventArgs args)
        {
            // Only closes raised with a sender are returned, and the cast passes null for a sender
            // of any other type.
            if (sender != null)
                _bufferedStreamPool.ReturnToInstance(sender as BufferedOutputStream);
        }
    }
}
