/*
 * Selects and builds the soap.tcp transport objects for duplex use. A listener is offered only for
 * IDuplexSessionChannel, while factories are offered for the duplex session, output session,
 * output and duplex shapes. Build calls create the soap.tcp listener, or a duplex session factory
 * typed by the requested shape, and pass any other shape down to the next binding element.
 */
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    public class SoapTcpDuplexTransportBindingElement : SoapTcpTransportBindingElement
    {
        public SoapTcpDuplexTransportBindingElement():base()
        {

        }

        protected SoapTcpDuplexTransportBindingElement(SoapTcpDuplexTransportBindingElement bindingElement)
            : base(bindingElement)
        {

        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            if (typeof(TChannel) == typeof(IDuplexSessionChannel))
            {
                return true;
            }
            return false;
        }
        
        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            if (typeof(TChannel) == typeof(IDuplexSessionChannel))
            {
                return true;
            }
            else if (typeof(TChannel) == typeof(IOutputSessionChannel))
            {
                return true;
            }
            else if (typeof(TChannel) == typeof(IOutputChannel))
            {
                return true;

            } 
            else if (typeof(TChannel) == typeof(IDuplexChannel))
            {
                return true;

            }
            return false;
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (typeof(TChannel) == typeof(IDuplexSessionChannel))
            {
                // Only the duplex session shape gets the soap.tcp listener; every other shape is
                // built by the next element in the binding.
                return new SoapTcpDuplexChannelListener<TChannel>(this, context);
            }         
   
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (typeof(TChannel) == typeof(IDuplexSessionChannel))
            {
                // Each branch casts through object because the concrete factory type cannot be
                // converted straight to IChannelFactory<TChannel> while TChannel is a type
                // parameter.
                return (IChannelFactory<TChannel>)(object)new SoapTcpDuplexSessionChannelFactory<IDuplexSessionChannel>(this, context);
            }
            else if (typeof(TChannel) == typeof(IDuplexChannel))
            {
                return (IChannelFactory<TChannel>)(object)new SoapTcpDuplexSessionChannelFactory<IDuplexChannel>(this, context);
            }
            else if (typeof(TChannel) == typeof(IOutputChannel))
            {
                return (IChannelFactory<TChannel>)(object)new SoapTcpDuplexSessionChannelFactory<IOutputChannel>(this, context);
            }

            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override string Scheme
        {
            get
            {
                // URI scheme that addresses must use for this transport.
                return "soap.tcp";
            }
        }

        public override BindingElement Clone()
        {
            // Clones through the protected copy constructor, which passes this instance on to the
            // base copy constructor.
            return new SoapTcpDuplexTransportBindingElement(this);
        }

    }
}
