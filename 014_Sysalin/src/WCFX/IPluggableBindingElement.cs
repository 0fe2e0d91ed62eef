/*
 * Inserts an element into a binding, either producing a CustomBinding from a whole Binding or
 * returning an adjusted element collection.
 */
using System.ServiceModel.Channels;

namespace Sysalin.WCFX
{
	public interface IPluggableBindingElement
	{
		CustomBinding PlugIn(Binding binding);
		BindingElementCollection PlugIn(BindingElementCollection bindingElementCollection);
	}
}
