/*
 * Wraps a connection stream so that writes pass through an encoding stream and reads through a
 * decoding stream, both made by the content encoding over the same inner stream. Each wrapper is
 * created on the first write or read, so a direction never used never gets one. Flush pushes the
 * encoder's buffered output into the inner stream before flushing that. Close shuts the wrappers
 * first and always closes the inner stream afterwards. Seeking, length and position are not
 * supported.
 */
using System;
using System.IO;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// A connection stream upgraded to compression: what is written is compressed with the content
    /// encoding before it reaches the inner stream, what is read is decompressed. Flush pushes the
    /// compressed bytes written so far to the peer.
    /// </summary>
    internal sealed class CompressionUpgradeStream : Stream
    {
        private readonly ContentEncoding _contentEncoding;
        private readonly Stream _inner;
        private Stream _input;
        private Stream _output;

        public CompressionUpgradeStream(ContentEncoding contentEncoding, Stream inner)
        {
            _contentEncoding = contentEncoding;
            _inner = inner;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Created on the first Read, so a connection that only writes never builds a decoder.
            if (_input == null) _input = _contentEncoding.CreateDecodingStream(_inner, true);
            return _input.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Created on the first Write; every later write goes through the same encoder, which
            // keeps its compression state for the life of the connection.
            if (_output == null) _output = _contentEncoding.CreateEncodingStream(_inner, true);
            _output.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            // The encoder goes first so its buffered compressed bytes are in the inner stream
            // before that stream is flushed; flushing only the inner stream would leave them
            // behind.
            if (_output != null) _output.Flush();
            _inner.Flush();
        }

        public override void Close()
        {
            try
            {
                if (_output != null) _output.Close();
                if (_input != null) _input.Close();
            }
            finally
            {
                // Runs in finally, so the inner stream is closed even when closing a wrapper
                // throws.
                _inner.Close();
                base.Close();
            }
        }

        public override bool CanRead { get { return _inner.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return _inner.CanWrite; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
