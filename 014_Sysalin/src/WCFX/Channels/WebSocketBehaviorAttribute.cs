using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// On a contract whose operations take a WebSocketChannelEvent: the event is the message, so
    /// it is handed to the operation, and sent, as it is instead of being serialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class WebSocketBehaviorAttribute : Attribute, IContractBehavior
    {
        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            foreach (ClientOperation operation in clientRuntime.Operations)
                operation.Formatter = EventFormatter.Instance;
        }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
            foreach (DispatchOperation operation in dispatchRuntime.Operations)
                operation.Formatter = EventFormatter.Instance;
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }

        sealed class EventFormatter : IDispatchMessageFormatter, IClientMessageFormatter
        {
            public static readonly EventFormatter Instance = new EventFormatter();

            public void DeserializeRequest(Message message, object[] parameters)
            {
                parameters[0] = message;
            }

            public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
            {
                return (Message)parameters[0];
            }

            // The operations are one-way: there is no reply to write or read.
            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                throw new NotSupportedException();
            }

            public object DeserializeReply(Message message, object[] parameters)
            {
                throw new NotSupportedException();
            }
        }
    }
}
