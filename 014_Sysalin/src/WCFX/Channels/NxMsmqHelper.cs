using System;
using System.Text;
using System.Net;
using System.Messaging;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Converts a WCF via URI into a direct MSMQ format name, so no directory lookup is needed to
    /// locate the queue.
    /// </summary>
    internal static class NxMsmqHelper
    {
        public static string ViaToMSMQAddress(Uri via, bool transactional)
        {
            // use direct addressing
            StringBuilder sb = new StringBuilder("FormatName:Direct=");
            // Determine where to send
            string host = via.Authority;
            try
            {
                // A host that parses as an IP address needs the TCP: protocol; otherwise it is
                // treated as a machine name and gets OS:.
                IPAddress.Parse(host);
                sb.Append("TCP:");
            }
            catch
            {
                // Not an IP address, use the machine name
                sb.Append("OS:");
            }
            sb.Append(host);

            // PathAndQuery; [0] is Empty, [1] is 'private' or something else, [2] is name
            // must make this into: FormatName:DIRECT=OS:myMachine\private$\myPrivateQueue
            // or FormatName:DIRECT=OS:myMachine\myPublicQueue
            string[] pathAndQuery = via.PathAndQuery.Split(new char[] { '/' });
            // Only the first path segment is checked, so "/private/q" becomes "\private$\q", while
            // any other first segment is kept as a public queue name.
            if (pathAndQuery.Length > 1)
            {
                if (pathAndQuery[1] == "private") 
                    pathAndQuery[1] = "private$";
            }

            foreach (string path in pathAndQuery)
            {
                // Empty segments from the leading slash or repeated slashes are skipped, so none
                // of them produces a doubled backslash.
                if (!String.IsNullOrEmpty(path)) sb.Append("\\" + path);
            }
            return sb.ToString();
        }
    }
}
