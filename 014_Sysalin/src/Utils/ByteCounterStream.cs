using System;
using System.IO;

namespace Sysalin.Utils
{
    /// <summary>
    /// Passes reads and writes through to the inner stream, telling BytesRead how many bytes each
    /// read brought.
    /// </summary>
    public class ByteCounterStream : Stream
    {
        readonly Stream _innerStream;

        public ByteCounterStream(Stream stream)
        {
            _innerStream = stream;
        }

        public event BytesReadCallback BytesRead;

        public override int Read(byte[] buffer, int offset, int count)
        {
            int n = _innerStream.Read(buffer, offset, count);
            if (n > 0)
            {
                BytesReadCallback callback = BytesRead;
                if (callback != null)
                    callback(this, n);
            }
            return n;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _innerStream.Write(buffer, offset, count);
        }

        public override bool CanRead { get { return _innerStream.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return _innerStream.CanWrite; } }
        public override long Length { get { return _innerStream.Length; } }

        public override long Position
        {
            get { return _innerStream.Position; }
            set { throw new NotSupportedException(); }
        }

        public override void Flush()
        {
            _innerStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _innerStream.Dispose();
            base.Dispose(disposing);
        }
    }
}
