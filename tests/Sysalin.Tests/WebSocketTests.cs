/*
 * Tests the WebSocket library on its own and as a WCF transport, on loopback. The standalone tests
 * pair a WebSocketServer running EchoService with a WebSocketClient running EchoReceiver. The echo
 * service records the negotiated extensions and sends each message back, and the receiver adds
 * everything it gets to a static BlockingCollection that Next takes from with a ten-second limit.
 * The WCF tests build a text encoder over the WebSocket transport element and drive duplex session
 * and request channels by hand, using a second thread where the service must answer while the
 * client blocks. The last test runs an XDuplexChannelFactory over soap.tcp against a host whose
 * binding comes from the same configurator settings.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading;
using System.Xml;
using Sysalin.WCFX;
using Sysalin.WCFX.Channels;
using Sysalin.WebSockets;
using Xunit;

namespace Sysalin.Tests
{
    // Echoes every message back as it came, text as text and binary as binary.
    public class EchoService : WebSocketService
    {
        /// <summary>
        /// Static, so the test can read it without a reference to the service instance; it holds
        /// whatever the most recent handshake reported.
        /// </summary>
        public static string NegotiatedExtensions;

        public override void OnHandshake(WebSocketHandshake handshake)
        {
            NegotiatedExtensions = handshake.Extensions;
        }

        public override void OnMessage(WebSocketChannel channel, WebSocketInboundMessage message)
        {
            // A text message is read as a string and sent back as text, and any other message is
            // read as bytes and sent back as binary, so the echo keeps the message type the test
            // checks.
            if (message.MessageType == WebSocketMessageType.Text)
                channel.SendMessage(message.ReadAsString(0));
            else
                channel.SendMessage(message.ReadAsBytes(null, 0));
        }
    }

    // Collects what the client receives.
    public class EchoReceiver : WebSocketService
    {
        /// <summary>
        /// Shared by every EchoReceiver instance and every test; each test takes exactly the echoes
        /// it causes, so nothing is left over for the next test to take.
        /// </summary>
        public static readonly BlockingCollection<WebSocketInboundMessage> Received = new BlockingCollection<WebSocketInboundMessage>();

        public override void OnMessage(WebSocketChannel channel, WebSocketInboundMessage message)
        {
            Received.Add(message);
        }
    }

    /// <summary>
    /// WebSockets standalone and as a WCF transport, and XDuplexChannelFactory,
    /// under Mono on 127.0.0.1. The HTTP and soap.tcp port registries are process-wide.
    /// </summary>
    [Collection("soap.tcp")]
    public class WebSocketTests
    {
        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Waits up to 10000 ms for the next received message, and fails the test with the given
        /// text if none arrives.
        /// </summary>
        static WebSocketInboundMessage Next()
        {
            WebSocketInboundMessage message;
            Assert.True(EchoReceiver.Received.TryTake(out message, 10000), "no echo within 10 s");
            return message;
        }

        // Standalone: a text and a binary message (the binary one larger than a frame) go to the
        // echo service and back over deflate-frame.
        [Fact]
        public void ServerAndClientExchangeTextAndBinaryWithDeflateFrame()
        {
            Uri uri = new Uri("ws://127.0.0.1:" + FreePort() + "/echo");
            using (WebSocketServer<EchoService> server = new WebSocketServer<EchoService>())
            {
                server.AddEndpoint(uri);
                server.Open();

                WebSocketClient<EchoReceiver> client = new WebSocketClient<EchoReceiver>(uri);
                // The client asks for deflate-frame; whether the server accepted it is checked at
                // the end through NegotiatedExtensions.
                client.CompressionScheme = CompressionScheme.DeflateFrame;
                // With a 1000-byte frame limit, the 5000-byte binary message cannot go out as a
                // single frame.
                client.MaxOutboundFrameSize = 1000;
                client.Open();
                try
                {
                    client.SendMessage("plate P-0042 loaded");
                    WebSocketInboundMessage text = Next();
                    Assert.Equal(WebSocketMessageType.Text, text.MessageType);
                    Assert.Equal("plate P-0042 loaded", text.ReadAsString(0));

                    byte[] wells = new byte[5000];
                    // i % 96 cycles through 0 to 95, a repeating pattern in which any lost or
                    // reordered byte makes Assert.Equal fail.
                    for (int i = 0; i < wells.Length; i++) wells[i] = (byte)(i % 96);
                    client.SendMessage(wells);
                    WebSocketInboundMessage binary = Next();
                    Assert.Equal(WebSocketMessageType.Binary, binary.MessageType);
                    Assert.Equal(wells, binary.ReadAsBytes(null, 0));

                    // StartsWith, because parameters may follow the extension name in the header
                    // value.
                    Assert.StartsWith("deflate-frame", EchoService.NegotiatedExtensions);
                }
                finally
                {
                    // The close handshake gets up to five seconds; the server is disposed by the
                    // using block afterwards.
                    client.Close(TimeSpan.FromSeconds(5));
                }
            }
        }

        // An upgrade request without Sec-WebSocket-Key is answered 400 and gets no connection.
        [Fact]
        public void HandshakeWithoutKeyIsRefused()
        {
            int port = FreePort();
            using (WebSocketServer<EchoService> server = new WebSocketServer<EchoService>())
            {
                server.AddEndpoint(new Uri("ws://127.0.0.1:" + port + "/echo"));
                server.Open();

                using (TcpClient raw = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream stream = raw.GetStream();
                    // Upgrade, Connection and version 13 are all present, so the missing key is
                    // the only thing wrong with the request.
                    byte[] request = Encoding.ASCII.GetBytes("GET /echo HTTP/1.1\r\nHost: 127.0.0.1\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Version: 13\r\n\r\n");
                    stream.Write(request, 0, request.Length);
                    string status = new StreamReader(stream, Encoding.ASCII).ReadLine();
                    // Only the status line is read.
                    Assert.StartsWith("HTTP/1.1 400", status);
                }
            }
        }
            /// <summary>
            /// Ten-second limit shared by every accept, receive, close and join in the WCF channel
            /// tests.
            /// </summary>
            static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Text encoding for the given message version over the WebSocket transport; the version
        /// decides whether WS-Addressing headers such as MessageId and RelatesTo are carried.
        /// </summary>
        static Binding WebSocketBinding(MessageVersion version)
        {
            return new CustomBinding(new TextMessageEncodingBindingElement(version, Encoding.UTF8), new WebSocketTransportBindingElement());
        }

        // The WCF transport: a duplex session channel each side (WebSocketDuplexChannelFactory and
        // WebSocketDuplexChannelListener) carrying SOAP messages both ways.
        [Fact]
        public void DuplexChannelsCarrySoapMessagesBothWays()
        {
            Uri uri = new Uri("ws://127.0.0.1:" + FreePort() + "/plates");
            MessageVersion version = MessageVersion.Soap12WSAddressing10;
            Binding binding = WebSocketBinding(version);
            IChannelListener<IDuplexSessionChannel> listener = binding.BuildChannelListener<IDuplexSessionChannel>(uri);
            listener.Open();
            IChannelFactory<IDuplexSessionChannel> factory = binding.BuildChannelFactory<IDuplexSessionChannel>();
            try
            {
                factory.Open();
                // The accept is started before the client connects, so the listener is already
                // waiting when the handshake arrives; EndAcceptChannel then returns the service
                // end of that connection.
                IAsyncResult accept = listener.BeginAcceptChannel(Wait, null, null);
                IDuplexSessionChannel client = factory.CreateChannel(new EndpointAddress(uri));
                client.Open();
                IDuplexSessionChannel service = listener.EndAcceptChannel(accept);
                service.Open();

                client.Send(Message.CreateMessage(version, "urn:load", "P-1"));
                Message request = service.Receive(Wait);
                Assert.Equal("urn:load", request.Headers.Action);
                Assert.Equal("P-1", request.GetBody<string>());

                service.Send(Message.CreateMessage(version, "urn:loaded", "P-1:96"));
                Assert.Equal("P-1:96", client.Receive(Wait).GetBody<string>());

                // The close handshake ends the session: the service's receive gives null.
                IAsyncResult end = service.BeginReceive(Wait, null, null);
                // Close is sent only once BeginReceive is pending, so the end of the session is
                // seen by a receive that is already in progress.
                client.Close(Wait);
                Assert.Null(service.EndReceive(end));
            }
            finally
            {
                // Aborting both sides in finally tears everything down, whether or not the
                // exchange finished.
                factory.Abort();
                listener.Abort();
            }
        }

        // WebSocketRequestChannelFactory: with WS-Addressing requests go multiplexed
        // (WebSocketMultiplexRequestChannel, the reply found by RelatesTo), without it one at a
        // time (WebSocketSimpleRequestChannel).
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RequestChannelGetsTheReply(bool addressing)
        {
            Uri uri = new Uri("ws://127.0.0.1:" + FreePort() + "/calc");
            // Soap12WSAddressing10 carries MessageId and RelatesTo; plain Soap12 has no addressing
            // headers, so requests go one at a time.
            MessageVersion version = addressing ? MessageVersion.Soap12WSAddressing10 : MessageVersion.Soap12;
            Binding binding = WebSocketBinding(version);
            IChannelListener<IDuplexSessionChannel> listener = binding.BuildChannelListener<IDuplexSessionChannel>(uri);
            listener.Open();
            IChannelFactory<IRequestChannel> factory = binding.BuildChannelFactory<IRequestChannel>();
            try
            {
                // The service runs on its own thread because Request blocks until the reply comes
                // back; it accepts one channel, answers one request and ends.
                Thread service = new Thread(delegate()
                {
                    IDuplexSessionChannel channel = listener.AcceptChannel(Wait);
                    channel.Open();
                    Message request = channel.Receive(Wait);
                    Message reply = Message.CreateMessage(version, "urn:sum", "sum " + request.GetBody<string>());
                    // With addressing, the reply points back at the request's MessageId, which is
                    // how the multiplexing channel matches it to the waiting request.
                    if (addressing) reply.Headers.RelatesTo = request.Headers.MessageId;
                    channel.Send(reply);
                });
                service.IsBackground = true;
                service.Start();

                factory.Open();
                IRequestChannel client = factory.CreateChannel(new EndpointAddress(uri));
                client.Open();
                Message message = Message.CreateMessage(version, "urn:add", "2+3");
                // The client gives the request a fresh MessageId, which the service copies into
                // RelatesTo.
                if (addressing) message.Headers.MessageId = new UniqueId();
                Assert.Equal("sum 2+3", client.Request(message, Wait).GetBody<string>());
                // Join checks that the service thread finished within the wait.
                Assert.True(service.Join(Wait));
            }
            finally
            {
                factory.Abort();
                listener.Abort();
            }
        }

        // XDuplexChannelFactory<T> over soap.tcp: the factory's configurator sets up the binding
        // (compression included) on open, then a call and a callback go through.
        [Fact]
        public void XDuplexChannelFactoryCallsAndGetsCallback()
        {
            string address = "soap.tcp://127.0.0.1:" + FreePort() + "/plates";
            ServiceHost host = new ServiceHost(typeof(PlateService));
            // The factory compresses messages (Optimistic by default), so the service gets the
            // binding the same configuration makes.
            XBindingConfigurator configurator = new XBindingConfigurator { Transport = WcfXTransport.SoapTcpDuplex, MessageCompressionMode = SmartCompressionMode.Optimistic };
            // Configure applies duplex soap.tcp and Optimistic compression to a
            // DuplexSoapTcpBinding, matching what the factory's configurator sets up on its side.
            host.AddServiceEndpoint(typeof(IPlateService), configurator.Configure(new DuplexSoapTcpBinding()), address);
            // The soap.tcp host is opened directly, without OpenHost's wait.
            host.Open();
            PlateEvents events = new PlateEvents();
            XDuplexChannelFactory<IPlateService> factory = new XDuplexChannelFactory<IPlateService>(new InstanceContext(events), new DuplexSoapTcpBinding(), address);
            // Transport is set before any channel is created, so the binding is configured for
            // duplex soap.tcp when the factory opens.
            factory.Transport = WcfXTransport.SoapTcpDuplex;
            try
            {
                IPlateService client = factory.CreateChannel();
                Assert.StartsWith("loaded P-7", client.Load("P-7"));
                // Watch leads to a callback into events; Done is awaited for up to 10 s before
                // Received is checked.
                client.Watch("P-8");
                Assert.True(events.Done.WaitOne(10000));
                Assert.Equal("P-8:96", events.Received);
            }
            finally
            {
                factory.Abort();
                host.Close();
            }
        }
    }
}
