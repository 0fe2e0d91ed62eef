/*
 * Constants for the start and end-of-file header flag bits and the minimum header size.
 */
namespace Sysalin.WCFX.Channels {
    internal sealed class SoapTcpHeaderFlags {
        public const byte EOF = 2;
        public const byte START = 1;
        public const int MinHeaderSize = 13;

        public SoapTcpHeaderFlags() {
        }
    }
}
