using System.ServiceModel;
using System.ServiceModel.Channels;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// A client which can be used to subscribe to the robot's
	/// eventing service.
	/// </summary>
	internal class EventingServiceClient : ClientBase<IEventingService>, IEventingService
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EventingServiceClient"/> class.
		/// </summary>
		/// <param name="instanceContext">The context that receives the callbacks.</param>
		/// <param name="binding">The binding used to call the service.</param>
		/// <param name="endpoint">The address of the service endpoint.</param>
		public EventingServiceClient(InstanceContext instanceContext, Binding binding, EndpointAddress endpoint)
			: base(instanceContext, binding, endpoint)
		{
		}

	    /// <summary>
	    /// Subscribes to event messages for the current session.
	    /// </summary>
        public void Subscribe()
        {
            // Forwards to the service over the channel. Callbacks arrive at the InstanceContext
            // given to the constructor.
            Channel.Subscribe();
        }

        /// <summary>
        /// Unsubscribes from event messages for the current session.
        /// </summary>
        public void Unsubscribe()
        {
            // Ends delivery for this client's session only.
            Channel.Unsubscribe();
        }
	}
}
