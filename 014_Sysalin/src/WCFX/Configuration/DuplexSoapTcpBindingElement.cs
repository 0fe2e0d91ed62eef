/*
 * Configures a DuplexSoapTcpBinding with the same attributes and apply logic as the basic
 * SOAP-over-TCP element, changing only the binding type it reports.
 */
namespace Sysalin.WCFX.Configuration
{
    using System;
    using Sysalin.WCFX.Channels;

    /// <summary>
    /// DuplexSoapTcpBindingElement
    /// </summary>
    public class DuplexSoapTcpBindingElement : BasicSoapTcpBindingElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DuplexSoapTcpBindingElement() : this(null) { }

        public DuplexSoapTcpBindingElement(string configurationName) : base(configurationName) { }

        /// <summary>
        /// Gets BindingElementType
        /// </summary>
        protected override Type BindingElementType
        {
            // The reported type is the only difference from the base element.
            get { return typeof(DuplexSoapTcpBinding); }
        }
    }
}
