/*
 * Reads transport security settings from configuration, namely the security type and whether
 * client authentication is required, and copies them onto a TransportSecuritySettings object. The
 * static constructor registers a configurator with PropertyConfigurator, so code holding only the
 * two objects can apply one to the other.
 */
namespace Sysalin.WCFX.Configuration
{
  using System;
  using System.Configuration;
  using Sysalin.WCFX.Channels;
  using Sysalin.Utils;

  public class TransportSecurityElement : ConfigurationElement
  {
    static TransportSecurityElement()
    {
      // Runs once, before the type's first use, pairing this element type with
      // TransportSecuritySettings.
      PropertyConfigurator.RegisterConfigurator<TransportSecurityElement, TransportSecuritySettings>(new PetPropertyConfigurator());
    }

    public TransportSecurityElement()
    {
    }

    /// <summary>
    /// Without the attribute, the type is None.
    /// </summary>
    [ConfigurationProperty("type", DefaultValue = "None")]
    public TransportSecurityType Type
    {
      get
      {
        return (TransportSecurityType)this["type"];
      }
      set
      {
        this["type"] = value;
      }
    }

    [ConfigurationProperty("requireClientAuthentication", DefaultValue = "false")]
    public bool RequireClientAuthentication
    {
      get
      {
        return (bool)this["requireClientAuthentication"];
      }
      set
      {
        this["requireClientAuthentication"] = value;
      }
    }

    public void ApplyConfiguration(TransportSecuritySettings target)
    {
      target.Type = this.Type;
      target.RequireClientAuthentication = this.RequireClientAuthentication;
    }

    private class PetPropertyConfigurator : IPropertyConfigurator
    {
      /// <summary>
      /// Both arguments are cast, so passing other types throws InvalidCastException.
      /// </summary>
      public void Configure(object source, object target)
      {
        ((TransportSecurityElement)source).ApplyConfiguration((TransportSecuritySettings)target);
      }
    }
  }
}
