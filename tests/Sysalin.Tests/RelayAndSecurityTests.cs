/*
 * Tests the REST relay host, the policy server, Fast Infoset policy import and the TLS client
 * authentication, each on loopback with a port found by binding port 0. PlateInfo, IPlateCatalog
 * and PlateCatalog form a small web contract whose GET operation returns a plate with 384 wells;
 * the relay test reads that plate back through gzip. The policy server test moves the server's
 * private endpoints onto loopback by reflection before Open. The import test feeds the importer a
 * minimal PolicyConversionContext. SelfSignedCertificate, also used by LiteHttpTests, makes a
 * short-lived certificate with openssl in a fresh temp directory, and the TLS test serves it from
 * a background thread that handles exactly two connections.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Text;
using System.Threading;
using System.Xml;
using Sysalin.ServiceModel.Web;
using Sysalin.Utils;
using Sysalin.WCFX.Channels;
using Xunit;

namespace Sysalin.Tests
{
    /// <summary>
    /// The urn:plates namespace applies to the serialized PlateInfo; the relay test looks only for
    /// the Barcode and Wells elements.
    /// </summary>
    [DataContract(Namespace = "urn:plates")]
    public class PlateInfo
    {
        [DataMember] public string Barcode;
        [DataMember] public int Wells;
    }

    [ServiceContract]
    public interface IPlateCatalog
    {
        /// <summary>
        /// The template maps a GET of /plates/P-7 onto Find("P-7"); the last path segment binds to
        /// the barcode parameter by name.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "plates/{barcode}")]
        PlateInfo Find(string barcode);
    }

    public class PlateCatalog : IPlateCatalog
    {
        public PlateInfo Find(string barcode)
        {
            // Returns the barcode it was given and always 384 wells, so the test can check both
            // values in the XML.
            return new PlateInfo { Barcode = barcode, Wells = 384 };
        }
    }

    [Collection("soap.tcp")]
    public class RelayAndSecurityTests
    {
        /// <summary>
        /// Binds port 0 to get a port from the OS, then releases it so the caller can use it.
        /// </summary>
        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // The REST relay host: an HTTP GET of a web operation, answered gzip-compressed by the
        // relay formatter because the request accepts gzip.
        [Fact]
        public void RelayHostAnswersGetCompressedWhenAsked()
        {
            string address = "http://127.0.0.1:" + FreePort() + "/catalog";
            SysalinWebServiceHost host = new SysalinWebServiceHost(typeof(PlateCatalog), new Uri(address));
            // The empty relative address puts the endpoint at the host's base address; the relay
            // behavior added next is what answers in gzip.
            ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(IPlateCatalog), new WebHttpBinding(), "");
            endpoint.Behaviors.Add(new SysalinWebRelayHttpBehavior());
            LiteHttpTests.OpenHost(host);
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address + "/plates/P-7");
                // A null proxy sends the request straight to loopback.
                request.Proxy = null;
                // The header is set by hand rather than through AutomaticDecompression, so
                // HttpWebRequest leaves the body compressed; the test can then see
                // Content-Encoding and unzip the body itself.
                request.Headers["Accept-Encoding"] = "gzip";
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    Assert.Equal("gzip", response.Headers["Content-Encoding"]);
                    string xml = new StreamReader(new Sysalin.GZip.GZipInputStream(response.GetResponseStream())).ReadToEnd();
                    Assert.Contains("<Barcode>P-7</Barcode>", xml);
                    Assert.Contains("<Wells>384</Wells>", xml);
                }
            }
            finally
            {
                host.Abort();
            }
        }

        /// <summary>
        /// Returns the same policy bytes for every caller, whatever the remote endpoint.
        /// </summary>
        sealed class FixedPolicy : ISilverlightPolicyServerCallback
        {
            public byte[] GetPolicy(EndPoint remoteEndpoint)
            {
                return Encoding.UTF8.GetBytes("<access-policy/>");
            }
        }

        // The policy server answers a policy-file request. It binds port 943 on every interface;
        // the test points its endpoints at loopback and a free port.
        [Fact]
        public void PolicyServerAnswersPolicyFileRequest()
        {
            int port = FreePort();
            PolicyServer server = new PolicyServer(new FixedPolicy());
            // Open binds the endpoints held in these private fields, so replacing them before Open
            // moves the server onto loopback and the free port. If either field is renamed,
            // GetField returns null and the SetValue call throws.
            typeof(PolicyServer).GetField("_ipv4endpoint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(server, new IPEndPoint(IPAddress.Loopback, port));
            typeof(PolicyServer).GetField("_ipv6endpoint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(server, new IPEndPoint(IPAddress.IPv6Loopback, port));
            server.Open();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] request = Encoding.UTF8.GetBytes("<policy-file-request/>");
                    stream.Write(request, 0, request.Length);
                    stream.ReadTimeout = 10000;
                    // ReadToEnd returns only when the server closes the connection, so the check
                    // also needs the server to hang up after sending the policy; the read timeout
                    // turns a missing close into an exception.
                    Assert.Equal("<access-policy/>", new StreamReader(stream).ReadToEnd());
                }
            }
            finally
            {
                server.Close();
            }
        }

        /// <summary>
        /// Minimal PolicyConversionContext: one binding-level assertion, a binding element
        /// collection that starts with only an HTTP transport, and empty assertion collections for
        /// faults, messages and operations.
        /// </summary>
        sealed class PolicyContext : PolicyConversionContext
        {
            readonly BindingElementCollection _elements = new BindingElementCollection();
            readonly PolicyAssertionCollection _assertions = new PolicyAssertionCollection();

            public PolicyContext(ServiceEndpoint endpoint, XmlElement assertion) : base(endpoint)
            {
                _assertions.Add(assertion);
                // The transport is placed first so the test can check that the importer puts the
                // encoder ahead of it.
                _elements.Add(new HttpTransportBindingElement());
            }

            public override BindingElementCollection BindingElements { get { return _elements; } }
            public override PolicyAssertionCollection GetBindingAssertions() { return _assertions; }
            public override PolicyAssertionCollection GetFaultBindingAssertions(FaultDescription fault) { return new PolicyAssertionCollection(); }
            public override PolicyAssertionCollection GetMessageBindingAssertions(MessageDescription message) { return new PolicyAssertionCollection(); }
            public override PolicyAssertionCollection GetOperationBindingAssertions(OperationDescription operation) { return new PolicyAssertionCollection(); }
        }

        // Policy import: the Fast Infoset assertion of a binding's policy becomes a Fast Infoset
        // encoding element with the assertion's settings, and the assertion counts as handled.
        [Fact]
        public void PolicyImportPicksFastInfosetFromAssertion()
        {
            XmlDocument doc = new XmlDocument();
            // The attributes carry the settings the importer must copy: 99 as the maximum
            // vocabulary string length, and true for stateful mode.
            doc.LoadXml("<fi:FastInfoset xmlns:fi='http://schemas.sysalin.com/wcfx/07/2009/policy/fi' maxVocabularyStringLength='99' permitStateful='true'/>");
            ServiceEndpoint endpoint = new ServiceEndpoint(ContractDescription.GetContract(typeof(ICalc)));
            PolicyContext context = new PolicyContext(endpoint, doc.DocumentElement);

            ((IPolicyImportExtension)new WcfxPolicyImporter()).ImportPolicy(new WsdlImporter(new MetadataSet()), context);

            // After import, the Fast Infoset element must be in the collection with both settings.
            // The assertion must have been removed from the binding assertions, showing it was
            // handled, and the HTTP transport must still be the last element.
            FiMessageEncodingBindingElement fi = context.BindingElements.Find<FiMessageEncodingBindingElement>();
            Assert.NotNull(fi);
            Assert.Equal(99, fi.MaxVocabularyStringLength);
            Assert.True(fi.PermitStateful);
            Assert.Empty(context.GetBindingAssertions());
            Assert.IsType<HttpTransportBindingElement>(context.BindingElements[context.BindingElements.Count - 1]);
        }

        internal static X509Certificate2 SelfSignedCertificate()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sysalin-tls-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 1 -subj /CN=127.0.0.1", dir);
            Run("openssl", "pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -out cert.pfx -inkey key.pem -in cert.pem -passout pass:plates", dir);
            return new X509Certificate2(File.ReadAllBytes(Path.Combine(dir, "cert.pfx")), "plates", X509KeyStorageFlags.Exportable);
        }

        /// <summary>
        /// Runs a command in dir and fails the test unless it exits with 0. Standard error is
        /// redirected and drained before WaitForExit, so the process cannot block on a full pipe
        /// while the test waits for it to exit.
        /// </summary>
        static void Run(string file, string arguments, string dir)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, arguments) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        // TLS: a client that pins the service's self-signed certificate gets a secured stream;
        // one that doesn't trust it is refused by its validation callback.
        [Fact]
        public void TlsClientTrustsPinnedCertificateAndRefusesUntrusted()
        {
            X509Certificate2 certificate = SelfSignedCertificate();
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The server thread serves exactly two connections, one for each client below. For
            // each one it completes the TLS handshake, reads one byte and writes back that byte
            // plus one. A failed handshake is caught and ignored, so the untrusting client's
            // connection simply closes.
            Thread server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    using (TcpClient accepted = listener.AcceptTcpClient())
                    using (System.Net.Security.SslStream ssl = new System.Net.Security.SslStream(accepted.GetStream()))
                    {
                        try
                        {
                            ssl.AuthenticateAsServer(certificate);
                            int b = ssl.ReadByte();
                            // A byte of 41 comes back as 42, which the pinned client checks.
                            ssl.WriteByte((byte)(b + 1));
                            ssl.Flush();
                        }
                        catch (Exception) { }
                    }
                }
            });
            // Background, so a thread still waiting on a socket does not keep the test process
            // alive.
            server.IsBackground = true;
            server.Start();
            try
            {
                // The soap.tcp address is only passed to Connect as the via; the peer is the plain
                // SslStream server above.
                Uri via = new Uri("soap.tcp://127.0.0.1:" + port + "/plates");
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    // DefaultServiceCertificate is the exact certificate the server presents, so
                    // validation accepts it although it is self-signed.
                    Stream secured = new SysalinTlsAuthentication { DefaultServiceCertificate = certificate }.Connect(client.GetStream(), via);
                    secured.WriteByte(41);
                    secured.Flush();
                    Assert.Equal(42, secured.ReadByte());
                }

                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    // With no certificate to match, the client rejects the self-signed one in its
                    // validation callback, and Connect throws an AuthenticationException.
                    Exception refused = Record.Exception(() => new SysalinTlsAuthentication().Connect(client.GetStream(), via));
                    Assert.IsType<AuthenticationException>(refused);
                }
            }
            finally
            {
                // Stopping the listener releases the port.
                listener.Stop();
            }
        }
    }
}
