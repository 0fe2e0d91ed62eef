/*
 * Customizes WebHttpBehavior so that request formatters, and reply formatters of operations that
 * return a value, become SysalinWebRelayFormatter objects. Each one wraps two base-built
 * formatters: one built for a description taken from SysalinWebRelayFormatter itself, and one
 * built for the operation.
 */
using System.ServiceModel.Description;

namespace Sysalin.ServiceModel.Web
{
    public class SysalinWebRelayHttpBehavior : WebHttpBehavior
    {
        protected override System.ServiceModel.Dispatcher.IDispatchMessageFormatter
            GetRequestDispatchFormatter(OperationDescription operationDescription,
                                        ServiceEndpoint endpoint)
        {
            return new SysalinWebRelayFormatter(
                base.GetRequestDispatchFormatter(SysalinWebRelayFormatter.Post, endpoint),
                base.GetRequestDispatchFormatter(operationDescription, endpoint)
                );
        }

        protected override System.ServiceModel.Dispatcher.IDispatchMessageFormatter
            GetReplyDispatchFormatter(OperationDescription operationDescription,
                                      ServiceEndpoint endpoint)
        {
            var defaultFormatter =
                base.GetReplyDispatchFormatter(operationDescription, endpoint);

            // Messages[1] is read as the reply message; when it has no return value, the base
            // formatter is returned unwrapped.
            if (operationDescription.Messages[1].Body.ReturnValue == null)
                return defaultFormatter;

            return new SysalinWebRelayFormatter(
                base.GetReplyDispatchFormatter(SysalinWebRelayFormatter.Get, endpoint),
                defaultFormatter);
        }
    }
}
