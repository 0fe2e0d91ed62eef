/*
 * One-way, XmlSerializer-formatted callback that carries a whole GetEventMessagesResponse rather
 * than only an identifier.
 */
using System.ServiceModel;
using Telbezo.Palplus.PalPlusApi.PalPlusWebservice;

namespace Telbezo.Palplus.PalPlusApi.Routing
{
	interface IEventingDuplexCallback
	{
		[OperationContract(IsOneWay = true)]
		[XmlSerializerFormat]
		void TransportMessage(GetEventMessagesResponse message);
	}
}
