using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Serves both sides: on the client it adds the client id header to each request, and on the
	/// service it copies that id into the incoming message properties.
	/// </summary>
	internal class MessageHeaderInspector : IDispatchMessageInspector, IClientMessageInspector
	{
		private readonly string clientId;

		public MessageHeaderInspector(Guid clientId)
		{
			this.clientId = clientId.ToString();
		}

		#region IDispatchMessageInspector Members

		/// <summary>
		/// Called after an inbound message has been received but before the message is dispatched to the intended operation.
		/// </summary>
		/// <param name="request">The request message.</param><param name="channel">The incoming channel.</param><param name="instanceContext">The current service instance.</param>
		/// <returns>
		/// The object used to correlate state. This object is passed back in the <see cref="M:System.ServiceModel.Dispatcher.IDispatchMessageInspector.BeforeSendReply(System.ServiceModel.Channels.Message@,System.Object)"/> method.
		/// </returns>
		public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
		{
			// FindHeader returns -1 when the header is absent, and GetReaderAtHeader then throws,
			// so every request reaching this endpoint must carry the header.
			int index = request.Headers.FindHeader(PalPlusApiHeader.ApiHeaderName, PalPlusApiHeader.ApiNamespace);
			XmlDictionaryReader reader = request.Headers.GetReaderAtHeader(index);
			PalPlusApiHeader digestMessageHeader = PalPlusApiHeader.ReadHeader(reader);
			// Add throws if "clientId" is already present in the properties of this message.
			if (digestMessageHeader != null)
			{
				System.ServiceModel.OperationContext.Current.IncomingMessageProperties.Add("clientId", digestMessageHeader.Key);
			}

			return null;
		}

		/// <summary>
		/// Called after the operation has returned but before the reply message is sent.
		/// </summary>
		/// <param name="reply">The reply message. This value is null if the operation is one way.</param><param name="correlationState">The correlation object returned from the <see cref="M:System.ServiceModel.Dispatcher.IDispatchMessageInspector.AfterReceiveRequest(System.ServiceModel.Channels.Message@,System.ServiceModel.IClientChannel,System.ServiceModel.InstanceContext)"/> method.</param>
		public void BeforeSendReply(ref Message reply, object correlationState)
		{
		    return;
		}

		#endregion

		#region IClientMessageInspector Members

		/// <summary>
		/// Called after an inbound reply message is received but before the message is passed to the caller.
		/// </summary>
		/// <param name="reply">The reply message.</param><param name="correlationState">The correlation object returned from the <see cref="M:System.ServiceModel.Dispatcher.IClientMessageInspector.BeforeSendRequest(System.ServiceModel.Channels.Message@,System.ServiceModel.IClientChannel)"/> method.</param>
		public void AfterReceiveReply(ref Message reply, object correlationState)
		{
            return;
		}

		/// <summary>
		/// Called before a request message is sent to a service.
		/// </summary>
		/// <param name="request">The request message.</param><param name="channel">The client channel.</param>
		/// <returns>
		/// <b>Null</b> or a correlation object that is passed back in the <see cref="M:System.ServiceModel.Dispatcher.IClientMessageInspector.AfterReceiveReply(System.ServiceModel.Channels.Message@,System.Object)"/> method.
		/// </returns>
		public object BeforeSendRequest(ref Message request, IClientChannel channel)
		{
            // A WCF message can be read only once, so the request is buffered and replaced with a
            // fresh copy before the header is added.
            var buffer = request.CreateBufferedCopy(Int32.MaxValue);
            request = buffer.CreateMessage();

            // The header carries the id string given to this inspector, the Guid converted by
            // ToString.
            request.Headers.Add(new PalPlusApiHeader(clientId));
			return null;
		}

		#endregion
	}
}
