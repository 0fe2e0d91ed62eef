/*
 * Writes an HTTP/1.1 status line. When closed, it either closes the connection context or returns
 * this writer to it, depending on the context's keep-alive flag.
 */
using System;
using System.Net.Sockets;

namespace Sysalin.WCFX.Channels
{
    sealed internal class HttpResponseWriter : HttpMessageWriter
    {
        /// <summary>
        /// Produces, for example, "HTTP/1.1 200 OK" followed by CRLF.
        /// </summary>
        public void WriteStatusLine(int statusCode, string reasonPhrase)
        {
            WriteChars(__httpVersion);
            WriteSP();
            WriteChars(Convert.ToString(statusCode));
            WriteSP();
            WriteChars(reasonPhrase);
            WriteCRLF();
        }

        const string __httpVersion = "HTTP/1.1";

        /// <summary>
        /// The base writer closes first. Then a context without keep-alive is closed; otherwise the
        /// writer goes back to the context for the next response.
        /// </summary>
        public override void Close()
        {
            base.Close();
            if(Context != null)
            {
                if(Context._keepAlive == false)
                    Context.Close();
                else
                    Context.ReturnResponseWriter(this);
            }
        }
    }
}
