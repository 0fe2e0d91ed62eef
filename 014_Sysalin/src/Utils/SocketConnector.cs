using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Sysalin.WCFX.Channels;

namespace Sysalin.Utils
{
    internal static class SocketHelper
    {
        /// <summary>
        /// The IP endpoints a URI's host resolves to, with the URI's port or defaultPort where it
        /// has none. "+" and "*" stand for every local address.
        /// </summary>
        public static IPEndPoint[] UriToEndpoints(Uri uri, int defaultPort)
        {
            int port = uri.Port > 0 ? uri.Port : defaultPort;
            string host = uri.Host;
            if (host == "+" || host == "*") return new IPEndPoint[] { new IPEndPoint(IPAddress.Any, port) };

            IPAddress address;
            if (IPAddress.TryParse(host.Trim('[', ']'), out address)) return new IPEndPoint[] { new IPEndPoint(address, port) };

            List<IPEndPoint> endpoints = new List<IPEndPoint>();
            foreach (IPAddress a in Dns.GetHostAddresses(host))
            {
                if (a.AddressFamily == AddressFamily.InterNetwork || a.AddressFamily == AddressFamily.InterNetworkV6)
                    endpoints.Add(new IPEndPoint(a, port));
            }
            return endpoints.ToArray();
        }
    }

    /// <summary>
    /// Opens TCP connections, directly or through a SOCKS 4 or 5 proxy, within a timeout.
    /// </summary>
    internal sealed class SocketConnector
    {
        public Socket Connect(string host, int port, int timeout)
        {
            return Connect(host, port, timeout, null);
        }

        public Socket Connect(string host, int port, int timeout, SocksSettings socks)
        {
            TimeoutHelper timeoutHelper = new TimeoutHelper();
            timeoutHelper.Init(timeout);

            if (socks != null && socks.Version != SocksVersion.None)
            {
                Socket proxy = ConnectDirect(socks.Host, socks.Port, timeoutHelper);
                try
                {
                    proxy.ReceiveTimeout = proxy.SendTimeout = Math.Max(1, timeoutHelper.MillisecondsRemaining == Timeout.Infinite ? 0 : timeoutHelper.MillisecondsRemaining);
                    if (socks.Version == SocksVersion.Socks5) Socks5Connect(proxy, host, port, socks);
                    else Socks4Connect(proxy, host, port, socks);
                    proxy.ReceiveTimeout = proxy.SendTimeout = 0;
                    return proxy;
                }
                catch
                {
                    proxy.Close();
                    throw;
                }
            }
            return ConnectDirect(host, port, timeoutHelper);
        }

        static Socket ConnectDirect(string host, int port, TimeoutHelper timeoutHelper)
        {
            Exception last = null;
            foreach (IPEndPoint endpoint in SocketHelper.UriToEndpoints(new Uri("tcp://" + (host.Contains(":") && !host.StartsWith("[") ? "[" + host + "]" : host) + ":" + port), port))
            {
                Socket socket = new Socket(endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    IAsyncResult result = socket.BeginConnect(endpoint, null, null);
                    if (!result.AsyncWaitHandle.WaitOne(timeoutHelper.MillisecondsRemaining, false))
                        throw new TimeoutException(String.Format("Timed out while connecting to {0}.", endpoint));
                    socket.EndConnect(result);
                    socket.NoDelay = true;
                    return socket;
                }
                catch (Exception e)
                {
                    socket.Close();
                    last = e;
                }
            }
            throw new SocketException(last is SocketException ? (int)((SocketException)last).SocketErrorCode : (int)SocketError.HostNotFound);
        }

        static void Socks5Connect(Socket proxy, string host, int port, SocksSettings socks)
        {
            bool username = socks.Authentication == SocksAuthentication.Username;
            Send(proxy, username ? new byte[] { 5, 1, 2 } : new byte[] { 5, 1, 0 });
            byte[] reply = Receive(proxy, 2);
            if (reply[0] != 5 || reply[1] == 0xFF) throw new SocketException((int)SocketError.ConnectionRefused);
            if (reply[1] == 2)
            {
                byte[] user = Encoding.UTF8.GetBytes(socks.UserName ?? ""), password = Encoding.UTF8.GetBytes(socks.Password ?? "");
                List<byte> auth = new List<byte> { 1, (byte)user.Length };
                auth.AddRange(user);
                auth.Add((byte)password.Length);
                auth.AddRange(password);
                Send(proxy, auth.ToArray());
                if (Receive(proxy, 2)[1] != 0) throw new SocketException((int)SocketError.AccessDenied);
            }

            byte[] name = Encoding.ASCII.GetBytes(host);
            List<byte> request = new List<byte> { 5, 1, 0, 3, (byte)name.Length };
            request.AddRange(name);
            request.Add((byte)(port >> 8));
            request.Add((byte)port);
            Send(proxy, request.ToArray());

            byte[] head = Receive(proxy, 4);
            if (head[1] != 0) throw new SocketException((int)SocketError.ConnectionRefused);
            int addressLength = head[3] == 1 ? 4 : head[3] == 4 ? 16 : Receive(proxy, 1)[0];
            Receive(proxy, addressLength + 2);
        }

        static void Socks4Connect(Socket proxy, string host, int port, SocksSettings socks)
        {
            // SOCKS 4a: the proxy resolves the host name.
            List<byte> request = new List<byte> { 4, 1, (byte)(port >> 8), (byte)port, 0, 0, 0, 1 };
            request.AddRange(Encoding.ASCII.GetBytes(socks.UserName ?? ""));
            request.Add(0);
            request.AddRange(Encoding.ASCII.GetBytes(host));
            request.Add(0);
            Send(proxy, request.ToArray());
            if (Receive(proxy, 8)[1] != 90) throw new SocketException((int)SocketError.ConnectionRefused);
        }

        static void Send(Socket socket, byte[] data)
        {
            int sent = 0;
            while (sent < data.Length) sent += socket.Send(data, sent, data.Length - sent, SocketFlags.None);
        }

        static byte[] Receive(Socket socket, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = socket.Receive(data, read, count - read, SocketFlags.None);
                if (n == 0) throw new SocketException((int)SocketError.ConnectionReset);
                read += n;
            }
            return data;
        }
    }
}
