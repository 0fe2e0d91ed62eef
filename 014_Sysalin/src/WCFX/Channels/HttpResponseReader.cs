/*
 * Parses the status line of an HTTP response into version, status code and reason phrase, using
 * the reading helpers of the base message reader. On Close it resets the reader and hands the
 * connection context back to the owning request channel.
 */
using System.Net.Sockets;
using System.Net;

namespace Sysalin.WCFX.Channels
{
    sealed class HttpResponseReader : HttpMessageReader
    {
        string _httpVersion;
        string _statusCode;
        string _reasonPhrase;

        private IHttpRequestChannel _owner;

        public HttpResponseReader(IHttpRequestChannel owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The line is split at the first two spaces, and the rest up to CRLF becomes the reason
        /// phrase, which may contain spaces. The method returns the completion flag that
        /// ReadTillCRLF reports.
        /// </summary>
        public override bool ReadStartLine()
        {
            bool parsedComplete = false;
            _httpVersion = ReadTillSP();
            _statusCode = ReadTillSP();
            _reasonPhrase = ReadTillCRLF(out parsedComplete);

            return parsedComplete;
        }

        /// <summary>
        /// Parser state is reset before the context goes back to the owner for reuse. With no
        /// owner, only the reset happens.
        /// </summary>
        public override void Close()
        {
            Restart();
            if (_owner != null)
                _owner.RecycleConnection(this.Context);
        }

        public override string HttpVersion
        {
            get
            {
                return _httpVersion;
            }
        }

        public string StatusCode
        {
            get
            {
                return _statusCode;
            }
        }

        public string ReasonPhrase
        {
            get
            {
                return _reasonPhrase;
            }
        }
    }
}
