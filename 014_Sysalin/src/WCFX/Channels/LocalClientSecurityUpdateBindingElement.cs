using System;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Sets the allowed clock skew of the security element that follows it in the binding: on the
    /// client side (LocalClientSettings) when a factory is built, on the service side
    /// (LocalServiceSettings) when a listener is built.
    /// </summary>
    public class LocalClientSecurityUpdateBindingElement : BindingElement
    {
        public LocalClientSecurityUpdateBindingElement()
        {
            MaxClockSkew = TimeSpan.FromMinutes(5);
        }

        protected LocalClientSecurityUpdateBindingElement(LocalClientSecurityUpdateBindingElement source)
        {
            MaxClockSkew = source.MaxClockSkew;
        }

        public TimeSpan MaxClockSkew { get; set; }

        public override BindingElement Clone()
        {
            return new LocalClientSecurityUpdateBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return context.GetInnerProperty<T>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            SecurityBindingElement security = context.RemainingBindingElements.Find<SecurityBindingElement>();
            if (security != null) security.LocalClientSettings.MaxClockSkew = MaxClockSkew;
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            SecurityBindingElement security = context.RemainingBindingElements.Find<SecurityBindingElement>();
            if (security != null) security.LocalServiceSettings.MaxClockSkew = MaxClockSkew;
            return context.BuildInnerChannelListener<TChannel>();
        }
    }
}
