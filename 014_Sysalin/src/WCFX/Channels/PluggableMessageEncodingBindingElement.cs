using System.ServiceModel.Channels;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// A message encoding element that can put itself into a binding in place of the binding's
    /// message encoding (or before its transport where it has none).
    /// </summary>
    public abstract class PluggableMessageEncodingBindingElement : MessageEncodingBindingElement, IPluggableBindingElement
    {
        protected PluggableMessageEncodingBindingElement()
        {
        }

        public CustomBinding PlugIn(Binding binding)
        {
            return new CustomBinding(PlugIn(binding.CreateBindingElements()));
        }

        public BindingElementCollection PlugIn(BindingElementCollection bindingElementCollection)
        {
            MessageEncodingBindingElement encoding = bindingElementCollection.Find<MessageEncodingBindingElement>();
            if (encoding != null)
            {
                int index = bindingElementCollection.IndexOf(encoding);
                bindingElementCollection.RemoveAt(index);
                bindingElementCollection.Insert(index, this);
            }
            else
            {
                TransportBindingElement transport = bindingElementCollection.Find<TransportBindingElement>();
                int index = transport != null ? bindingElementCollection.IndexOf(transport) : bindingElementCollection.Count;
                bindingElementCollection.Insert(index, this);
            }
            return bindingElementCollection;
        }
    }
}
