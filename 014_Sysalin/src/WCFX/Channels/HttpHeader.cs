using System;
using System.Collections.Generic;

namespace Sysalin.WCFX.Channels
{
    internal static class HttpHeader
    {
        /// <summary>
        /// Reads the header lines that follow the start line into the dictionary, up to the body;
        /// a repeated name keeps its last value.
        /// </summary>
        public static void ReadHttpResponseHeaders(HttpMessageReader reader, IDictionary<string, string> headers)
        {
            while (reader.State != HttpMessageReaderState.Body)
            {
                string name, value;
                reader.ReadHeaderLine(out name, out value);
                headers[name] = value;
            }
        }
    }
}
