using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// HTTP Basic authentication (RFC 2617) of the lite HTTP transport, for the server
    /// (WWW-Authenticate) or, with proxy set, a proxy (Proxy-Authenticate).
    /// </summary>
    internal sealed class HttpAuthentication
    {
        const string Realm = "WCFX";
        readonly bool _proxy;

        public HttpAuthentication(bool proxy)
        {
            _proxy = proxy;
        }

        string AuthorizationHeader
        {
            get { return _proxy ? "Proxy-Authorization" : "Authorization"; }
        }

        string ChallengeHeader
        {
            get { return _proxy ? "Proxy-Authenticate" : "WWW-Authenticate"; }
        }

        /// <summary>
        /// Server side: checks the request's credentials with the validator. Returns null when they
        /// pass, else the challenge headers to send with the 401 answer.
        /// </summary>
        public WebHeaderCollection Authorize(HttpConnectionContext connection, IHttpUsernamePasswordValidator validator, HttpRequestMessageProperty property)
        {
            string authorization = property.Headers[AuthorizationHeader];
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                    int colon = credentials.IndexOf(':');
                    if (colon >= 0)
                    {
                        validator.Validate(credentials.Substring(0, colon), credentials.Substring(colon + 1));
                        return null;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine(e.Message, "Error");
                }
            }

            WebHeaderCollection challenge = new WebHeaderCollection();
            challenge.Add(ChallengeHeader, "Basic realm=\"" + Realm + "\"");
            return challenge;
        }

        /// <summary>
        /// Client side: reads the rest of the challenge answer and returns the header that
        /// answers it with the given credentials.
        /// </summary>
        public IDictionary<string, string> Authenticate(HttpConnectionContext connection, string userName, string password, HttpMessageReader reader)
        {
            string challenge = null;
            int contentLength = 0;
            while (reader.State != HttpMessageReaderState.Body)
            {
                string name, value;
                reader.ReadHeaderLine(out name, out value);
                if (String.Equals(name, ChallengeHeader, StringComparison.OrdinalIgnoreCase)) challenge = value;
                else if (String.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase)) int.TryParse(value, out contentLength);
            }
            if (contentLength > 0) reader.ReadRaw(new byte[contentLength], 0, contentLength);

            if (challenge == null || !challenge.StartsWith("Basic", StringComparison.OrdinalIgnoreCase))
                throw new ProtocolException(String.Format("The HTTP authentication scheme '{0}' is not supported.", challenge));

            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers[AuthorizationHeader] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
            return headers;
        }
    }
}
