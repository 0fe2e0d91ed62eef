/*
 * Lets a service class name an IErrorHandler type as an attribute. When the host applies its
 * service behaviours, one instance of that type is created and added to every channel dispatcher.
 * The other two IServiceBehavior methods are empty, so the attribute adds no binding parameters
 * and performs no validation.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace CalbeLor.Admin.Common
{
    /// <summary>Puts an <see cref="IErrorHandler"/> of the given type on every channel of the service it marks.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ErrorHandlerAttribute : Attribute, IServiceBehavior
    {
        /// <summary>
        /// Must be a type with a public parameterless constructor that implements IErrorHandler.
        /// Nothing checks this before ApplyDispatchBehavior runs.
        /// </summary>
        private readonly Type errorHandlerType;

        public ErrorHandlerAttribute(Type errorHandlerType)
        {
            this.errorHandlerType = errorHandlerType;
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // A null type, a type without a parameterless constructor, or one that does not
            // implement IErrorHandler throws here while the host opens. The one instance is shared
            // by all dispatchers, so any state it holds is seen across channels.
            IErrorHandler handler = (IErrorHandler)Activator.CreateInstance(errorHandlerType);
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                // Dispatchers that are not a ChannelDispatcher are skipped without error.
                ChannelDispatcher dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher != null)
                {
                    dispatcher.ErrorHandlers.Add(handler);
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
