/*
 * Creates client-side duplex channels for the SOAP-over-TCP transport. OnCreateChannel picks an
 * encoder, builds an encoder selector over the factory's encoder set, and passes both to a nested
 * channel class. That channel also receives the base factory's buffer manager, size limit and
 * addresses, and its work is done by SoapTcpClientChannel.
 */
namespace Sysalin.WCFX.Channels
{
	using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;

    /// <summary>
    /// SoapTcpDuplexChannelFactory construct duplex channel.
    /// </summary>
    internal class SoapTcpDuplexChannelFactory : SoapTcpChannelFactoryBase<IDuplexChannel>
    {
        public SoapTcpDuplexChannelFactory(SoapTcpTransportBindingElement bindingElement,
            BindingContext context) : base(bindingElement, context) { }

        protected override IDuplexChannel OnCreateChannel(EndpointAddress address, Uri via)
        {
            MessageEncoder messageEncoder;
            // Any exception from CreateSessionEncoder is caught, not only one for an unsupported
            // session, so creating the channel still succeeds with the factory's non-session
            // Encoder.
            try
            {
                messageEncoder = _messageEncoderFactory.CreateSessionEncoder();
            }
            catch
            {
                System.Diagnostics.TraceExtensions.TraceError("Message encoding factory of type {0} cannot create session encoder.", 
                    new object[] { "Warning" });
                messageEncoder = _messageEncoderFactory.Encoder;
            }

            // A new selector is made for each channel, and Init runs before the channel receives
            // it. It gets the whole factory set, not just the factory that produced
            // messageEncoder.
            MessageEncoderSelector messageEncoderSelector = new MessageEncoderSelector();
            messageEncoderSelector.Init(_messageEncoderFactorySet);

            // The local address is always the anonymous URI; only the remote address and via come
            // from the caller.
            SoapTcpDuplexClientChannel channel = new SoapTcpDuplexClientChannel(this, 
                messageEncoder, 
                messageEncoderSelector, _bufferManager, 
                new EndpointAddress(EndpointAddress.AnonymousUri), 
                address, _transferMode, 
                _maxReceivedMessageSize, via);
            return channel;
        }

        #region SoapTcpDuplexClientChannel Class
        /// <summary>
        /// Adds no members of its own; construction is forwarded to SoapTcpClientChannel with
        /// IDuplexChannel as the channel shape.
        /// </summary>
        protected sealed class SoapTcpDuplexClientChannel : SoapTcpClientChannel<IDuplexChannel>
        {
            public SoapTcpDuplexClientChannel(SoapTcpDuplexChannelFactory channelManager,
                                          MessageEncoder messageEncoder,
                                          MessageEncoderSelector messageEncoderSelector,
                                          System.ServiceModel.Channels.BufferManager bufferManager,
                                          EndpointAddress localAddress,
                                          EndpointAddress remoteAddress,
                                          TransferModeX transerMode,
                                          long maxReceivedMesssageSize, Uri via)
                : base(channelManager, messageEncoder, messageEncoderSelector, bufferManager,localAddress, 
                remoteAddress,maxReceivedMesssageSize, via)
            {}
        }
        #endregion
    }
}
