/*
 * Constants for the SOAP/TCP handshake: the protocol signature and the session ID and URI length
 * limits.
 */
namespace Sysalin.WCFX.Channels {
    internal sealed class SoapTcpHandshake {
        public const string SoapTcpSIGNATURE = "vnd.sun.ws.tcp";
        public const int MAXSESSIONIDLENGTH = 64;
        public const int MAXURILENGTH = 1024;

        public SoapTcpHandshake() {
        }
    }
}
