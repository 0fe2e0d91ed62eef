using System;
using System.ServiceModel;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// Needs a transport that supports callbacks because of the callback contract.
	/// </summary>
	[ServiceContract(Namespace = "http://telbezo.ch/pal3/api/v1/", CallbackContract = typeof(IEventingCallback))]
	interface IEventingService : IDisposable
	{
		/// <summary> Subscribe to the event service. The client will receive an OnEventAvailable
		///           notification when new event messages are available. </summary>
		[OperationContract(Action = "http://telbezo.ch/pal3/api/v1/Subscribe", ReplyAction = "*")]
		void Subscribe();
		
		/// <summary> Remove a subscription to the event service. </summary>
		[OperationContract(Action = "http://telbezo.ch/pal3/api/v1/Unsubscribe", ReplyAction = "*")]
		void Unsubscribe();
	}
}
