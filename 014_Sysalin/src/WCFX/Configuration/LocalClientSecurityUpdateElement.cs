/*
 * Maps a maxClockSkew configuration attribute onto a LocalClientSecurityUpdateBindingElement, both
 * when creating a new element and when applying settings to an existing one.
 */
using System;
using System.ServiceModel.Configuration;
using System.ServiceModel.Channels;
using System.Configuration;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX.Configuration
{

    /// <summary>
    /// Configuration element for <see cref="LocalClientSecurityUpdateBindingElement"/>
    /// </summary>
    public class LocalClientSecurityUpdateElement : BindingElementExtensionElement
    { 
        /// <summary>
        /// Gets the maximum allowable time difference between the clocks of the sender 
        /// and the recipient.
        /// </summary>
        /// <value>The maxClockSkew.</value>
        [ConfigurationProperty("maxClockSkew", DefaultValue = "00:05:00")]
        public TimeSpan MaxClockSkew
        {
            get
            {
                // An absent attribute yields the declared default of five minutes.
                return (TimeSpan)base["maxClockSkew"];
            }
        }

        public override void ApplyConfiguration(BindingElement bindingElement)
        {
            // The value is copied straight onto the binding element with no range check.
            var binding = bindingElement as LocalClientSecurityUpdateBindingElement;
            binding.MaxClockSkew = MaxClockSkew;
        }

        public override Type BindingElementType
        {
            get { return typeof(LocalClientSecurityUpdateBindingElement); }
        }

        protected override BindingElement CreateBindingElement()
        {
            // A fresh element is created and then filled through ApplyConfiguration, so both paths
            // set MaxClockSkew the same way.
            var element = new LocalClientSecurityUpdateBindingElement();
            ApplyConfiguration(element);
            return element;
        }
    }

}
