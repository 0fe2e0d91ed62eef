using System.Net.Sockets;

namespace Sysalin.Utils
{
    /// <summary>
    /// A stream over a connected socket, which it owns.
    /// </summary>
    internal class SocketStream : NetworkStream
    {
        public SocketStream(Socket socket)
            : base(socket, true)
        {
        }
    }
}
