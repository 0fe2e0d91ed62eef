using System;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Telbezo.Palplus.PalPlusApi.Remote
{
	/// <summary>
	/// Attaches a MessageHeaderInspector with the same client id to both the client runtime and the
	/// dispatch runtime of the endpoint.
	/// </summary>
	internal class MessageHeaderBehavior : IEndpointBehavior
	{
        private readonly Guid clientId;

		public MessageHeaderBehavior(Guid clientId)
		{
			this.clientId = clientId;
		}

		#region IEndpointBehavior Members

		/// <summary>
		/// Confirms whether the endpoint meets some constraints. It throws an exception if the endpoint does not meet the implementor's requirements.
		/// </summary>
		/// <param name="endpoint">The endpoint to validate.</param>
		public void Validate(ServiceEndpoint endpoint)
		{
		}

		/// <summary>
		/// Allows the implementation to insert custom binding parameters into the binding that must support the contract.
		/// </summary>
		/// <param name="endpoint">The endpoint to modify.</param><param name="bindingParameters">The custom objects to which the channel binding has access.</param>
		public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{
		}

		/// <summary>
		/// Implements a modification or extension of the service across an endpoint. 
		/// </summary>
		/// <param name="endpoint">The endpoint that exposes the contract.</param><param name="endpointDispatcher">The endpoint dispatcher to be modified or extended.</param>
		public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{
			ChannelDispatcher channelDispatcher = endpointDispatcher.ChannelDispatcher;
			if (channelDispatcher != null)
			{
                // Every endpoint on the shared channel dispatcher gets its own inspector, not only
                // the endpoint this behavior is attached to.
                foreach (EndpointDispatcher ed in channelDispatcher.Endpoints)
				{
                    MessageHeaderInspector inspector = new MessageHeaderInspector(clientId);
                    ed.DispatchRuntime.MessageInspectors.Add(inspector);
				}
			}
		}

		/// <summary>
		/// Implements a modification or extension of the client across an endpoint.
		/// </summary>
		/// <param name="endpoint">The endpoint that is to be customized.</param><param name="clientRuntime">The client runtime to be customized.</param>
		public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{
			// One inspector per client runtime, so every outgoing request on this endpoint gets
			// the header.
			MessageHeaderInspector inspector = new MessageHeaderInspector(clientId);
            clientRuntime.MessageInspectors.Add(inspector);
		}

		#endregion
	}
}
