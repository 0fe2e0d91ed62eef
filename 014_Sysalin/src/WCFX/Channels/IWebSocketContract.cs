/*
 * WCF contract with one one-way operation on action Message that carries WebSocket channel events;
 * it names itself as its own callback contract, so both directions use the same operation.
 */
using System.ServiceModel;
using Sysalin.WebSockets;

namespace Sysalin.WCFX.Channels
{
	[WebSocketBehavior]
	[ServiceContract(
		CallbackContract = typeof(IWebSocketContract))]
	public interface IWebSocketContract
	{
		[OperationContract(IsOneWay = true, Action = "Message")]
		void OnMessage(WebSocketChannelEvent message);
	}
}
