/*
 * Defines a configuration element that reads content-negotiation settings and a nested list of
 * message encoding elements, then turns them into a ContentNegotiationBindingElement. Properties
 * builds the property collection once and caches it. The typed accessors read and write through
 * the base indexer by property name. CreateBindingElement instantiates and configures each listed
 * encoder before copying the scalar settings across.
 */
using System;
using System.Configuration;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using Sysalin.WCFX.Channels;

namespace Sysalin.WCFX.Configuration
{
    public class ContentNegotiationElement : BindingElementExtensionElement
    {
        /// <summary>
        /// Cached collection; null until Properties is first read.
        /// </summary>
        private ConfigurationPropertyCollection _properties;

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                // Built on first access only, so every later read returns the same collection
                // instance.
                if (_properties == null)
                {
                    var properties = new ConfigurationPropertyCollection();
                    // The empty-named property marked IsDefaultCollection lets encoder elements
                    // appear directly inside this element without a wrapping collection tag;
                    // MessageEncodings reads it back through base[string.Empty].
                    properties.Add(
                        new ConfigurationProperty(
                            string.Empty,
                            typeof(BindingElementExtensionElementCollection<MessageEncodingBindingElement>),
                            null, null, null,
                            ConfigurationPropertyOptions.IsDefaultCollection)
                    );
                    // Unset attributes take these defaults: pessimistic encoding, no compression,
                    // threshold 0, Deflate and GZip algorithms, level 3, no zlib format and no
                    // forced streamed compression.
                    properties.Add(
                        new ConfigurationProperty(
                            "messageEncodingMode",
                            typeof(SmartMessageEncodingMode),
                            SmartMessageEncodingMode.Pessimistic
                        )
                    );
                    properties.Add(
                        new ConfigurationProperty(
                            "compressionMode",
                            typeof(SmartCompressionMode),
                            SmartCompressionMode.None
                        )
                    );
                    // A threshold of 0 is the default; no lower or upper bound is enforced by this
                    // element.
                    properties.Add(
                        new ConfigurationProperty(
                            "compressionThreshold",
                            typeof(int), 0
                        )
                    );
                    properties.Add(
                        new ConfigurationProperty(
                            "compressionAlgorithms",
                            typeof(CompressionAlgorithms),
                            CompressionAlgorithms.DeflateGZip
                        )
                    );
                    properties.Add(
                        new ConfigurationProperty(
                            "compressionLevel",
                            typeof(int),
                            3
                        )
                    );
                    properties.Add(
                        new ConfigurationProperty(
                            "zlibFormat",
                            typeof(bool),
                            false
                        )
                    );
                    properties.Add(
                         new ConfigurationProperty(
                             "forceStreamedCompression",
                             typeof(bool),
                             false
                         )
                    );
                    _properties = properties;
                }
                return _properties;
            }
        }

        /// <summary>
        /// The attribute mirrors the empty-named default-collection entry added in Properties.
        /// </summary>
        [ConfigurationProperty("", Options = ConfigurationPropertyOptions.IsDefaultCollection)]
        public BindingElementExtensionElementCollection<MessageEncodingBindingElement> MessageEncodings
        {
            get
            {
                return (BindingElementExtensionElementCollection<MessageEncodingBindingElement>)base[string.Empty];
            }
        }

        /// <summary>
        /// Tells the configuration system which binding element type this section produces.
        /// </summary>
        public override Type BindingElementType
        {
            get { return typeof(ContentNegotiationBindingElement); }
        }

        /// <summary>
        /// Encoders are added in the order the collection enumerates them, with one new binding
        /// element per entry.
        /// </summary>
        protected override BindingElement CreateBindingElement()
        {
            var encodingCollection = MessageEncodings;
            var e = new ContentNegotiationBindingElement();
            foreach (BindingElementExtensionElement be in encodingCollection)
            {
                // Each entry's BindingElementType is instantiated through Activator, which needs a
                // public parameterless constructor, and then receives that entry's configured
                // values through ApplyConfiguration.
                var encoderBindingEl = (MessageEncodingBindingElement)Activator.CreateInstance(be.BindingElementType);
                be.ApplyConfiguration(encoderBindingEl);
                e.MessageEncodings.Add(encoderBindingEl);
            }
            // Scalar settings are copied last; unset ones carry the defaults registered in
            // Properties.
            e.CompressionMode = this.CompressionMode;
            e.MessageEncodingMode = this.MessageEncodingMode;
            e.CompressionThreshold = this.CompressionThreshold;
            e.CompressionAlgorithms = this.CompressionAlgorithms;
            e.CompressionLevel = this.CompressionLevel;
            e.ZlibFormat = this.ZlibFormat;
            e.ForceStreamedCompression = this.ForceStreamedCompression;
            return e;
        }

        /// <summary>
        /// Each typed property casts the indexer value; the cast matches because Properties
        /// registers each name with that same type.
        /// </summary>
        [ConfigurationProperty("messageEncodingMode")]
        public SmartMessageEncodingMode MessageEncodingMode
        {
            get { return (SmartMessageEncodingMode)base["messageEncodingMode"]; }
            set { base["messageEncodingMode"] = value; }
        }

        [ConfigurationProperty("compressionMode")]
        public SmartCompressionMode CompressionMode
        {
            get { return (SmartCompressionMode)base["compressionMode"]; }
            set { base["compressionMode"] = value; }
        }

        /// <summary>
        /// The DefaultValue here, like those on the properties below, matches the default
        /// registered for the same name in Properties.
        /// </summary>
        [ConfigurationProperty("compressionThreshold", DefaultValue = 0)]
        public int CompressionThreshold
        {
            get { return (int)base["compressionThreshold"]; }
            set { base["compressionThreshold"] = value; }
        }

        [ConfigurationProperty("compressionAlgorithms")]
        public CompressionAlgorithms CompressionAlgorithms
        {
            get { return (CompressionAlgorithms)base["compressionAlgorithms"]; }
            set { base["compressionAlgorithms"] = value; }
        }

        /// <summary>
        /// Level 3 is the default when the attribute is absent; the value is passed through
        /// unchanged, with no range check here.
        /// </summary>
        [ConfigurationProperty("compressionLevel", DefaultValue = 3)]
        public int CompressionLevel
        {
            get { return (int)base["compressionLevel"]; }
            set { base["compressionLevel"] = value; }
        }
        [ConfigurationProperty("zlibFormat", DefaultValue = false)]
        public bool ZlibFormat
        {
            get { return (bool)base["zlibFormat"]; }
            set { base["zlibFormat"] = value; }
        }
        [ConfigurationProperty("forceStreamedCompression", DefaultValue = false)]
        public bool ForceStreamedCompression
        {
            get { return(bool)base["forceStreamedCompression"]; }
            set { base["forceStreamedCompression"] = value; }
        }    
    }
}
