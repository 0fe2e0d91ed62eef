/*
 * Maps a binding-extension configuration element to CompressionBindingElement, copying the
 * compression threshold, method and level from configuration onto it. CreateBindingElement builds
 * a new element and fills it through ApplyConfiguration, which also runs the base class's own
 * copying.
 */
namespace Sysalin.WCFX.Configuration
{
  using System;
  using System.Configuration;
  using System.ServiceModel.Channels;
  using System.ServiceModel.Configuration;
  using Sysalin.WCFX.Channels;

  public class CompressionElement : BindingElementExtensionElement
  {
    public CompressionElement()
    {
    }

    public override void ApplyConfiguration(BindingElement bindingElement)
    {
      // The cast throws InvalidCastException for any other binding element type.
      Sysalin.WCFX.Channels.CompressionBindingElement quickXmlBindingElement = (Sysalin.WCFX.Channels.CompressionBindingElement)bindingElement;
      quickXmlBindingElement.CompressionLevel = CompressionLevel;
      quickXmlBindingElement.CompressionMethod = CompressionMethod;
      quickXmlBindingElement.CompressionThreshold = CompressionThreshold;
      // Base application runs after the three compression settings are set.
      base.ApplyConfiguration(bindingElement);
    }

    public override Type BindingElementType
    {
      get
      {
        return typeof(Sysalin.WCFX.Channels.CompressionBindingElement);
      }
    }

    protected override BindingElement CreateBindingElement()
    {
      Sysalin.WCFX.Channels.CompressionBindingElement quickXmlBindingElement = new Sysalin.WCFX.Channels.CompressionBindingElement();
      this.ApplyConfiguration(quickXmlBindingElement);
      return quickXmlBindingElement;
    }

    /// <summary>
    /// Reads as 0 when the attribute is absent.
    /// </summary>
    [ConfigurationProperty("compressionThreshold", DefaultValue = "0")]
    public int CompressionThreshold
    {
      get
      {
        return (int)this["compressionThreshold"];
      }
      set
      {
        this["compressionThreshold"] = value;
      }
    }

    /// <summary>
    /// Defaults to GZip, converted from its string form into the CompressionMethod enum.
    /// </summary>
    [ConfigurationProperty("compressionMethod", DefaultValue = "GZip")]
    public Sysalin.WCFX.Channels.CompressionMethod CompressionMethod
    {
      get
      {
        return (Sysalin.WCFX.Channels.CompressionMethod)this["compressionMethod"];
      }
      set
      {
        this["compressionMethod"] = value;
      }
    }

    /// <summary>
    /// Defaults to level 3; no range is checked here.
    /// </summary>
    [ConfigurationProperty("compressionLevel", DefaultValue = "3")]
    public int CompressionLevel
    {
      get
      {
        return (int)this["compressionLevel"];
      }
      set
      {
        this["compressionLevel"] = value;
      }
    }
  }
}
