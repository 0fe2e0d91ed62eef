using System.ServiceModel.Channels;

namespace Sysalin.WCFX
{
    /// <summary>
    /// A binding made of the binding element extensions of a named WcfXtensionsBinding
    /// configuration (Sysalin.WCFX.Configuration.WcfXtensionsBindingCollectionElement).
    /// </summary>
    public class WcfXtensionsBinding : CustomBinding
    {
        public WcfXtensionsBinding()
        {
        }

        public WcfXtensionsBinding(params BindingElement[] bindingElements)
            : base(bindingElements)
        {
        }
    }
}
