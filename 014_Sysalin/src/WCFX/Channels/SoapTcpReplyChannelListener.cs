/*
 * Listener for IReplyChannel that builds its channels as SoapTcpReplyChannel instances, passing
 * every creation setting through unchanged.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace Sysalin.WCFX.Channels
{
    class SoapTcpReplyChannelListener : SoapTcpChannelListener<IReplyChannel>
    {
        public SoapTcpReplyChannelListener(SoapTcpTransportBindingElement bindingElement, BindingContext context) : base(bindingElement, context)
        {
        }

        /// <summary>
        /// The declared return type is SoapTcpDuplexChannel, so SoapTcpReplyChannel must derive
        /// from it; unlike the duplex listener, this keeps the caller's remoteAddress.
        /// </summary>
        protected override SoapTcpDuplexChannel OnCreateChannel(MessageEncoder messageEncoder, MessageEncoderSelector messageEncoderSelector, BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via, TransferModeX transferMode, long maxReceivedMessageSize)
        {
            return new SoapTcpReplyChannel(this, messageEncoder, messageEncoderSelector, bufferManager, localAddress, remoteAddress, via, transferMode, maxReceivedMessageSize);
        }
    }
}
