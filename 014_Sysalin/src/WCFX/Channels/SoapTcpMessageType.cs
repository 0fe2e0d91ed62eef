/*
 * Byte codes for the SOAP/TCP message types: data, session request and confirmation, redirect,
 * failure and end of session.
 */
namespace Sysalin.WCFX.Channels {
    internal sealed class SoapTcpMessageType {
        public const byte DATA = 0;
        public const byte END_OF_SESSION = 15;
        public const byte REQUEST_SESSION = 1;
        public const byte CONFIRM_SESSION = 2;
        public const byte REDIRECT = 3;
        public const byte FAILURE = 4;

        public SoapTcpMessageType() {
        }
    }
}
