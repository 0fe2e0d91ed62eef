using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using Sysalin.WCFX.Behaviors;
using Sysalin.WCFX.Channels;
using Xunit;

namespace Sysalin.Tests
{
    [ServiceContract(CallbackContract = typeof(IPlateEvents))]
    public interface IPlateService
    {
        [OperationContract]
        string Load(string barcode);

        [OperationContract(IsOneWay = true)]
        void Watch(string barcode);
    }

    public interface IPlateEvents
    {
        [OperationContract(IsOneWay = true)]
        void Loaded(string barcode, int wells);
    }

    [ServiceContract]
    public interface ICalc
    {
        [OperationContract]
        string Add(int a, int b);
    }

    public class PlateService : IPlateService
    {
        public static IContextChannel LastChannel;

        // Answers with the content type the request came in, so a test sees the encoding used.
        public string Load(string barcode)
        {
            LastChannel = OperationContext.Current.Channel;
            return "loaded " + barcode + " as " + OperationContext.Current.IncomingMessageProperties.Encoder.ContentType;
        }

        public void Watch(string barcode)
        {
            OperationContext.Current.GetCallbackChannel<IPlateEvents>().Loaded(barcode, 96);
        }
    }

    public class PlateEvents : IPlateEvents
    {
        public string Received;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public void Loaded(string barcode, int wells)
        {
            Received = barcode + ":" + wells;
            Done.Set();
        }
    }

    public class Calc : ICalc
    {
        // Mono's dispatcher never calls IParameterInspector.BeforeCall, so the operation calls
        // EnableCompressionDispatchBehavior the way the dispatcher would before it runs.
        public string Add(int a, int b)
        {
            new EnableCompressionDispatchBehavior().BeforeCall("Add", new object[] { a, b });
            object negotiated;
            OperationContext.Current.OutgoingMessageProperties.TryGetValue("ContentNegotiationContextProperty", out negotiated);
            ContentNegotiationContextProperty property = negotiated as ContentNegotiationContextProperty;
            return (a + b) + " " + (property != null ? property._compressionMode.ToString() : "none");
        }
    }

    /// <summary>
    /// The soap.tcp transport under Mono's WCF on 127.0.0.1.
    /// </summary>
    // soap.tcp keeps its ports in process-wide registries that callers must not use concurrently.
    [Collection("soap.tcp")]
    public class SoapTcpTests
    {
        static string FreeAddress(string path)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "soap.tcp://127.0.0.1:" + port + "/" + path;
        }

        /// <summary>
        /// A plate service on soap.tcp and a duplex client of it.
        /// </summary>
        internal sealed class PlateSession : IDisposable
        {
            public readonly ServiceHost Host;
            public readonly DuplexChannelFactory<IPlateService> Factory;
            public readonly IPlateService Client;
            public readonly PlateEvents Events = new PlateEvents();

            public PlateSession(Binding binding, Action<ServiceEndpoint> service = null, Action<ServiceEndpoint> client = null)
            {
                string address = FreeAddress("plates");
                Host = new ServiceHost(typeof(PlateService));
                ServiceEndpoint endpoint = Host.AddServiceEndpoint(typeof(IPlateService), binding, address);
                if (service != null) service(endpoint);
                Host.Open();
                Factory = new DuplexChannelFactory<IPlateService>(new InstanceContext(Events), binding, address);
                if (client != null) client(Factory.Endpoint);
                Client = Factory.CreateChannel();
            }

            public void Dispose()
            {
                // Mono's duplex client waits in Close for a signal its receive loop never gives,
                // so the close ends in a TimeoutException after the channel itself has closed.
                try { ((IClientChannel)Client).Close(TimeSpan.FromSeconds(2)); }
                catch (TimeoutException) { }
                Factory.Abort();
                Host.Close();
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DuplexCallAndCallbackGoThroughWithFastInfoset(bool compression)
        {
            using (PlateSession session = new PlateSession(new DuplexSoapTcpBinding { Compression = compression }))
            {
                Assert.Equal("loaded P-1 as application/vnd.sun.stateful.soap+fastinfoset", session.Client.Load("P-1"));
                Assert.StartsWith("loaded P-2", session.Client.Load("P-2"));
                session.Client.Watch("P-3");
                Assert.True(session.Events.Done.WaitOne(10000));
                Assert.Equal("P-3:96", session.Events.Received);
            }
        }

        // Request/reply over BasicSoapTcpBinding (SOAP 1.1, the action travels in the content
        // type). The first call also runs EnableCompressionDispatchBehavior, which carries the
        // request's negotiation (here Selective, as the lite HTTP encoder sets it) to the reply as
        // Pessimistic. Mono's ListenerLoopManager closes an IReplyChannel after every request, so
        // the service side of the soap.tcp channel is gone for the second call (or, when that call
        // is sent before the close, no reply to it ever comes).
        [Fact]
        public void RequestReplyRunsOnceUnderMono()
        {
            string address = FreeAddress("calc");
            ServiceHost host = new ServiceHost(typeof(Calc));
            ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(ICalc), new BasicSoapTcpBinding(), address);
            endpoint.Behaviors.Add(new NegotiatedRequests());
            host.Open();
            ChannelFactory<ICalc> factory = new ChannelFactory<ICalc>(new BasicSoapTcpBinding(), address);
            try
            {
                ICalc client = factory.CreateChannel();
                Assert.Equal("5 Pessimistic", client.Add(2, 3));
                Exception second = Record.Exception(() => client.Add(20, 3));
                Assert.True(second is CommunicationException || second is TimeoutException, Convert.ToString(second));
            }
            finally
            {
                factory.Abort();
                host.Close();
            }
        }

        /// <summary>
        /// Marks each request as negotiated with selective compression.
        /// </summary>
        sealed class NegotiatedRequests : IEndpointBehavior, IDispatchMessageInspector
        {
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
            public void Validate(ServiceEndpoint endpoint) { }

            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
            }

            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                request.Properties["ContentNegotiationContextProperty"] = new ContentNegotiationContextProperty(null) { _compressionMode = SmartCompressionMode.Selective };
                return null;
            }

            public void BeforeSendReply(ref Message reply, object correlationState) { }
        }

        [Theory]
        [InlineData(TransportCompressionFormat.Lzf3)]
        [InlineData(TransportCompressionFormat.Lzf4)]
        public void CompressedStreamUpgradeCarriesTheSession(TransportCompressionFormat format)
        {
            Binding binding = new CustomBinding(new CompressionStreamBindingElement { CompressionFormat = format }, new FiMessageEncodingBindingElement(), new SoapTcpDuplexTransportBindingElement());
            using (PlateSession session = new PlateSession(binding))
            {
                Assert.StartsWith("loaded P-1", session.Client.Load("P-1"));
                session.Client.Watch("P-2");
                Assert.True(session.Events.Done.WaitOne(10000));
            }
        }

        [Fact]
        public void StreamEnhancerCarriesStreamedMessages()
        {
            SoapTcpDuplexTransportBindingElement transport = new SoapTcpDuplexTransportBindingElement { TransferMode = TransferMode.Streamed };
            Binding binding = new StreamEnhancerBindingElement().PlugIn(new CustomBinding(new FiMessageEncodingBindingElement(), transport));
            using (PlateSession session = new PlateSession(binding))
            {
                string barcode = new string('x', 40000);
                Assert.Equal("loaded " + barcode + " as application/vnd.sun.stateful.soap+fastinfoset", session.Client.Load(barcode));
            }
        }

        // The service takes EnvelopeEndpointBehavior; on the client the envelope behaviour goes on
        // the operations directly, because Mono applies operation behaviours before endpoint
        // behaviours there, so the ones EnvelopeEndpointBehavior adds would never be applied.
        [Fact]
        public void EnvelopedMessagesTravelCompressed()
        {
            EnvelopeWatch watch = new EnvelopeWatch();
            using (PlateSession session = new PlateSession(new DuplexSoapTcpBinding(),
                service => { service.Behaviors.Add(new EnvelopeEndpointBehavior { CompressionMethod = EncodingCompressionMethod.Lzf4 }); service.Behaviors.Add(watch); },
                client => { foreach (OperationDescription operation in client.Contract.Operations) operation.Behaviors.Add(EnvelopeBehavior.Create(operation, false)); }))
            {
                Assert.StartsWith("loaded P-1", session.Client.Load("P-1"));
                Assert.Contains("<MessageBodyEnvelope compression=\"GZip\"", watch.Request);
            }
        }

        sealed class EnvelopeWatch : IEndpointBehavior, IDispatchMessageInspector
        {
            public string Request;

            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
            public void Validate(ServiceEndpoint endpoint) { }

            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                endpointDispatcher.DispatchRuntime.MessageInspectors.Add(this);
            }

            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                MessageBuffer buffer = request.CreateBufferedCopy(Int32.MaxValue);
                Request = buffer.CreateMessage().ToString();
                request = buffer.CreateMessage();
                return null;
            }

            public void BeforeSendReply(ref Message reply, object correlationState) { }
        }

        // Sends begun before Close go out before the channel closes, instead of failing as if the
        // connection were lost. Stateless Fast Infoset keeps the service's decoding free of
        // shared state.
        [Fact]
        public void CloseLetsQueuedSendsGoOut()
        {
            Uri address = new Uri(FreeAddress("notes"));
            Binding binding = new DuplexSoapTcpBinding { PermitStateful = false };
            IChannelListener<IDuplexSessionChannel> listener = binding.BuildChannelListener<IDuplexSessionChannel>(address);
            listener.Open();
            IChannelFactory<IDuplexSessionChannel> factory = binding.BuildChannelFactory<IDuplexSessionChannel>();
            factory.Open();
            try
            {
                IDuplexSessionChannel client = factory.CreateChannel(new EndpointAddress(address));
                client.Open();
                IAsyncResult[] sends = new IAsyncResult[5];
                for (int i = 0; i < sends.Length; i++)
                    sends[i] = client.BeginSend(Message.CreateMessage(binding.MessageVersion, "urn:note", "n" + i), null, null);
                client.Close();
                foreach (IAsyncResult send in sends) client.EndSend(send);
            }
            finally
            {
                factory.Abort();
                listener.Close();
            }
        }

        // With InactivityTimeoutMinutes 0 the service closes the idle connection at the
        // next tick of the inactivity timer (it ticks once a minute); the client's session ends.
        [Fact]
        public void IdleConnectionIsClosedByTheService()
        {
            BindingElementCollection elements = new DuplexSoapTcpBinding().CreateBindingElements();
            elements.Find<SoapTcpDuplexTransportBindingElement>().InactivityTimeoutMinutes = 0;
            using (PlateSession session = new PlateSession(new CustomBinding(elements)))
            {
                Assert.StartsWith("loaded P-1", session.Client.Load("P-1"));
                Exception closed = null;
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                while (closed == null && watch.Elapsed < TimeSpan.FromSeconds(75))
                {
                    Thread.Sleep(1000);
                    try { session.Client.Load("P-2"); }
                    catch (Exception e) { closed = e; }
                }
                Assert.IsAssignableFrom<CommunicationException>(closed);
            }
        }
    }
}
