/*
 * Reads one named binding from configuration and turns it into a CustomBinding. ApplyConfiguration
 * copies the name and the four timeouts, then rebuilds the binding's elements one by one from the
 * extension elements listed inside the binding. Order matters there: elements are added in the
 * order they appear in the configuration, and the binding stack follows that order. The empty
 * collection class gives the section a named type to hold these bindings.
 */
using System;
using System.Configuration;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;

namespace Sysalin.WCFX.Configuration
{
    /// <summary>
    /// One named binding of a WcfXtensionsBinding section: its binding element extensions
    /// (compression, content negotiation, Fast Infoset encoding, a transport...) in document order
    /// and the usual timeouts. ApplyConfiguration builds the binding's elements from them.
    /// </summary>
    public class ExtensionBindingElement : ConfigurationElement, IBindingConfigurationElement
    {
        /// <summary>
        /// The name is the collection key, so two bindings in one section can't share it, and it
        /// must be present.
        /// </summary>
        [ConfigurationProperty("name", Options = ConfigurationPropertyOptions.IsKey | ConfigurationPropertyOptions.IsRequired)]
        public string Name
        {
            get { return (string)base["name"]; }
            set { base["name"] = value; }
        }

        [ConfigurationProperty("closeTimeout", DefaultValue = "00:01:00")]
        public TimeSpan CloseTimeout
        {
            get { return (TimeSpan)base["closeTimeout"]; }
            set { base["closeTimeout"] = value; }
        }

        [ConfigurationProperty("openTimeout", DefaultValue = "00:01:00")]
        public TimeSpan OpenTimeout
        {
            get { return (TimeSpan)base["openTimeout"]; }
            set { base["openTimeout"] = value; }
        }

        [ConfigurationProperty("receiveTimeout", DefaultValue = "00:10:00")]
        public TimeSpan ReceiveTimeout
        {
            get { return (TimeSpan)base["receiveTimeout"]; }
            set { base["receiveTimeout"] = value; }
        }

        [ConfigurationProperty("sendTimeout", DefaultValue = "00:01:00")]
        public TimeSpan SendTimeout
        {
            get { return (TimeSpan)base["sendTimeout"]; }
            set { base["sendTimeout"] = value; }
        }

        /// <summary>
        /// Because this default collection has an empty name, extension elements sit directly
        /// inside the binding element in the configuration, with no wrapper element.
        /// </summary>
        [ConfigurationProperty("", Options = ConfigurationPropertyOptions.IsDefaultCollection)]
        public BindingElementExtensionElementCollection<BindingElement> BindingElements
        {
            get { return (BindingElementExtensionElementCollection<BindingElement>)base[""]; }
        }

        public void ApplyConfiguration(Binding binding)
        {
            // Only a CustomBinding works here; any other binding type makes the cast throw
            // InvalidCastException.
            CustomBinding customBinding = (CustomBinding)binding;
            customBinding.Name = Name;
            customBinding.CloseTimeout = CloseTimeout;
            customBinding.OpenTimeout = OpenTimeout;
            customBinding.ReceiveTimeout = ReceiveTimeout;
            customBinding.SendTimeout = SendTimeout;

            // The old elements are cleared first, so applying the configuration twice gives the
            // configured list, not a doubled one.
            customBinding.Elements.Clear();
            foreach (BindingElementExtensionElement extension in BindingElements)
            {
                // Each extension names the type of its binding element. That type is created
                // through its parameterless constructor, and the extension then copies its
                // configured values onto it.
                BindingElement element = (BindingElement)Activator.CreateInstance(extension.BindingElementType);
                extension.ApplyConfiguration(element);
                customBinding.Elements.Add(element);
            }
        }
    }

    /// <summary>
    /// The named bindings of a WcfXtensionsBinding section.
    /// </summary>
    public class WcfXtensionsBindingElementCollection : ExtensionBindingElementCollection
    {
    }
}
