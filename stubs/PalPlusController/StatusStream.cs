// Stand-in for the robot controller: its TCP status stream. Clients connect to the controller's host on the
// port the client API fixes (TcpStatusSubscriptionReceiver.Port) and read data logging packets, each preceded by
// its length, in the binary form 016's DataLoggingPacketHelper reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NLog;
using Telbezo.Palplus.PalPlusApi;

namespace PalPlusController
{
    internal class StatusStream : IDisposable
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly TcpListener listener;
        private readonly List<NetworkStream> clients = new List<NetworkStream>();

        /// <summary>Opens the stream's port on the controller's address; throws SocketException where it is taken.</summary>
        public StatusStream(IPAddress address, int port)
        {
            listener = new TcpListener(address, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "StatusStream" }.Start();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    client.NoDelay = true;
                    var stream = client.GetStream();
                    lock (clients)
                        clients.Add(stream);
                    // The client's keep-alives (four zero bytes) are read and dropped.
                    new Thread(() => { try { while (stream.Read(new byte[64], 0, 64) > 0) { } } catch (IOException) { } catch (ObjectDisposedException) { } Drop(stream); }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Drop(NetworkStream stream)
        {
            lock (clients)
                clients.Remove(stream);
            stream.Close();
        }

        public void Send(DataLoggingPacket packet)
        {
            var body = new MemoryStream();
            using (var writer = new BinaryWriter(body, Encoding.UTF8))
            {
                writer.Write(packet.ObjectId.ToByteArray());
                writer.Write((int)packet.Topic);
                writer.Write(packet.TimeStamp.Ticks);
                writer.Write(packet.ParameterName);
                var code = Type.GetTypeCode(packet.Data.GetType());
                writer.Write((byte)code);
                switch (code)
                {
                    case TypeCode.Boolean: writer.Write((bool)packet.Data); break;
                    case TypeCode.Int32: writer.Write((int)packet.Data); break;
                    case TypeCode.Single: writer.Write((float)packet.Data); break;
                    case TypeCode.Double: writer.Write((double)packet.Data); break;
                    case TypeCode.DateTime: writer.Write(((DateTime)packet.Data).Ticks); break;
                    default: writer.Write(packet.Data.ToString()); break;
                }
            }
            var bytes = body.ToArray();
            var frame = new byte[bytes.Length + 4];
            BitConverter.GetBytes(bytes.Length).CopyTo(frame, 0);
            bytes.CopyTo(frame, 4);
            lock (clients)
                foreach (var client in clients.ToArray())
                {
                    try { client.Write(frame, 0, frame.Length); }
                    catch (IOException e) { logger.Info("Status stream client gone: {0}", e.Message); clients.Remove(client); }
                }
        }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
                foreach (var client in clients.ToArray())
                    client.Close();
        }
    }
}
