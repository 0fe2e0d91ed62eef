/*
 * Maps WCF TransferMode values to the library's TransferModeX enum and back, member for member:
 * Buffered, Streamed, StreamedRequest and StreamedResponse. A value outside these four falls back
 * to Buffered in both directions, so neither method throws on an unknown or cast integer value.
 */
using System.ServiceModel;

namespace Sysalin.WCFX.Channels {
    internal static class TransferModeHelper {
        public static TransferModeX ToTransferModeX(TransferMode transferMode) {
            switch( transferMode ) {
                case TransferMode.Buffered: return TransferModeX.Buffered;
                case TransferMode.Streamed: return TransferModeX.Streamed;
                case TransferMode.StreamedRequest: return TransferModeX.StreamedRequest;
                case TransferMode.StreamedResponse: return TransferModeX.StreamedResponse;
                // Any value outside the four known modes is treated as Buffered.
                default: return TransferModeX.Buffered;
            }
        }

        public static TransferMode ToTransferMode(TransferModeX transferMode) {
            switch( transferMode ) {
                case TransferModeX.Buffered: return TransferMode.Buffered;
                case TransferModeX.Streamed: return TransferMode.Streamed;
                case TransferModeX.StreamedRequest: return TransferMode.StreamedRequest;
                case TransferModeX.StreamedResponse: return TransferMode.StreamedResponse;
                // The reverse mapping also defaults to Buffered for unknown values.
                default: return TransferMode.Buffered;
            }
        }
    }
}
