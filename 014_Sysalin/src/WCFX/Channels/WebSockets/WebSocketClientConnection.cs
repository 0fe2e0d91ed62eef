/*
 * Client side of a WebSocket transport connection: Open asks the factory to connect to the remote
 * address through the via URI and hands the result to the base class's Init, which selects the
 * message input and output.
 */
using Sysalin.WebSockets;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels.WebSockets
{
    sealed class WebSocketClientConnection : WebSocketConnection
    {
        WebSocketFactory _webSocketFactory;
        Uri _via;
        EndpointAddress _remoteAddress;

        public WebSocketClientConnection(EndpointAddress address, Uri via, WebSocketFactory factory, MessageEncoder messageEncoder, BufferManager bufferManager, TransferModeX transferMode,
             int maxMessageSize)
          : base(messageEncoder, bufferManager, transferMode, maxMessageSize)
        {
            _webSocketFactory = factory;
            _remoteAddress = address;
            _via = via;
        }
        public override void Open(TimeSpan timeout)
        {
            // Must run before any send or receive, since Init is what creates the base class's
            // input and output.
            this.Init(_webSocketFactory.Connect(_remoteAddress, _via));
        }
        /// <summary>
        /// Both security properties are stored on the factory, not on this connection.
        /// </summary>
        public TransportSecurityProvider SecurityProvider
        {
            get
            {
                return _webSocketFactory.SecurityProvider;
            }
            set
            {
                _webSocketFactory.SecurityProvider = value;
            }
        }
        public StreamUpgradeProvider StreamUpgradeProvider
        {
            get
            {
                return _webSocketFactory.StreamUpgradeProvider;
            }
            set
            {
                _webSocketFactory.StreamUpgradeProvider = value;
            }
        }
    }
}
