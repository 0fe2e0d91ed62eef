/*
 * A WCF duplex channel factory that rewrites its endpoint binding through an XBindingConfigurator
 * as it opens and can add an envelope behavior. Compression algorithms, level, threshold, encoding
 * and transport settings are stored on the configurator, while the compression mode and the
 * envelope flag are fields here; all take effect only in OnOpening. With the envelope behavior
 * off, compression is set on the binding; with it on, binding compression is turned off and the
 * compression settings go to the added behavior instead.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Sysalin.WCFX
{
    public class XDuplexChannelFactory<TChannel> : DuplexChannelFactory<TChannel> where TChannel : class
    {
        /// <summary>
        /// Holds compression, encoding and transport settings; OnOpening applies them by building
        /// the binding the endpoint will use.
        /// </summary>
        XBindingConfigurator _configurator = new XBindingConfigurator();
        /// <summary>
        /// Kept here rather than on the configurator, so OnOpening can give the configurator a
        /// different mode while still reading the requested one; defaults to Optimistic.
        /// </summary>
        Sysalin.WCFX.Channels.SmartCompressionMode _messageCompressionMode = Sysalin.WCFX.Channels.SmartCompressionMode.Optimistic;
        /// <summary>
        /// Off by default; when on, compression moves from the binding to an
        /// EnvelopeEndpointBehavior.
        /// </summary>
        Boolean _enableEnvelopeBehavior = false;

        /// <summary>
        /// Every constructor only forwards to the matching DuplexChannelFactory constructor; the
        /// binding is left as given until the factory opens.
        /// </summary>
        public XDuplexChannelFactory(InstanceContext callbackInstance)
            : base(callbackInstance)
        { }

        public XDuplexChannelFactory(Object callbackInstance)
            : base(callbackInstance)
        { }

        public XDuplexChannelFactory(Type callbackType)
            : base(callbackType)
        { }

        public XDuplexChannelFactory(InstanceContext callbackInstance, Binding binding)
            : base(callbackInstance, binding)
        { }

        public XDuplexChannelFactory(InstanceContext callbackInstance, System.ServiceModel.Description.ServiceEndpoint endpoint)
            : base(callbackInstance, endpoint)
        { }

        public XDuplexChannelFactory(InstanceContext callbackInstance, Binding binding, string address)
            : base(callbackInstance, binding, address)
        { }

        public XDuplexChannelFactory(InstanceContext callbackInstance, string endpointConfigurationName)
            : base(callbackInstance, endpointConfigurationName)
        { }

        public XDuplexChannelFactory(InstanceContext callbackInstance, Binding binding, EndpointAddress address)
            : base(callbackInstance, binding, address)
        { }

        public XDuplexChannelFactory(InstanceContext callbackInstance, string endpointConfigurationName, EndpointAddress address)
            : base(callbackInstance, endpointConfigurationName, address)
        { }

        public XDuplexChannelFactory(Type callbackType, Binding binding)
            : base(callbackType, binding)
        { }

        public XDuplexChannelFactory(Type callbackType, System.ServiceModel.Description.ServiceEndpoint endpoint)
            : base(callbackType, endpoint)
        { }

        public XDuplexChannelFactory(Type callbackType, Binding binding, string address)
            : base(callbackType, binding, address)
        { }

        public XDuplexChannelFactory(Type callbackType, string endpointConfigurationName)
            : base(callbackType, endpointConfigurationName)
        { }

        public XDuplexChannelFactory(Type callbackType, Binding binding, EndpointAddress address)
            : base(callbackType, binding, address)
        { }

        public XDuplexChannelFactory(Type callbackType, string endpointConfigurationName, EndpointAddress address)
            : base(callbackType, endpointConfigurationName, address)
        { }

        public XDuplexChannelFactory(Object callbackInstance, Binding binding)
            : base(callbackInstance, binding)
        { }

        public XDuplexChannelFactory(Object callbackInstance, System.ServiceModel.Description.ServiceEndpoint endpoint)
            : base(callbackInstance, endpoint)
        { }

        public XDuplexChannelFactory(Object callbackInstance, Binding binding, string address)
            : base(callbackInstance, binding, address)
        { }

        public XDuplexChannelFactory(Object callbackInstance, string endpointConfigurationName)
            : base(callbackInstance, endpointConfigurationName)
        { }

        public XDuplexChannelFactory(Object callbackInstance, Binding binding, EndpointAddress address)
            : base(callbackInstance, binding, address)
        { }

        public XDuplexChannelFactory(Object callbackInstance, string endpointConfigurationName, EndpointAddress address)
            : base(callbackInstance, endpointConfigurationName, address)
        { }

        /// <summary>
        /// Settings changed after this point no longer reach the binding, since Configure runs only
        /// here.
        /// </summary>
        protected override void OnOpening()
        {
            // Binding compression and envelope compression are exclusive: with the envelope on,
            // the configurator gets None, but the field keeps the caller's mode.
            if (!_enableEnvelopeBehavior) _configurator.MessageCompressionMode = _messageCompressionMode;
            else _configurator.MessageCompressionMode = Sysalin.WCFX.Channels.SmartCompressionMode.None;
            // The configured binding replaces the endpoint's one, so a binding passed to a
            // constructor is only the input to this step.
            this.Endpoint.Binding = _configurator.Configure(this.Endpoint.Binding);
            if (EnableEnvelopeBehavior)
            {
                // An existing EnvelopeEndpointBehavior is kept as it is, without this factory's
                // compression settings.
                if (this.Endpoint.Behaviors.Find<Sysalin.WCFX.Behaviors.EnvelopeEndpointBehavior>() == null)
                {
                    var behavior = new Sysalin.WCFX.Behaviors.EnvelopeEndpointBehavior();
                    // Reads the field, not the configurator: Optimistic with the envelope on
                    // disables binding compression and copies algorithms, level and threshold into
                    // the behavior; None sets the behavior's method to None.
                    if (MessageCompressionMode != Sysalin.WCFX.Channels.SmartCompressionMode.None)
                    {
                        // The configurator's algorithms are converted to the behavior's method
                        // type.
                        behavior.CompressionMethod = XCompressionConverter.ToEnvelopeCompressionMethod(MessageCompressionAlgorithms);
                        behavior.CompressionLevel = MessageCompressionLevel;
                        behavior.CompressionThreshold = MessageCompressionThreshold;
                    }
                    else behavior.CompressionMethod = Sysalin.WCFX.Channels.EncodingCompressionMethod.None;
                    this.Endpoint.Behaviors.Add(behavior);
                }
            }

            // The base call comes last, so it sees the rewritten binding and the added behavior.
            base.OnOpening();
        }
        /// <summary>
        /// Stored here; OnOpening passes it to the configurator or, with the envelope on, uses it
        /// for the behavior.
        /// </summary>
        public Sysalin.WCFX.Channels.SmartCompressionMode MessageCompressionMode
        {
            get
            {
                return _messageCompressionMode;
            }

            set
            {
                _messageCompressionMode = value;
            }
        }
        /// <summary>
        /// Algorithms, level and threshold live on the configurator; an envelope behavior created
        /// in OnOpening copies them.
        /// </summary>
        public Sysalin.WCFX.Channels.CompressionAlgorithms MessageCompressionAlgorithms
        {
            get
            {
                return _configurator.MessageCompressionAlgorithms;
            }

            set
            {
                _configurator.MessageCompressionAlgorithms = value;
            }
        }
        public int MessageCompressionLevel
        {
            get
            {
                return _configurator.MessageCompressionLevel;
            }

            set
            {
                _configurator.MessageCompressionLevel = value;
            }
        }
        public int MessageCompressionThreshold
        {
            get
            {
                return _configurator.MessageCompressionThreshold;
            }

            set
            {
                _configurator.MessageCompressionThreshold = value;
            }
        }
        /// <summary>
        /// Must be set before the factory opens to choose between binding and envelope compression.
        /// </summary>
        public bool EnableEnvelopeBehavior
        {
            get
            {
                return _enableEnvelopeBehavior;
            }

            set
            {
                _enableEnvelopeBehavior = value;
            }
        }
        /// <summary>
        /// Encoding and transport are stored on the configurator and take effect in OnOpening.
        /// </summary>
        public WcfXMessageEncoding MessageEncoding
        {
            get
            {
                return _configurator.MessageEncoding;
            }

            set
            {
                _configurator.MessageEncoding = value;
            }
        }
        /// <summary>
        /// Read-only: the configurator's settings object is returned and changed through its own
        /// members.
        /// </summary>
        public FastInfosetSettings FastInfosetSettings
        {
            get
            {
                return _configurator.FastInfosetSettings;
            }
        }
        public WcfXTransport Transport
        {
            get
            {
                return _configurator.Transport;
            }

            set
            {
                _configurator.Transport = value;
            }
        }
        /// <summary>
        /// Read-only like FastInfosetSettings: the configurator's object is changed in place.
        /// </summary>
        public WcfXTransportSettings TransportSettings
        {
            get
            {
                return _configurator.TransportSettings;
            }
        }
    }
}
