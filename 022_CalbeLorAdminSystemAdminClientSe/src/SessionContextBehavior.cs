using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using CalbeLorAdmin.DBLayer;
using Sage.Common.Contexts;
using Sage.Web.Common.Contracts;

namespace CalbeLor.Admin.SystemAdminClientService
{
    /// <summary>
    /// Makes the caller's session the current one while an operation of the admin services runs: the session named in
    /// the request's principal header (<see cref="MessagePrincipalHeader"/>), with the user it belongs to
    /// (<see cref="SessionContextValues.SessionID"/>, <see cref="SessionContextValues.ActiveUserNumber"/>). A call without
    /// the header, or naming no recorded session, runs with no user. The host adds it to the services' endpoints.
    /// </summary>
    public class SessionContextBehavior : IEndpointBehavior, ICallContextInitializer
    {
        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            ThreadSessionContext scope = new ThreadSessionContext(new SessionContext());
            for (int i = 0; i < message.Headers.Count; i++)
            {
                if (message.Headers[i].Name == MessagePrincipalHeader.PrincipalHeaderName)
                {
                    MessagePrincipal principal = message.Headers.GetHeader<MessagePrincipal>(i);
                    SAASession session = principal == null ? null : SessionManager.RetreiveSession(principal.SessionID);
                    if (session != null)
                    {
                        SessionContextValues.SessionID = principal.SessionID;
                        SessionContextValues.ActiveUserNumber = session.UserID;
                    }
                    break;
                }
            }
            return scope;
        }

        public void AfterInvoke(object correlationState)
        {
            ((IDisposable)correlationState).Dispose();
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
            {
                operation.CallContextInitializers.Add(this);
            }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
