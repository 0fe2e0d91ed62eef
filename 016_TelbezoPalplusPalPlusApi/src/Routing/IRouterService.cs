/*
 * WCF contract for data logging subscriptions, event message retrieval, resource locking and
 * client sessions. Every operation declares ReplyAction "*", and every one except ProcessMessage
 * uses XmlSerializerFormat. ProcessMessage, with Action "*", receives any request whose action
 * matches none of the explicit operations.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	/// <summary>
	/// SessionMode.Allowed accepts bindings with or without session support.
	/// </summary>
	[ServiceContract(Namespace = "http://telbezo.ch/pal3/api/v1/", SessionMode = SessionMode.Allowed)]
	interface IRouterService
	{
		/// <summary> Query current subscription state on the server. </summary>
		[OperationContract(Action = "http://telbezo.ch/pal3/api/v1/GetDataLoggingUpdate", ReplyAction = "*")]
		[XmlSerializerFormat]
		StatusType GetDataLoggingUpdate(int subscriptionId);
		
		
		/// <summary> Query current event identifier on the server. </summary>
		[XmlSerializerFormat]
		[OperationContract(Action = "http://telbezo.ch/pal3/api/v1/GetEventMessageId", ReplyAction = "*")]
		long GetEventMessageId();
		
		/// <summary>
		/// GetEventMessageId returns only the current identifier, while this operation returns the
		/// messages selected by the request.
		/// </summary>
		[XmlSerializerFormat]
		[OperationContract(Action = "http://telbezo.ch/pal3/api/v1/GetEventMessages", ReplyAction = "*")]
		GetEventMessagesResponse GetEventMessages(GetEventMessagesRequest request);
		
		/// <summary> Adds a new data logging subscription on the server and returns its identifier. </summary>
		[OperationContract(Action = "http://telbezo.ch/pal3/api/v1/AddDataLoggingSubscription", ReplyAction = "*")]
		[XmlSerializerFormat]
		int AddDataLoggingSubscription(Guid clientId, StatusSubscriptionType subscription);
		
		/// <summary> Removes a data logging subscription from the server. </summary>
		[OperationContract(Action = "http://telbezo.ch/pal3/api/v1/RemoveDataLoggingSubscription", ReplyAction = "*")]
		[XmlSerializerFormat]
		void RemoveDataLoggingSubscription(int subscriptionId);
		
		
		[OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetProtocolInformation", ReplyAction="*")]
		[XmlSerializerFormat]
		string[] GetProtocolInformation();
		
		/// <summary>
		/// RobotResources is a flags enum, so LeftHead | RightHead (2 | 4 = 6) is a valid argument;
		/// note that None is 1, not 0.
		/// </summary>
		[XmlSerializerFormat]
		[OperationContract(Action="http://telbezo.ch/pal3/api/v1/LockResource", ReplyAction="*")]
		bool LockResource(Guid clientId, RobotResources resource);
		
		[OperationContract(Action="http://telbezo.ch/pal3/api/v1/UnlockResource", ReplyAction="*")]
		[XmlSerializerFormat]
		bool UnlockResource(Guid clientId, RobotResources resource);
		
		/// <summary>
		/// Takes the same arguments as LockResource and UnlockResource.
		/// </summary>
		[XmlSerializerFormat]
		[OperationContract(Action="http://telbezo.ch/pal3/api/v1/CanLockResource", ReplyAction="*")]
		bool CanLockResource(Guid clientId, RobotResources resource);
		
		/// <summary>
		/// Role and description correspond to the parameters of IMachineRemoteService.Connect; the
		/// result is a Guid.
		/// </summary>
		[OperationContract(Action="http://telbezo.ch/pal3/api/v1/OpenClientSession", ReplyAction="*")]
		[XmlSerializerFormat]
		Guid OpenClientSession(Guid clientId, string role, string description);
		
		[OperationContract(Action="http://telbezo.ch/pal3/api/v1/CloseClientSession", ReplyAction="*")]
		[XmlSerializerFormat]
		void CloseClientSession(Guid clientId);
		
		[OperationContract(Action="http://telbezo.ch/pal3/api/v1/GetDataVersion", ReplyAction="*")]
		[XmlSerializerFormat]
		DataVersionType GetDataVersion();
		
		/// <summary>
		/// Catch-all handler that takes and returns raw Message objects, without XmlSerializer
		/// formatting.
		/// </summary>
		[OperationContract(Action="*", ReplyAction="*")]
		Message ProcessMessage(Message requestMessage);
	}
}
