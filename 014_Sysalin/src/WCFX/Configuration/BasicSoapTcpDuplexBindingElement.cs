/*
 * Configuration element for DuplexSoapTcpBinding. It inherits all its settings handling from
 * BasicSoapTcpBindingElement and only changes the binding type that it reports to the
 * configuration system.
 */
namespace Sysalin.WCFX.Configuration
{
    using System;
    using System.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using Sysalin.WCFX.Behaviors;
    using Sysalin.WCFX.Channels;

    public class BasicSoapTcpDuplexBindingElement : BasicSoapTcpBindingElement
    {
        /// <summary>
        /// The parameterless constructor passes a null configuration name to the base.
        /// </summary>
        public BasicSoapTcpDuplexBindingElement() : this(null)
        {
        }

        public BasicSoapTcpDuplexBindingElement(string configurationName)
            : base(configurationName)
        {
        }

        protected override Type BindingElementType
        {
            // Reports DuplexSoapTcpBinding as the binding class that this element describes.
            get { return typeof(DuplexSoapTcpBinding); }
        }
    }
}
