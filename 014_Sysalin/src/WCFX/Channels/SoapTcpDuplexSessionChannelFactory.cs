/*
 * Builds client-side duplex session channels for the SOAP/TCP transport. OnCreateChannel chooses a
 * message encoder and builds an encoder selector from the factory's encoder set. It hands both,
 * with the factory's buffer manager, size limit and SOCKS settings, to a nested client channel
 * whose constructor only forwards to its base.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Diagnostics;
using System.Net.Security;
using System.Security;
using System.ServiceModel.Dispatcher;

namespace Sysalin.WCFX.Channels
{
	#region SoapTcpDuplexSessionChannelFactory 

	class SoapTcpDuplexSessionChannelFactory : SoapTcpChannelFactoryBase<IDuplexSessionChannel>
	{
		public SoapTcpDuplexSessionChannelFactory( SoapTcpTransportBindingElement bindingElement, BindingContext context ) : base( bindingElement, context )
		{
		}

		#region Clients channel initiated from the client

		protected override IDuplexSessionChannel OnCreateChannel( EndpointAddress address, Uri via )
		{
			MessageEncoder encoder = null;

			// Any exception from creating a session encoder is swallowed, and the channel falls
			// back to the factory's non-session encoder.
			try
			{
				encoder = _messageEncoderFactory.CreateSessionEncoder();
			}
			catch
			{
				Trace.WriteLine( "Message encoding factory of type {0} cannot create session encoder.", "Warning" );
				encoder = _messageEncoderFactory.Encoder;
			}

			// Each channel gets its own selector, initialised from the factory's encoder set.
			MessageEncoderSelector messageEncoderSelector = new MessageEncoderSelector();
			messageEncoderSelector.Init( _messageEncoderFactorySet );
			// The local address is always the anonymous URI, while the remote address and via come
			// from the caller.
			SoapTcpDuplexSessionChannelFactory.SoapTcpDuplexClientChannel channel = new SoapTcpDuplexClientChannel( this, encoder, messageEncoderSelector, _bufferManager, new EndpointAddress( EndpointAddress.AnonymousUri ), address, _transferMode, _maxReceivedMessageSize, _socks, via );
			return channel;
		}

		#region SoapTcpDuplexClientChannel
		protected sealed class SoapTcpDuplexClientChannel : SoapTcpClientChannelBase<IDuplexSessionChannel>
		{
			public SoapTcpDuplexClientChannel( SoapTcpDuplexSessionChannelFactory channelManager, MessageEncoder messageEncoder, MessageEncoderSelector messageEncoderSelector,
				BufferManager bufferManager, EndpointAddress localAddress, EndpointAddress remoteAddress, TransferModeX transerMode, long maxReceivedMesssageSize, SocksSettings socks, Uri via )
				: base( channelManager, messageEncoder, messageEncoderSelector, bufferManager, localAddress, remoteAddress, maxReceivedMesssageSize, socks, via )
			{
			}
		}
		#endregion

		#endregion
	}
	#endregion
}
