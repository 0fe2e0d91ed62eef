/*
 * Maps a binding-extension configuration element to CompressionStreamBindingElement, copying the
 * configured compression format and level onto it. CreateBindingElement creates the element and
 * fills it through ApplyConfiguration.
 */
namespace Sysalin.WCFX.Configuration
{
  using System;
  using System.Configuration;
  using System.ServiceModel.Channels;
  using System.ServiceModel.Configuration;
  using Sysalin.WCFX.Channels;

  /// <summary> 
  /// Class used to add support for Compression to system.serviceModel/extensions/bindingExtensions.
  /// "compressionFormat", DefaultValue = "Lzf3"
  /// "compressionLevel", DefaultValue = "3"
  /// </summary>
  public class CompressionStreamElement : BindingElementExtensionElement
  {
    public CompressionStreamElement()
    {
    }
    #region BindingElementExtensionElement
    public override Type BindingElementType
    {
      get
      {
        return typeof(CompressionStreamBindingElement);
      }
    }

    protected override BindingElement CreateBindingElement()
    {
      CompressionStreamBindingElement athBindingElement = new CompressionStreamBindingElement();
      this.ApplyConfiguration(athBindingElement);
      return athBindingElement;
    }

    public override void ApplyConfiguration(BindingElement bindingElement)
    {
      // Any other binding element type makes the cast throw InvalidCastException.
      CompressionStreamBindingElement quickXmlBindingElement = (CompressionStreamBindingElement)bindingElement;
      quickXmlBindingElement.CompressionFormat = CompressionFormat;
      quickXmlBindingElement.CompressionLevel = CompressionLevel;
    }

    /// <summary>
    /// When the attribute is absent, the default string is converted to the
    /// TransportCompressionFormat enum.
    /// </summary>
    [ConfigurationProperty("compressionFormat", DefaultValue = "Lzf3")]
    public TransportCompressionFormat CompressionFormat
    {
      get
      {
        return (TransportCompressionFormat)this["compressionFormat"];
      }
      set
      {
        this["compressionFormat"] = value;
      }
    }

    /// <summary>
    /// Unset, the level reads as 3; any int is accepted here.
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
    #endregion
  }
}
