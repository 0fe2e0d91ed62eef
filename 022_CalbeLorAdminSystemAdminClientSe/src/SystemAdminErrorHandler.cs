using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Sage.Common.Logging;

namespace CalbeLor.Admin.SystemAdminClientService
{
    /// <summary>
    /// Error handler of the admin services: logs what a call of service <typeparamref name="T"/> threw and sends
    /// it back to the client as a fault with the exception's message.
    /// </summary>
    public class SystemAdminErrorHandler<T> : IErrorHandler
    {
        private const string FaultAction = "http://schemas.microsoft.com/net/2005/12/windowscommunicationfoundation/dispatcher/fault";

        private static readonly ILogger Log = LoggingManager.GetLoggerForCurrentType();

        public bool HandleError(Exception error)
        {
            Log.Error(typeof(T).Name + " call failed", error);
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            if (error is FaultException)
            {
                return;
            }
            MessageFault messageFault = MessageFault.CreateFault(FaultCode.CreateReceiverFaultCode("InternalServiceFault", string.Empty), new FaultReason(error.Message));
            fault = Message.CreateMessage(version, messageFault, FaultAction);
        }
    }
}
