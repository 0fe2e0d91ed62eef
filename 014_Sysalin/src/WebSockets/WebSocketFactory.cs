/*
 * Opens client WebSocket connections over HTTP. Connect first generates a fresh key and its
 * expected answer, then takes a connection from a pool built on first use and sends the upgrade
 * request. It answers at most one proxy (407) and one server (401) challenge by reconnecting and
 * resending with authentication headers. It then checks for status 101 and an exact
 * Sec-WebSocket-Accept match and stores any cookie. An optional OnHandshake callback can veto the
 * connection. The writer and reader are then wrapped in a WebSocketImpl. Settings are plain
 * properties; proxy, security and upgrade settings take effect only when the pool is first built.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.ServiceModel.Channels;
using System.Diagnostics;
using Sysalin.WCFX.Channels;
using System.Collections.Generic;
using System.Collections;
using Sysalin.Utils;
using System.ServiceModel;


namespace Sysalin.WebSockets
{
    class WebSocketFactory : IHttpRequestChannel
    {
        TraceSource traceSource;
        HttpConnectionFactoryPool _connectionFactoryPool = null;
        bool bypassProxyOnLocal;
        bool useDefaultProxy;
        Uri proxyAddress;
        /// <summary>
        /// SHA-1 hash (20 bytes) that the server must echo in Sec-WebSocket-Accept; replaced on
        /// every Connect.
        /// </summary>
        byte[] _secResponse = new byte[20];
        string _secKey;
        System.Net.CookieContainer cookieContainer;
        HttpAuthentication _authentication = new HttpAuthentication(false);
        /// <summary>
        /// Separate helpers for server and proxy challenges; the constructor flag selects proxy
        /// behaviour.
        /// </summary>
        HttpAuthentication _proxyAuthentication = new HttpAuthentication(true);
        WebSocketUsernamePasswordCredentials _clientCredentials = new WebSocketUsernamePasswordCredentials();
        WebSocketUsernamePasswordCredentials _proxyCredentials = new WebSocketUsernamePasswordCredentials();
        string protocol;
        string origin;
        string extensions;
        TransportSecurityProvider _securityProvider;
        System.ServiceModel.Channels.StreamUpgradeProvider _streamUpgradeProvider;

        CompressionScheme compressionScheme;
        int compressionLevel;




        public WebSocketFactory()
        {
            // Defaults are no compression, level 3 and a direct connection without any proxy.
            CompressionScheme = CompressionScheme.None;
            CompressionLevel = 3;
            BypassProxyOnLocal = false;
            UseDefaultWebProxy = false;
        }


        /// <summary>
        /// Generating SecKey and SecResponse for upgrade request.
        /// </summary>
        void GenerateTheSecKey()
        {
            // 16 random bytes give a 24-character base64 key. Appending the fixed GUID the
            // WebSocket protocol defines and hashing with SHA-1 yields the accept value, computed
            // in advance so the reply can be compared byte by byte.
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            Byte[] seckeyBytes = new Byte[16];
            rng.GetBytes(seckeyBytes);

            string stringChallenge = System.Convert.ToBase64String(seckeyBytes);
            string stringHandTwo = stringChallenge + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
            byte[] rspMessageData = Encoding.UTF8.GetBytes(stringHandTwo);
            SHA1 response = new SHA1Managed();
            response.TransformFinalBlock(rspMessageData, 0, rspMessageData.Length);
            _secResponse = response.Hash;
            _secKey = stringChallenge;
        }


        public System.Net.CookieContainer CookieContainer {
            get => cookieContainer;
            set => cookieContainer = value;
        }

        public string Protocol {
            get => protocol;
            set => protocol = value;
        }

        public string Origin {
            get => origin;
            set => origin = value;
        }

        public string Extensions {
            get => extensions;
            set => extensions = value;
        }


        /// <summary>
        /// Both public overloads end in the internal Connect, which uses the URI as both address
        /// and target.
        /// </summary>
        public WebSocketImpl Connect(string uri)
        {
            return Connect(new System.Uri(uri));
        }


        public WebSocketImpl Connect(Uri uri)
        {
            return Connect(new System.ServiceModel.EndpointAddress(uri), uri);
        }


        internal WebSocketImpl Connect(System.ServiceModel.EndpointAddress address, Uri uri)
        {
            // Must run before the headers are written, because they send _secKey and the reply is
            // checked against _secResponse.
            GenerateTheSecKey();
            var connectActivity = new TraceActivity(TraceSource, TraceEventType.Information, "Connecting to " + uri);


            try
            {
     
            var connection = GetConnection(address, uri);
           
            var writer = new HttpRequestWriter();
            // Writer and reader share one connection; Authenticate re-initialises both on a new
            // one.
            writer.Init(connection); 
            var reader = new HttpResponseReader(this);
            reader.Init(connection);
            TraceSource.TraceVerbose("Send client handshake.");
            WriteWebSocketHeaders(writer, uri);
            writer.WriteEndHeader();
            writer.Flush();

                TraceSource.TraceVerbose("Waiting server reply...");
            reader.ReadStartLine();

            // The proxy challenge is handled before the server challenge, so a proxy demand
            // followed by a server demand each get one round. A repeated 407 or 401 falls through
            // to the 101 check and fails.
            if (reader.StatusCode == "407")
            {
                // Without credentials, the connection is closed before throwing.
                if (!_proxyCredentials.Check()) { connection.Close(); throw new WebSocketException("HTTP proxy requested the client authentication, but client credentials are not provided."); }
                IDictionary<String, String> headers = _proxyAuthentication.Authenticate(connection, _proxyCredentials.Username, _proxyCredentials.Password, reader);


                // Passed by ref because Authenticate replaces the connection; later Close calls
                // and the returned socket use the new one.
                Authenticate(ref connection, writer, reader, address, uri, headers);

                reader.ReadStartLine();
            }
            if (reader.StatusCode == "401")
            {
                if (!_clientCredentials.Check()) { connection.Close(); throw new WebSocketException("HTTP server requested the client authentication, but client credentials are not provided."); }
                IDictionary<String, String> headers = _authentication.Authenticate(connection, _clientCredentials.Username, _clientCredentials.Password, reader);
  

                Authenticate(ref connection, writer, reader, address, uri, headers);


                reader.ReadStartLine();
            }




            // Anything but 101 Switching Protocols closes the connection and reports the status
            // and reason.
            if (reader.StatusCode != "101")
            {
                connection.Close();
                throw new WebSocketException(String.Format("Unexpected HTTP response {0} , '{1}'.", reader.StatusCode, reader.ReasonPhrase));
            }

            var serverHandshakeReply = new Dictionary<string, string>();
            HttpHeader.ReadHttpResponseHeaders(reader, serverHandshakeReply);


            string base64secrsp;
            serverHandshakeReply.TryGetValue("Sec-WebSocket-Accept", out base64secrsp);
            // A missing accept value, a decoded length other than 20, or any byte mismatch closes
            // the connection and fails the handshake.
            if (String.IsNullOrEmpty(base64secrsp)) { connection.Close(); throw new WebSocketException("WebSocket handshake failed."); }

            var seckeyrsp = Convert.FromBase64String(base64secrsp);
            if (seckeyrsp.Length != _secResponse.Length) { connection.Close(); throw new WebSocketException("WebSocket handshake failed."); }


            for (int i = 0; i < seckeyrsp.Length; i++)
                if (_secResponse[i] != seckeyrsp[i])
                {
                    connection.Close();
                    throw new WebSocketException("WebSocket handshake failed.");
                }

            string receivedProtocol;
            string receivedOrigin;
            string rmaybecookie;
            string extensions;

            object serverContext = null;
            serverHandshakeReply.TryGetValue("Sec-WebSocket-Extensions", out extensions);
            serverHandshakeReply.TryGetValue("Sec-WebSocket-Protocol", out receivedProtocol);
            serverHandshakeReply.TryGetValue("Origin", out receivedOrigin);
            serverHandshakeReply.TryGetValue("Set-Cookie", out rmaybecookie);


            // The server's cookie is stored only when a container is configured.
            if (!String.IsNullOrEmpty(rmaybecookie) && CookieContainer != null)
            {
             CookieContainer.SetCookies(uri, rmaybecookie);
            }
  


                WebSocketHandshake handshake = null;
                // The callback runs only when set. Accept starts true, so the callback must clear
                // it to reject. Its Context is passed on to the socket.
                if (OnHandshake != null)
                {
                    handshake = new WebSocketHandshake(uri)
                    {
                        Extensions = extensions,
                        Origin = receivedOrigin,
                        Protocol = receivedProtocol,
                        Accept = true
                    };
                    OnHandshake(handshake);

                    if (!handshake.Accept)
                    {
                        connection.Close();
                        throw new WebSocketException("WebSocket handshake was interupted by the local side.");
                    }

                    serverContext = handshake.Context;
                }
 

      
                // Compression is taken from the server's extension reply, not from the locally
                // requested scheme.
                var compressionScheme = WebSocketImpl.DeterminCompression(extensions);
                TraceSource.TraceVerbose("Handshake complete.");
                // Client frames are masked, as the WebSocket protocol requires for
                // client-to-server traffic.
                return new WebSocketImpl(writer, reader, compressionScheme, extensions)
                    {
                        PayloadMasking = true,
                        Origin = receivedOrigin,
                        Protocol = receivedProtocol,
                        TraceSource = TraceSource,
                        Context = serverContext
                    };


            }
            catch (Exception e)
            {
                // Failures are traced and then rethrown unchanged.
                TraceSource.TraceError(e);
                throw;
            }
            finally
            {
                // The trace activity is ended whether Connect succeeds or throws.
                connectActivity.End("Connection established.");
            }
        }


        /// <summary>
        /// Writes the upgrade request line and headers. Authenticate reuses it, so a retried
        /// request repeats them exactly.
        /// </summary>
        private void WriteWebSocketHeaders(HttpRequestWriter writer, Uri uri)
        {
            writer.WriteStartLine("GET", uri.getPathAndQuery());
            writer.WriteHeaderLine("Upgrade", "websocket");
            writer.WriteHeaderLine("Connection", "Upgrade");
            writer.WriteHeaderLine("Host", uri.getAuthority());
            writer.WriteHeaderLine("Sec-WebSocket-Key", _secKey);
            // Origin falls back to the target's authority when none is configured.
            if (String.IsNullOrEmpty(Origin)) writer.WriteHeaderLine("Origin", uri.getAuthority());
            else writer.WriteHeaderLine("Origin", Origin);
            if (!String.IsNullOrEmpty(Protocol)) writer.WriteHeaderLine("Sec-WebSocket-Protocol", Protocol);
            writer.WriteHeaderLine("Sec-WebSocket-Version", "13");
            if (CompressionScheme != CompressionScheme.None)
            {
                // The extension offer is sent only when a compression scheme is set locally.
                writer.WriteHeaderLine("Sec-WebSocket-Extensions", WebSocketImpl.GetCompressionExtensionName(CompressionScheme, Extensions));
            }

            if(CookieContainer != null)
            {
                var httpUri = uri;
                if (uri.Scheme == "wss") httpUri = new Uri( "https" + uri.ToString().Substring(3));
                else if (uri.Scheme == "ws") httpUri = new Uri("http" + uri.ToString().Substring(2));

                var cookies = CookieContainer.GetCookieHeader(httpUri);
                if(!String.IsNullOrEmpty(cookies))
                {
                    writer.WriteHeaderLine("Cookie", cookies);
                }
            }
        }

        /// <summary>
        /// Closes the current connection with keep-alive off and takes a new one. It then resends
        /// the full upgrade headers plus the authentication headers; the caller reads the new start
        /// line afterwards.
        /// </summary>
        void Authenticate(ref HttpConnectionContext connection, HttpRequestWriter writer, HttpResponseReader reader, System.ServiceModel.EndpointAddress address, Uri uri, IDictionary<string, string> authenticationHeaders)
        {

            connection.KeepAlive = false;
            connection.Close();
            
            connection = GetConnection(address, uri);

            writer.Init(connection);
            reader.Init(connection);

           WriteWebSocketHeaders(writer, uri);
          
           foreach (KeyValuePair<string, string> kv in authenticationHeaders)
                  writer.WriteHeaderLine(kv.Key, kv.Value);
          
           writer.WriteEndHeader();
           writer.Flush();
        }



        /// <summary>
        /// The pool is created once, on first use, from the proxy, security and upgrade settings
        /// current at that time. Tunnelling through the proxy is always forced and keep-alive is
        /// off.
        /// </summary>
        HttpConnectionContext GetConnection(System.ServiceModel.EndpointAddress address, Uri uri)
        { 
            if(_connectionFactoryPool == null)
            {
               _connectionFactoryPool = new HttpConnectionFactoryPool(_securityProvider, _streamUpgradeProvider);
               _connectionFactoryPool.UseDefaultWebProxy = UseDefaultWebProxy;
               _connectionFactoryPool.ProxyAddress = ProxyAddress;
               _connectionFactoryPool.ForceTunnelTraverseProxy = true;
               _connectionFactoryPool.KeepAlive = false;
            }
           

           // Each Take is given a fixed timeout value of 30000.
           return _connectionFactoryPool.Take(address, uri, new TimeoutHelper(30000));
        }

        /// <summary>
        /// Returns a connection to the pool if one exists; otherwise it is closed.
        /// </summary>
        void IHttpRequestChannel.RecycleConnection(HttpConnectionContext context)
        {
            if(_connectionFactoryPool != null)
            {
                _connectionFactoryPool.Return(context);
            } else context.Close();
        }

        public TraceSource TraceSource {
            get => traceSource;
            set => traceSource = value;
        }

        public bool BypassProxyOnLocal {
            get => bypassProxyOnLocal;
            set => bypassProxyOnLocal = value;
        }

        public bool UseDefaultWebProxy {
            get => useDefaultProxy;
            set => useDefaultProxy = value;
        }

        public Uri ProxyAddress {
            get => proxyAddress;
            set => proxyAddress = value;
        }

        public WebSocketUsernamePasswordCredentials ProxyCredentials {
            get {
                return _proxyCredentials;
            }
            set {
                _proxyCredentials = value;
            }
        }

        public WebSocketUsernamePasswordCredentials ClientCredentials {
            get {
                return _clientCredentials;
            }
            set {
                _clientCredentials = value;
            }
        }



        public CompressionScheme CompressionScheme {
            get => compressionScheme;
            set => compressionScheme = value;
        }

        public int CompressionLevel {
            get => compressionLevel;
            set => compressionLevel = value;
        }

        /// <summary>
        /// Optional callback that runs during Connect after the accept check, as described above.
        /// </summary>
        public OnHandshakeDelegate OnHandshake {
            get => onHandshake;
            set => onHandshake = value;
        }

        OnHandshakeDelegate onHandshake;

        /// <summary>
        /// Read only when the connection pool is first built.
        /// </summary>
        internal TransportSecurityProvider SecurityProvider {
            get {
                return _securityProvider;
            }
            set {
                _securityProvider = value;
            }
        }

        public StreamUpgradeProvider StreamUpgradeProvider {
            get {
                return _streamUpgradeProvider;
            }
            set {
                _streamUpgradeProvider = value;
            }
        }
    }


    }
