/*
 * Runs a small echo service and its client over a SOAP-over-TCP binding, or converts an XML file
 * to Fast Infoset and back, depending on the first command-line argument. The server and client
 * branches both get their endpoint from Address and Binding, so the two sides agree on the URI and
 * on compression. The fi branch encodes the file into memory, prints both sizes, then decodes
 * those bytes and prints the XML again.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.Xml;
using Sysalin.FastInfoset;
using Sysalin.WCFX.Channels;

namespace SysalinEcho
{
    [ServiceContract]
    public interface IEcho
    {
        [OperationContract]
        string Echo(string text);
    }

    public class EchoService : IEcho
    {
        public string Echo(string text)
        {
            Console.WriteLine("received: " + text);
            return "echo: " + text;
        }
    }

    /// <summary>
    /// Usage: server &lt;port&gt; | client &lt;port&gt; &lt;text&gt; | fi &lt;file&gt;
    /// </summary>
    public static class Program
    {
        static string Address(string port)
        {
            return "soap.tcp://127.0.0.1:" + port + "/echo";
        }

        /// <summary>
        /// Returns a new binding on each call, so the server and client each get their own instance
        /// with the same settings.
        /// </summary>
        static DuplexSoapTcpBinding Binding()
        {
            return new DuplexSoapTcpBinding { Compression = true };
        }

        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "server")
            {
                ServiceHost host = new ServiceHost(typeof(EchoService));
                host.AddServiceEndpoint(typeof(IEcho), Binding(), Address(args[1]));
                host.Open();
                Console.WriteLine("listening on " + Address(args[1]) + "; Enter stops");
                // Blocks until Enter is pressed, which keeps the host open. Close then stops the
                // listener before the program exits with 0.
                Console.ReadLine();
                host.Close();
                return 0;
            }
            if (args.Length == 3 && args[0] == "client")
            {
                ChannelFactory<IEcho> factory = new ChannelFactory<IEcho>(Binding(), Address(args[1]));
                // Prints the server's reply. For example, "client 8080 hello" prints "echo: hello"
                // here, while the server prints "received: hello".
                Console.WriteLine(factory.CreateChannel().Echo(args[2]));
                // Abort tears down the factory, and the channel it created, without a graceful
                // close.
                factory.Abort();
                return 0;
            }
            if (args.Length == 2 && args[0] == "fi")
            {
                XmlFastInfosetFactory fastInfoset = new XmlFastInfosetFactory();
                MemoryStream data = new MemoryStream();
                // Both using blocks end before the sizes are printed, so the writer has finished
                // and been disposed before data.Length is read.
                using (XmlFastInfosetWriter writer = fastInfoset.CreateWriter(data))
                using (XmlReader source = XmlReader.Create(args[1]))
                    writer.WriteNode(source, true);
                Console.WriteLine("{0}: {1} bytes of XML, {2} bytes of Fast Infoset", args[1], new FileInfo(args[1]).Length, data.Length);
                using (XmlWriter target = XmlWriter.Create(Console.Out, new XmlWriterSettings { OmitXmlDeclaration = true }))
                    target.WriteNode(fastInfoset.CreateReader(new MemoryStream(data.ToArray())), true);
                Console.WriteLine();
                return 0;
            }
            // Any other verb or argument count ends up here and exits with 1.
            Console.WriteLine("usage: SysalinEcho server <port> | client <port> <text> | fi <file>");
            return 1;
        }
    }
}
