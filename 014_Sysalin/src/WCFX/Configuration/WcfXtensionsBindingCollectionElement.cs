/*
 * Registers WcfXtensionsBinding as a configurable binding type, with its named configurations kept
 * in an unnamed default collection of WcfXtensionsBindingElementCollection. The Properties
 * override declares that single collection property, and the other members look up, list or create
 * bindings through it.
 */
namespace Sysalin.WCFX.Configuration
{
  using System;
  using System.Configuration;
  using System.ServiceModel.Channels;
  using System.ServiceModel.Configuration;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using Sysalin.WCFX.Channels;

  public class WcfXtensionsBindingCollectionElement : BindingCollectionElement
  {
    /// <summary>
    /// Built lazily by Properties and reused on later calls.
    /// </summary>
    private ConfigurationPropertyCollection _properties = null;

    [ConfigurationProperty("", Options = ConfigurationPropertyOptions.IsDefaultCollection)]
    public WcfXtensionsBindingElementCollection Bindings
    {
      get
      {
        // The empty key is the default collection declared in Properties.
        return (WcfXtensionsBindingElementCollection)base[""];
      }
    }

    public override Type BindingType
    {
      get
      {
        return typeof(WcfXtensionsBinding);
      }
    }

    public override ReadOnlyCollection<IBindingConfigurationElement> ConfiguredBindings
    {
      get
      {
        // A fresh read-only snapshot is built on each call, so later changes to Bindings do not
        // show in an earlier result.
        List<IBindingConfigurationElement> configElements = new List<IBindingConfigurationElement>();
        foreach (IBindingConfigurationElement configElement in this.Bindings)
        {
          configElements.Add(configElement);
        }
        return new ReadOnlyCollection<IBindingConfigurationElement>(configElements);
      }
    }

    public override bool ContainsKey(string name)
    {
      return this.Bindings.ContainsKey(name);
    }

    protected override Binding GetDefault()
    {
      // Returns a new binding with its constructor defaults.
      return new WcfXtensionsBinding();
    }

    protected override bool TryAdd(string name, Binding binding, Configuration config)
    {
      // Always refuses, so bindings cannot be added to configuration through this element.
      return false;
    }

    protected override ConfigurationPropertyCollection Properties
    {
      get
      {
        if (this._properties == null)
        {
          ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection();
          // The unnamed property marked IsDefaultCollection lets binding entries appear directly
          // under this element.
          properties.Add(new ConfigurationProperty("", typeof(WcfXtensionsBindingElementCollection), null, null, null, ConfigurationPropertyOptions.IsDefaultCollection));
          this._properties = properties;
        }
        return this._properties;
      }
    }
  }
}
