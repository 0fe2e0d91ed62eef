/*
 * Builds an HTTP message in memory: the start line, headers and body bytes are appended to a
 * pending buffer and sent to the target stream with a single Write on Flush. Init binds the writer
 * either to a connection's current stream or to any stream and drops leftover bytes, so one
 * instance can be reused across messages and connections. Subclasses add the start line.
 */
using System;
using System.IO;
using System.Text;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Writes one HTTP message. Start line, headers and raw bytes are gathered and go out on
    /// Flush; WriteContent sends a body of known length with its Content-Length header.
    /// </summary>
    internal abstract class HttpMessageWriter
    {
        HttpConnectionContext _context;
        Stream _stream;
        MemoryStream _pending = new MemoryStream();

        public void Init(HttpConnectionContext context)
        {
            _context = context;
            _stream = context.Stream;
            _pending.SetLength(0);
        }

        public void Init(Stream stream)
        {
            _context = null;
            _stream = stream;
            _pending.SetLength(0);
        }

        public HttpConnectionContext Context
        {
            get { return _context; }
        }

        protected void WriteChars(string text)
        {
            // UTF-8 produces the same bytes as ASCII for plain header text.
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            _pending.Write(bytes, 0, bytes.Length);
        }

        protected void WriteSP()
        {
            _pending.WriteByte((byte)' ');
        }

        protected void WriteCRLF()
        {
            _pending.WriteByte((byte)'\r');
            _pending.WriteByte((byte)'\n');
        }

        public void WriteHeaderLine(string name, string value)
        {
            WriteChars(name);
            WriteChars(": ");
            WriteChars(value);
            WriteCRLF();
        }

        public void WriteEndHeader()
        {
            WriteCRLF();
        }

        internal void WriteText(string text)
        {
            WriteChars(text);
        }

        internal void WriteLineEnd()
        {
            WriteCRLF();
        }

        public void WriteRaw(byte[] buffer, int offset, int count)
        {
            _pending.Write(buffer, offset, count);
        }

        public void WriteContent(byte[] buffer, int offset, int count)
        {
            // The header follows any headers already written, then the blank line and the body,
            // and one Flush sends everything; a count of 120 writes "Content-Length: 120".
            WriteHeaderLine("Content-Length", count.ToString());
            WriteEndHeader();
            WriteRaw(buffer, offset, count);
            Flush();
        }

        public void Flush()
        {
            if (_pending.Length > 0)
            {
                // GetBuffer gives the stream's internal array without copying; only the first
                // Length bytes belong to the message.
                _stream.Write(_pending.GetBuffer(), 0, (int)_pending.Length);
                _pending.SetLength(0);
            }
            // The stream is flushed even when nothing is pending, so data buffered by lower layers
            // such as security or compression wrappers is pushed out.
            _stream.Flush();
        }

        /// <summary>
        /// Only flushes; the underlying stream stays open for later messages on the same
        /// connection.
        /// </summary>
        public virtual void Close()
        {
            Flush();
        }
    }

    /// <summary>
    /// Writes a request; the start line reads "POST /path HTTP/1.1".
    /// </summary>
    internal sealed class HttpRequestWriter : HttpMessageWriter
    {
        /// <summary>
        /// For "POST" and "/svc" this writes "POST /svc HTTP/1.1" followed by CRLF.
        /// </summary>
        public void WriteStartLine(string method, string requestUri)
        {
            WriteChars(method);
            WriteSP();
            WriteChars(requestUri);
            WriteSP();
            WriteChars("HTTP/1.1");
            WriteCRLF();
        }
    }
}
