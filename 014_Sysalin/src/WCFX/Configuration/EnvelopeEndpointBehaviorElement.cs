/*
 * Lets endpoint configuration attach an EnvelopeEndpointBehavior. The configuration system fills
 * the compression and direction attributes into this element's property store, and CreateBehavior
 * copies them into a new behavior instance. By default, compression uses GZip at level 3 with a
 * threshold of 0, and both incoming and outgoing messages are processed.
 */
namespace Sysalin.WCFX.Configuration
{
    using System;
    using System.Configuration;
    using System.ServiceModel.Configuration;
    using Sysalin.WCFX.Channels;
    using Sysalin.WCFX.Behaviors;

    public class EnvelopeEndpointBehaviorElement : BehaviorExtensionElement
    {
        [ConfigurationProperty("compressionThreshold", DefaultValue = 0)]
        public int CompressionThreshold
        {
            get { return (Int32)this["compressionThreshold"]; }
            set { this["compressionThreshold"] = value; }
        }

        [ConfigurationProperty("compressionMethod", DefaultValue = EncodingCompressionMethod.GZip)]
        public EncodingCompressionMethod CompressionMethod
        {
            get { return (EncodingCompressionMethod)this["compressionMethod"]; }
            set { this["compressionMethod"] = value; }
        }

        [ConfigurationProperty("compressionLevel", DefaultValue = 3)]
        public Int32 CompressionLevel
        {
            get { return (Int32)this["compressionLevel"]; }
            set { this["compressionLevel"] = value; }
        }

        [ConfigurationProperty("processIncomming", DefaultValue = true)]
        public bool ProcessIncomming
        {
            get { return (bool)this["processIncomming"]; }
            set { this["processIncomming"] = value; }
        }

        [ConfigurationProperty("processOutgoing", DefaultValue = true)]
        public bool ProcessOutgoing
        {
            get { return (bool)this["processOutgoing"]; }
            set { this["processOutgoing"] = value; }
        }

        /// <summary>
        /// Tells the configuration system which behavior type this element produces.
        /// </summary>
        public override Type BehaviorType
        {
            get { return typeof(EnvelopeEndpointBehavior); }
        }

        /// <summary>
        /// Builds a new behavior on every call and copies each of the five value-type settings into
        /// it, so later changes to the element do not reach behaviors already created.
        /// </summary>
        protected override object CreateBehavior()
        {
            return new EnvelopeEndpointBehavior()
            {
                CompressionLevel = CompressionLevel,
                CompressionMethod = CompressionMethod,
                CompressionThreshold = CompressionThreshold,
                ProcessIncomming = ProcessIncomming,
                ProcessOutgoing = ProcessOutgoing
            };
        }
    }
}
