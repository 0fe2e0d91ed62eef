/*
 * Before each service operation runs, takes the content-negotiation property from the incoming
 * request and turns Selective compression into Pessimistic. It then places that property under the
 * "ContentNegotiationContextProperty" key of the outgoing message properties, so the reply carries
 * the same negotiation state. AfterCall does nothing.
 */
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Description;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX.Behaviors
{
    sealed class EnableCompressionDispatchBehavior : IParameterInspector
    {

      

        public void AfterCall(string operationName, object[] outputs, object returnValue, object correlationState)
        {
            
        }

        public object BeforeCall(string operationName, object[] inputs)
        {
            var ctx = OperationContext.Current;
            if (ctx != null)
            {
                ContentNegotiationContextProperty entityBody = ContentNegotiationContextProperty.ExtractFromMessage(ctx.RequestContext.RequestMessage);
                if (entityBody != null)
                {
                    if (entityBody._compressionMode == SmartCompressionMode.Selective) entityBody._compressionMode = SmartCompressionMode.Pessimistic;
                    ctx.OutgoingMessageProperties["ContentNegotiationContextProperty"] = entityBody;
                }
            }
            // No correlation state is needed because AfterCall is empty.
            return null;

        }
    }
}
