using System.Reflection;
using System.ServiceModel.Channels;
using Sysalin.Utils;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX
{
    /// <summary>
    /// The transport settings XBindingConfigurator puts on whichever transport element it chooses:
    /// the stream compression of the TCP transports and the transport security. Every setting
    /// the chosen element also has (by name) is copied to it, and the security settings are
    /// copied into the element's own.
    /// </summary>
    public class WcfXTransportSettings
    {
        static WcfXTransportSettings()
        {
            PropertyConfigurator.RegisterConfigurator<WcfXTransportSettings, TransportBindingElement>(new TransportConfigurator());
        }

        public WcfXTransportSettings()
        {
            Security = new TransportSecuritySettings();
            TransportCompression = TransportCompression.None;
            TransportCompressionLevel = 3;
        }

        public TransportSecuritySettings Security { get; private set; }

        public TransportCompression TransportCompression { get; set; }

        public int TransportCompressionLevel { get; set; }

        private class TransportConfigurator : IPropertyConfigurator
        {
            void IPropertyConfigurator.Configure(object source, object target)
            {
                WcfXTransportSettings settings = (WcfXTransportSettings)source;

                foreach (PropertyInfo sourceProperty in typeof(WcfXTransportSettings).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    PropertyInfo targetProperty = target.GetType().GetProperty(sourceProperty.Name, BindingFlags.Public | BindingFlags.Instance);
                    if (targetProperty == null || !targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType)) continue;
                    if (targetProperty.CanWrite)
                        targetProperty.SetValue(target, sourceProperty.GetValue(settings, null), null);
                    else if (sourceProperty.PropertyType == typeof(TransportSecuritySettings))
                        ((TransportSecuritySettings)targetProperty.GetValue(target, null)).CopyFrom(settings.Security);
                }
            }
        }
    }
}
