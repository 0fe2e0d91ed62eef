/*
 * Listener that creates duplex SOAP-over-TCP channels for any channel type TChannel. Its only
 * behavior is the channel factory override, which hands its encoder, buffer, address,
 * transfer-mode and size settings to a new SoapTcpDuplexChannel.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace Sysalin.WCFX.Channels
{
    class SoapTcpDuplexChannelListener<TChannel> : SoapTcpChannelListener<TChannel>
        where TChannel : class, IChannel
    {
        public SoapTcpDuplexChannelListener(SoapTcpTransportBindingElement bindingElement, BindingContext context)
            : base(bindingElement, context)
        {
        }

        protected override SoapTcpDuplexChannel OnCreateChannel(MessageEncoder messageEncoder, MessageEncoderSelector messageEncoderSelector, BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, Uri via, TransferModeX transferMode, long maxReceivedMessageSize)
        {
            return new SoapTcpDuplexChannel(this, messageEncoder, messageEncoderSelector, bufferManager, localAddress, new EndpointAddress("soap.tcp://anonymous.callback/" + Guid.NewGuid().ToString()), via, transferMode, maxReceivedMessageSize);
        }
    }
}
