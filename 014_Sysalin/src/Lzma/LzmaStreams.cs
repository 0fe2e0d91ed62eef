/*
 * Wraps SharpCompress LzmaStream in the 13-byte .lzma header. LzmaOutputStream writes the header
 * itself at construction and then passes every write to an encoder that writes into the same inner
 * stream. Dispose finishes the encoder before the inner stream is flushed and, unless leaveOpen,
 * disposed. LzmaInputStream reads the header back and hands the property bytes and the size to a
 * decoding LzmaStream.
 */
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace Sysalin.Lzma
{
    /// <summary>
    /// LZMA compression of what is written, handed on to SharpCompress, in the .lzma layout: the
    /// five coder property bytes, the uncompressed size (-1, unknown), then the data ending with
    /// the end marker. The compression level (0-9) picks the dictionary size.
    /// </summary>
    public class LzmaOutputStream : Stream
    {
        /// <summary>
        /// This is the same stream the encoder writes to, so the header and the compressed data
        /// share it.
        /// </summary>
        readonly Stream _innerStream;
        readonly bool _leaveOpen;
        LzmaStream _encoder;

        public LzmaOutputStream(Stream stream, int compressionLevel, bool leaveOpen)
        {
            _innerStream = stream;
            _leaveOpen = leaveOpen;
            // The level is clamped first: 12 becomes 9 and -3 becomes 0.
            int level = Math.Max(0, Math.Min(9, compressionLevel));
            // Level 0 gives 64 KiB, each level doubles it, up to 32 MiB at 9.
            _encoder = new LzmaStream(new LzmaEncoderProperties(true, 1 << (16 + level)), false, stream);
            // The header is 5 property bytes and then 8 size bytes. Eight 0xFF bytes read as a
            // signed 64-bit value give -1.
            byte[] header = new byte[13];
            Buffer.BlockCopy(_encoder.Properties, 0, header, 0, 5);
            for (int i = 5; i < 13; i++)
                header[i] = 0xFF;
            // The header goes to the inner stream at construction, before any Write hands data to
            // the encoder.
            stream.Write(header, 0, header.Length);
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The data goes out as a whole when the stream is closed; LZMA has no flush point.
        /// </summary>
        public override void Flush()
        {
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Bytes go straight to the encoder. It writes its output into the inner stream itself.
            _encoder.Write(buffer, offset, count);
        }

        protected override void Dispose(bool disposing)
        {
            // _encoder is set to null after the first dispose, so a repeated Dispose does nothing.
            // The encoder is disposed first so that its final bytes are written before the flush.
            if (disposing && _encoder != null)
            {
                _encoder.Dispose();
                _encoder = null;
                _innerStream.Flush();
                if (!_leaveOpen)
                    _innerStream.Dispose();
            }
            base.Dispose(disposing);
        }

        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// Reads what LzmaOutputStream wrote (the .lzma layout), handed on to SharpCompress.
    /// </summary>
    public class LzmaInputStream : Stream
    {
        readonly Stream _innerStream;
        readonly bool _leaveOpen;
        LzmaStream _decoder;

        public LzmaInputStream(Stream stream, bool leaveOpen)
        {
            _innerStream = stream;
            _leaveOpen = leaveOpen;
            byte[] header = new byte[13];
            int n = 0, r;
            // The loop stops early only if the inner stream ends. Fewer than 13 bytes means the
            // header is incomplete.
            while (n < header.Length && (r = stream.Read(header, n, header.Length - n)) > 0)
                n += r;
            if (n < header.Length)
                throw new InvalidDataException("The LZMA header is incomplete.");
            byte[] properties = new byte[5];
            Buffer.BlockCopy(header, 0, properties, 0, 5);
            // BitConverter reads the machine's byte order. The all-0xFF size LzmaOutputStream
            // writes gives -1 in either order.
            long size = BitConverter.ToInt64(header, 5);
            // -1 is passed as the compressed size, which is not stored in the header.
            _decoder = new LzmaStream(properties, stream, -1, size);
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returns whatever the decoder returns, including 0 at the end of the data.
            return _decoder.Read(buffer, offset, count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _decoder != null)
            {
                // Unlike the output stream there is nothing to flush here. The decoder is
                // disposed, and the inner stream too unless leaveOpen was given.
                _decoder.Dispose();
                _decoder = null;
                if (!_leaveOpen)
                    _innerStream.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void Flush() { }
        public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
