/*
 * Runs the lite HTTP transport and the smart HTTP encoder against a Calc service on 127.0.0.1.
 * Most tests take a free port from FreeHttpAddress, open a ServiceHost through OpenHost, then call
 * it through a ChannelFactory or write raw HTTP over a TcpClient and read the raw response. Hosts,
 * listeners and factories are aborted in finally blocks. LiteBinding puts content negotiation
 * (Fast Infoset plus a compression mode) above text encoding and the transport. PlateUsers and
 * CredentialsParameter give the service a user name and password check for Basic authentication.
 * The class belongs to the "soap.tcp" collection, so xUnit does not run it in parallel with the
 * other tests of that collection.
 */
using System;
using System.IdentityModel.Selectors;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Text;
using Sysalin.WCFX.Channels;
using Xunit;

namespace Sysalin.Tests
{
    /// <summary>
    /// The lite HTTP transport (LiteHttpTransportBindingElement: HttpChannelListener on the service
    /// side, HttpRequestChannelFactory on the client side) on 127.0.0.1.
    /// </summary>
    [Collection("soap.tcp")]
    public class LiteHttpTests
    {
        internal static string FreeHttpAddress(string scheme, string path)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return scheme + "://127.0.0.1:" + port + "/" + path;
        }

        // HttpChannelListener hands requests to the reply channel the service host has accepted;
        // Mono's host accepts it on a worker thread after Open returns, so a request sent at once
        // would find none yet.
        internal static void OpenHost(ServiceHostBase host)
        {
            host.Open();
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Decodes an HTTP/1.1 chunked body that starts at offset. Each chunk is a hex size line
        /// ending in LF (Trim drops the CR), then the data, then CRLF; a size of 0 ends the body.
        /// Example: "1A\r\n" gives size 26, those 26 bytes are copied, and the next size line
        /// starts at lineEnd + 1 + 26 + 2.
        /// </summary>
        static byte[] Unchunk(byte[] raw, int offset)
        {
            MemoryStream body = new MemoryStream();
            while (true)
            {
                int lineEnd = Array.IndexOf(raw, (byte)'\n', offset);
                int size = Convert.ToInt32(Encoding.ASCII.GetString(raw, offset, lineEnd - offset).Trim(), 16);
                if (size == 0) return body.ToArray();
                body.Write(raw, lineEnd + 1, size);
                offset = lineEnd + 1 + size + 2;
            }
        }

        static CustomBinding LiteBinding(SmartCompressionMode compression, LiteHttpTransportBindingElement transport = null)
        {
            // Fast Infoset with SOAP 1.2 and WS-Addressing 1.0 is listed as the negotiable
            // encoding. The compression mode decides whether and how a side compresses what it
            // sends.
            ContentNegotiationBindingElement negotiation = new ContentNegotiationBindingElement();
            negotiation.MessageEncodings.Add(new FiMessageEncodingBindingElement { MessageVersion = MessageVersion.Soap12WSAddressing10 });
            negotiation.CompressionMode = compression;
            // The order is negotiation, then text encoding, then the transport at the bottom.
            // UseDefaultWebProxy = false keeps loopback calls from going through a system proxy.
            return new CustomBinding(negotiation, new TextMessageEncodingBindingElement(), transport ?? new LiteHttpTransportBindingElement { UseDefaultWebProxy = false });
        }

        sealed class PlateUsers : UserNamePasswordValidator
        {
            public override void Validate(string userName, string password)
            {
                // Only the one pair is accepted; for any other pair the FaultException refuses the
                // request, which reaches the client as a ProtocolException in
                // RequestWithoutTheAskedCredentialsIsRefused.
                if (userName != "robot" || password != "pipette") throw new FaultException("Unknown user.");
            }
        }

        // Request/reply with the compression negotiated: the client compresses optimistically
        // (the body goes out gzip-encoded in chunks), the service answers in the encoding the
        // request came in.
        [Theory]
        [InlineData(SmartCompressionMode.None)]
        [InlineData(SmartCompressionMode.Optimistic)]
        public void RequestReplyGoesThroughWithCompression(SmartCompressionMode compression)
        {
            string address = FreeHttpAddress("http", "calc");
            ServiceHost host = new ServiceHost(typeof(Calc));
            // The service side is always Pessimistic; the client's mode varies with the theory
            // data, and both cases must be answered.
            host.AddServiceEndpoint(typeof(ICalc), LiteBinding(SmartCompressionMode.Pessimistic), address);
            OpenHost(host);
            try
            {
                ChannelFactory<ICalc> factory = new ChannelFactory<ICalc>(LiteBinding(compression), address);
                ICalc client = factory.CreateChannel();
                Assert.StartsWith("5 ", client.Add(2, 3));
                // A second call on the same channel checks that more than one request goes
                // through; the reply starts with the sum, so 2 + 3 gives "5 ".
                Assert.StartsWith("9 ", client.Add(4, 5));
                factory.Abort();
            }
            finally
            {
                host.Abort();
            }
        }

        // Lite HTTP over TLS (TlsTransportSecurity, built on WCF's SslStreamSecurityBindingElement):
        // under Mono the listener gets as far as asking that element for its security
        // capabilities, which Mono's System.ServiceModel does not implement, so the service does
        // not open. (SysalinTlsAuthentication's own TLS handshake runs: RelayAndSecurityTests.)
        [Fact]
        public void LiteHttpsStopsAtMonosSslStreamSecurityElement()
        {
            string address = FreeHttpAddress("https", "calc");
            ServiceHost host = new ServiceHost(typeof(Calc));
            ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(ICalc), LiteBinding(SmartCompressionMode.None, new LiteHttpsTransportBindingElement()), address);
            // The certificate and the CredentialsParameter behavior give the HTTPS transport the
            // service credentials it needs.
            host.Credentials.ServiceCertificate.Certificate = RelayAndSecurityTests.SelfSignedCertificate();
            endpoint.Behaviors.Add(new CredentialsParameter(host.Credentials));
            try
            {
                // Record.Exception is used rather than Assert.Throws so that the exception's stack
                // trace can be checked for the frame that fails.
                Exception e = Record.Exception(() => host.Open());
                Assert.IsType<NotImplementedException>(e);
                Assert.Contains("SslStreamSecurityBindingElement", e.StackTrace);
            }
            finally
            {
                host.Abort();
            }
        }

        // SmartHttpBinding: the standard HTTP transport with the smart encoder, which reads and
        // writes text or Fast Infoset by content type.
        [Fact]
        public void SmartHttpBindingRequestReplyGoesThrough()
        {
            string address = FreeHttpAddress("http", "calc");
            ServiceHost host = new ServiceHost(typeof(Calc));
            host.AddServiceEndpoint(typeof(ICalc), new SmartHttpBinding(), address);
            OpenHost(host);
            try
            {
                // Only the client binding disables the default proxy; the service keeps
                // SmartHttpBinding's defaults.
                ChannelFactory<ICalc> factory = new ChannelFactory<ICalc>(new SmartHttpBinding { UseDefaultWebProxy = false }, address);
                Assert.StartsWith("5 ", factory.CreateChannel().Add(2, 3));
                factory.Abort();
            }
            finally
            {
                host.Abort();
            }
        }

        // With streamed compression forced, the smart encoder buffers a compressed request as it
        // decompresses it, up to the transport's MaxReceivedMessageSize: one that expands past it
        // is refused. (Mono's HTTP transport reads requests as streams, so the encoder is called
        // here the way a buffering transport calls it.)
        [Fact]
        public void SmartEncoderRefusesARequestThatExpandsPastTheMessageSizeLimit()
        {
            SmartHttpMessageEncodingBindingElement encoding = new SmartHttpMessageEncodingBindingElement(new TextMessageEncodingBindingElement()) { ForceStreamedCompression = true, MessageVersion = MessageVersion.Soap11 };
            // This binding context puts an HTTP transport with a 4096-byte MaxReceivedMessageSize
            // below the encoding, which is the limit the test then runs into; the built factory
            // itself is not kept.
            encoding.BuildChannelFactory<IRequestChannel>(new BindingContext(new CustomBinding(new HttpTransportBindingElement { MaxReceivedMessageSize = 4096 }), new BindingParameterCollection()));
            MessageEncoder encoder = encoding.CreateMessageEncoderFactory().Encoder;
            Func<string, Message> read = padding =>
            {
                MemoryStream gz = new MemoryStream();
                // The padding goes inside the Body before Add, so a long run of spaces compresses
                // to a few bytes but expands past the limit.
                using (Stream zip = new Sysalin.GZip.GZipOutputStream(gz, 3)) { byte[] b = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + padding + "<Add xmlns=\"http://tempuri.org/\"><a>20</a><b>22</b></Add></s:Body></s:Envelope>"); zip.Write(b, 0, b.Length); }
                Message message = encoder.ReadMessage(new ArraySegment<byte>(gz.ToArray()), BufferManager.CreateBufferManager(0, 65536), "text/xml; charset=utf-8");
                HttpRequestMessageProperty http = new HttpRequestMessageProperty();
                // The Content-Encoding header marks the message as gzip-compressed, the case the
                // encoder decompresses.
                http.Headers["Content-Encoding"] = "gzip";
                message.Properties[HttpRequestMessageProperty.Name] = http;
                return message;
            };
            Assert.NotNull(read("").Headers);
            // An empty padding stays below 4096 bytes once expanded; 8192 spaces do not. The
            // lambda covers both the read and the first access to Headers, so the exception may
            // come from either.
            Assert.Throws<QuotaExceededException>(() => read(new string(' ', 8192)).Headers);
        }

        // The chunked, gzip-encoded request as it travels on the wire, read by the service side.
        [Fact]
        public void ChunkedCompressedRequestIsReadByTheService()
        {
            string address = FreeHttpAddress("http", "calc");
            ServiceHost host = new ServiceHost(typeof(Calc));
            host.AddServiceEndpoint(typeof(ICalc), LiteBinding(SmartCompressionMode.Pessimistic), address);
            OpenHost(host);
            try
            {
                // Carries the WS-Addressing headers the service dispatches on: an Action naming
                // ICalc/Add and a To equal to the listening address. The body adds 20 and 22.
                string envelope = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\"><s:Header><a:Action s:mustUnderstand=\"1\">http://tempuri.org/ICalc/Add</a:Action><a:MessageID>urn:uuid:6c2d0c52-4d38-4f8b-9f0a-1b2c3d4e5f60</a:MessageID><a:ReplyTo><a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address></a:ReplyTo><a:To s:mustUnderstand=\"1\">" + address + "</a:To></s:Header><s:Body><Add xmlns=\"http://tempuri.org/\"><a>20</a><b>22</b></Add></s:Body></s:Envelope>";
                MemoryStream gz = new MemoryStream();
                using (Stream zip = new Sysalin.GZip.GZipOutputStream(gz, 3)) { byte[] b = Encoding.UTF8.GetBytes(envelope); zip.Write(b, 0, b.Length); }
                byte[] body = gz.ToArray();

                Uri uri = new Uri(address);
                using (TcpClient tcp = new TcpClient("127.0.0.1", uri.Port))
                {
                    NetworkStream net = tcp.GetStream();
                    // Connection: close makes the service close the connection after its reply, so
                    // CopyTo at 582 reaches the end of the stream.
                    string head = "POST /calc HTTP/1.1\r\nHost: 127.0.0.1\r\nContent-Type: application/soap+xml; charset=utf-8\r\nContent-Encoding: gzip\r\nAccept-Encoding: gzip\r\nTransfer-Encoding: chunked\r\nConnection: close\r\n\r\n";
                    MemoryStream request = new MemoryStream();
                    byte[] h = Encoding.ASCII.GetBytes(head);
                    request.Write(h, 0, h.Length);
                    // The compressed body is sent as two chunks split at its midpoint. A 300-byte
                    // body would go out as "96\r\n" plus 150 bytes plus CRLF, twice, then the
                    // zero-size last chunk.
                    int half = body.Length / 2;
                    foreach (ArraySegment<byte> chunk in new[] { new ArraySegment<byte>(body, 0, half), new ArraySegment<byte>(body, half, body.Length - half) })
                    {
                        byte[] size = Encoding.ASCII.GetBytes(chunk.Count.ToString("X") + "\r\n");
                        request.Write(size, 0, size.Length);
                        request.Write(chunk.Array, chunk.Offset, chunk.Count);
                        request.Write(new byte[] { 13, 10 }, 0, 2);
                    }
                    byte[] end = Encoding.ASCII.GetBytes("0\r\n\r\n");
                    request.Write(end, 0, end.Length);
                    net.Write(request.ToArray(), 0, (int)request.Length);

                    MemoryStream response = new MemoryStream();
                    // The 10 s read timeout bounds CopyTo if the service never closes the
                    // connection.
                    net.ReadTimeout = 10000;
                    net.CopyTo(response);
                    byte[] raw = response.ToArray();
                    string text = Encoding.ASCII.GetString(raw);
                    Assert.StartsWith("HTTP/1.1 200 OK", text);
                    Assert.Contains("Content-Encoding: gzip", text);
                    Assert.Contains("Transfer-Encoding: chunked", text);
                    // The body starts after the blank line that ends the headers; + 4 skips its
                    // CRLFCRLF.
                    byte[] zipped = Unchunk(raw, text.IndexOf("\r\n\r\n") + 4);
                    string reply = new StreamReader(new Sysalin.GZip.GZipInputStream(new MemoryStream(zipped))).ReadToEnd();
                    // 20 + 22 gives 42, followed by a space as in the other Add replies.
                    Assert.Contains("<AddResult>42 ", reply);
                }
            }
            finally
            {
                host.Abort();
            }
        }

        // Mono's ServiceHost does not hand its ServiceCredentials to the transport among the
        // binding parameters (.NET's does), so the test endpoint adds them.
        sealed class CredentialsParameter : IEndpointBehavior
        {
            readonly ServiceCredentials _credentials;
            public CredentialsParameter(ServiceCredentials credentials) { _credentials = credentials; }
            /// <summary>
            /// The host's credentials are added only when none are there yet, so a transport never
            /// sees two ServiceCredentials.
            /// </summary>
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { if (bindingParameters.Find<ServiceCredentials>() == null) bindingParameters.Add(_credentials); }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.ClientRuntime clientRuntime) { }
            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, System.ServiceModel.Dispatcher.EndpointDispatcher endpointDispatcher) { }
            public void Validate(ServiceEndpoint endpoint) { }
        }

        // Basic authentication: the service asks for credentials; a client that has the right ones
        // gets through, one with wrong ones is refused.
        [Fact]
        public void RequestWithoutTheAskedCredentialsIsRefused()
        {
            string address = FreeHttpAddress("http", "calc");
            ServiceHost host = new ServiceHost(typeof(Calc));
            // Basic authentication is set on both the service and the client bindings, and the
            // host's credentials use PlateUsers as a custom validator.
            ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(ICalc), LiteBinding(SmartCompressionMode.None, new LiteHttpTransportBindingElement { AuthenticationScheme = AuthenticationSchemes.Basic, UseDefaultWebProxy = false }), address);
            endpoint.Behaviors.Add(new CredentialsParameter(host.Credentials));
            host.Credentials.UserNameAuthentication.UserNamePasswordValidationMode = System.ServiceModel.Security.UserNamePasswordValidationMode.Custom;
            host.Credentials.UserNameAuthentication.CustomUserNamePasswordValidator = new PlateUsers();
            OpenHost(host);
            try
            {
                Binding binding = LiteBinding(SmartCompressionMode.None, new LiteHttpTransportBindingElement { AuthenticationScheme = AuthenticationSchemes.Basic, UseDefaultWebProxy = false });
                ChannelFactory<ICalc> good = new ChannelFactory<ICalc>(binding, address);
                good.Credentials.UserName.UserName = "robot";
                good.Credentials.UserName.Password = "pipette";
                Assert.StartsWith("5 ", good.CreateChannel().Add(2, 3));
                good.Abort();

                ChannelFactory<ICalc> bad = new ChannelFactory<ICalc>(binding, address);
                bad.Credentials.UserName.UserName = "robot";
                bad.Credentials.UserName.Password = "wrong";
                Exception refused = Record.Exception(() => bad.CreateChannel().Add(2, 3));
                // The wrong password surfaces on the client as a ProtocolException, not as the
                // FaultException thrown by the validator.
                Assert.IsType<ProtocolException>(refused);
                bad.Abort();
            }
            finally
            {
                host.Abort();
            }
        }

        // A request without a body (here DELETE) to a plain-XML endpoint is asked for
        // credentials like a POST. Mono's encoding element does not put itself among the binding
        // parameters, so the test does.
        [Fact]
        public void RequestWithoutBodyIsAskedForCredentials()
        {
            Uri uri = new Uri(FreeHttpAddress("http", "catalog"));
            ServiceCredentials credentials = new ServiceCredentials();
            credentials.UserNameAuthentication.UserNamePasswordValidationMode = System.ServiceModel.Security.UserNamePasswordValidationMode.Custom;
            credentials.UserNameAuthentication.CustomUserNamePasswordValidator = new PlateUsers();
            // The binding holds the transport alone. The plain-XML text encoding
            // (MessageVersion.None) and the credentials come in through the binding parameters
            // instead.
            Binding binding = new CustomBinding(new LiteHttpTransportBindingElement { AuthenticationScheme = AuthenticationSchemes.Basic, UseDefaultWebProxy = false });
            IChannelListener<IReplyChannel> listener = binding.BuildChannelListener<IReplyChannel>(uri, new BindingParameterCollection { credentials, new TextMessageEncodingBindingElement(MessageVersion.None, Encoding.UTF8) });
            listener.Open();
            try
            {
                // An accepted, opened reply channel gives the listener somewhere to hand requests;
                // nothing is received from it.
                listener.AcceptChannel().Open();
                using (TcpClient client = new TcpClient(uri.Host, uri.Port))
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    // The DELETE carries no body and no Content-Length, and still must get the 401
                    // challenge; only its status line is read.
                    byte[] request = Encoding.ASCII.GetBytes("DELETE /catalog HTTP/1.1\r\nHost: " + uri.Authority + "\r\n\r\n");
                    stream.Write(request, 0, request.Length);
                    Assert.StartsWith("HTTP/1.1 401", new StreamReader(stream, Encoding.ASCII).ReadLine());
                }
            }
            finally
            {
                listener.Abort();
            }
        }
    }
}
