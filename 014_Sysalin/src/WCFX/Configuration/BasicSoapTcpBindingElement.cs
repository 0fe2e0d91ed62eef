/*
 * Exposes a SOAP-over-TCP binding as a WCF configuration element. The configuration system reads
 * attributes such as compression, buffer limits, transfer mode and FastInfoset writer profile into
 * the element's property store. OnApplyConfiguration then copies them onto a BasicSoapTcpBinding.
 * The Properties override registers each attribute with its type and default, so the indexer-based
 * accessors can read and write them. The writer profile is translated from the configuration enum
 * into the FastInfoset library enum, then adjusted by an optional details element before it is set
 * on the binding.
 */
namespace Sysalin.WCFX.Configuration
{
    using System;
    using System.Configuration;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Configuration;
    using Sysalin.FastInfoset;
    using Sysalin.WCFX.Channels;

    /// <summary>
    /// BasicSoapTcpBindingElement
    /// </summary>
    public class BasicSoapTcpBindingElement : StandardBindingElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BasicSoapTcpBindingElement() : this(null) 
        {
           
        }


        /// <summary>
        /// Passes the configuration name to StandardBindingElement, which uses it as the binding
        /// configuration's name; the parameterless constructor chains here with null.
        /// </summary>
        public BasicSoapTcpBindingElement(string configurationName) : base(configurationName) { }

        /// <summary>
        /// Gets BindingElementType
        /// </summary>
        protected override Type BindingElementType
        {
            // The base class uses this type to know which binding the element configures;
            // DuplexSoapTcpBindingElement overrides only this and inherits everything else.
            get { return typeof(BasicSoapTcpBinding); }
        }

        /// <summary>
        /// Apply configuration to binding
        /// </summary>
        protected override void OnApplyConfiguration(Binding binding)
        {
            // Requires the binding passed in to be a BasicSoapTcpBinding or derived from it; for
            // any other type the as cast yields null and the first assignment below throws a
            // NullReferenceException.
            BasicSoapTcpBinding fib = binding as BasicSoapTcpBinding;

            // Values come from the property store, so attributes absent from the configuration
            // carry their registered defaults.
            fib.Compression = this.Compression;
            fib.CompressionLevel = this.CompressionLevel;
            fib.MaxBufferPoolSize = this.MaxBufferPoolSize;
            fib.MaxBufferSize = this.MaxBufferSize;
            fib.MaxReceivedMessageSize = this.MaxReceivedMessageSize;
            fib.MaxVocabularyStringLength = this.MaxVocabularyStringLength;
            fib.PermitStateful = this.PermitStateful;
            fib.TransferMode = this.TransferMode;

            // Maps the configuration enum onto the Sysalin.FastInfoset enum of the same names; any
            // value outside the four known names ends up as Basic.
            Sysalin.FastInfoset.XmlFastInfosetWriterProfile profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Basic;

            switch (WriterProfile)
            {
                case XmlFastInfosetWriterProfile.Basic:
                    profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Basic;
                    break;
                case XmlFastInfosetWriterProfile.DotNet:
                    profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.DotNet;
                    break;
                case XmlFastInfosetWriterProfile.Literal:
                    profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Literal;
                    break;
                case XmlFastInfosetWriterProfile.Compact:
                    profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Compact;
                    break;
                default:
                    profile = Sysalin.FastInfoset.XmlFastInfosetWriterProfile.Basic;
                    break;
            }

            // The null check below covers the property's null default.
            WriterProfileDetailsElement profileDetails = WriterProfileDetails;

            if (profileDetails != null)
            {
                // Passed by ref so the details element can modify or replace the profile mapped
                // above; because it runs after the switch, its changes win over the plain
                // writerProfile value.
                profileDetails.ApplyConfiguration(ref profile);
            }

            fib.WriterProfile = profile;
        }

        /// <summary>
        /// Apply configuration values
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            // Adds this element's attributes, each with its CLR type and default, to the base
            // collection that already holds the StandardBindingElement attributes, and hands that
            // collection to the configuration system.
            get
            {
                //configuration properties
                base.Properties.Add(new ConfigurationProperty("compression", typeof(System.Boolean), false));
                base.Properties.Add(new ConfigurationProperty("permitStateful", typeof(System.Boolean), true));
                base.Properties.Add(new ConfigurationProperty("compressionLevel", typeof(System.Int32), 1));
                base.Properties.Add(new ConfigurationProperty("compressionMethod", typeof(CompressionMethod), CompressionMethod.GZip));
                // (Int64)32767 * 2 + 1 is computed as a long, 65535; a long default matches the
                // unboxing cast in MaxReceivedMessageSize, since unboxing a boxed int as Int64
                // throws InvalidCastException.
                base.Properties.Add(new ConfigurationProperty("maxReceivedMessageSize", typeof(System.Int64), (Int64)32767 * 2 + 1));
                // maxBufferSize is an Int32 property, so the same 65535 stays an int here.
                base.Properties.Add(new ConfigurationProperty("maxBufferSize", typeof(System.Int32), 32767 * 2 + 1));
                base.Properties.Add(new ConfigurationProperty("maxBufferPoolSize", typeof(System.Int64), (Int64)32767 * 2 + 1));
                base.Properties.Add(new ConfigurationProperty("maxVocabularyStringLength", typeof(System.Int32), 0));
                base.Properties.Add(new ConfigurationProperty("writerProfile", typeof(XmlFastInfosetWriterProfile), XmlFastInfosetWriterProfile.Basic));
                base.Properties.Add(new ConfigurationProperty("writerProfileDetails", typeof(WriterProfileDetailsElement), null));
                base.Properties.Add(new ConfigurationProperty("transferMode", typeof(TransferMode), TransferMode.Buffered));

                return base.Properties;
            }
        }

        /// <summary>
        /// Gets/Sets Compression
        /// </summary>
        [ConfigurationProperty("compression", DefaultValue = false)]
        public bool Compression
        {
            // The indexer reads ConfigurationElement's store, and the cast is an unboxing
            // conversion, so the stored object must be exactly the type registered in Properties.
            get { return (bool)this["compression"]; }
            set { this["compression"] = value; }
        }

        /// <summary>
        /// Gets/Sets CompressionLevel
        /// </summary>
        [ConfigurationProperty("compressionLevel", DefaultValue = 3)]
        public int CompressionLevel
        {
            get { return (int)this["compressionLevel"]; }
            set { this["compressionLevel"] = value; }
        }

        /// <summary>
        /// Gets/Sets CompressionMethod
        /// </summary>
        [ConfigurationProperty("compressionMethod", DefaultValue = "GZip")]
        public CompressionMethod CompressionMethod
        {
            get { return (CompressionMethod)this["compressionMethod"]; }
            set { this["compressionMethod"] = value; }
        }

        /// <summary>
        /// Gets/Sets MaxReceivedMessageSize
        /// </summary>
        [ConfigurationProperty("maxReceivedMessageSize", DefaultValue = 32767 * 2 + 1)]
        public Int64 MaxReceivedMessageSize
        {
            // Unboxes as Int64, which is why the registered default for this key is built as a
            // long.
            get { return (Int64)this["maxReceivedMessageSize"]; }
            set { this["maxReceivedMessageSize"] = value; }
        }

        /// <summary>
        /// Gets/Sets MaxBufferSize
        /// </summary>
        [ConfigurationProperty("maxBufferSize", DefaultValue = 32767 * 2 + 1)]
        public Int32 MaxBufferSize
        {
            get { return (Int32)this["maxBufferSize"]; }
            set { this["maxBufferSize"] = value; }
        }

        /// <summary>
        /// Gets/Sets MaxBufferPoolSize
        /// </summary>
        [ConfigurationProperty("maxBufferPoolSize", DefaultValue = 32767 * 2 + 1)]
        public Int64 MaxBufferPoolSize
        {
            get { return (Int64)this["maxBufferPoolSize"]; }
            set { this["maxBufferPoolSize"] = value; }
        }

        /// <summary>
        /// Gets/Sets MaxVocabularyStringLength
        /// </summary>
        [ConfigurationProperty("maxVocabularyStringLength", DefaultValue = 0)]
        public Int32 MaxVocabularyStringLength
        {
            get { return (Int32)this["maxVocabularyStringLength"]; }
            set { this["maxVocabularyStringLength"] = value; }
        }

        /// <summary>
        /// Gets/Sets PermitStateful
        /// </summary>
        [ConfigurationProperty("permitStateful", DefaultValue = true)]
        public bool PermitStateful
        {
            get { return (bool)this["permitStateful"]; }
            set { this["permitStateful"] = value; }
        }

        /// <summary>
        /// Gets/Sets TransferMode
        /// </summary>
        [ConfigurationProperty("transferMode", DefaultValue = TransferMode.Buffered)]
        public TransferMode TransferMode
        {
            get { return (TransferMode)this["transferMode"]; }
            set { this["transferMode"] = value; }
        }

        /// <summary>
        /// Gets/Sets WriterProfile
        /// </summary>
        [ConfigurationProperty("writerProfile", DefaultValue = XmlFastInfosetWriterProfile.Basic)]
        public XmlFastInfosetWriterProfile WriterProfile
        {
            // Returns the configuration-side enum; OnApplyConfiguration translates it to the
            // FastInfoset enum before it reaches the binding.
            get { return (XmlFastInfosetWriterProfile)this["writerProfile"]; }
            set { this["writerProfile"] = value; }
        }

        /// <summary>
        /// Gets/Sets WriterProfileDetails
        /// </summary>
        [ConfigurationProperty("writerProfileDetails", DefaultValue = null)]
        public WriterProfileDetailsElement WriterProfileDetails
        {
            // Yields null when nothing is stored, which OnApplyConfiguration checks before
            // applying details.
            get { return (WriterProfileDetailsElement)this["writerProfileDetails"]; }
            set { this["writerProfileDetails"] = value; }
        }

    }
}
