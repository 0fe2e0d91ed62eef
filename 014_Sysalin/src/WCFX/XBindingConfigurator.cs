/*
 * Rebuilds a WCF binding's element stack so that it uses the transport, Fast Infoset encoding,
 * content negotiation and compression chosen through this object's properties, and returns the
 * result as a CustomBinding. Callers set the properties first, then call Configure(Binding), which
 * expands the binding into elements and hands them to the internal
 * Configure(BindingElementCollection). That method takes out the transport and any content
 * negotiation element, then picks or builds a transport from Transport and TransportSettings. It
 * then plugs in encoding and compression elements along one of two paths, chosen by whether the
 * final transport's scheme is http or https.
 */
using System;
using System.ServiceModel.Channels;

using Sysalin.WCFX.Channels;
using Sysalin.Utils;

namespace Sysalin.WCFX
{
    /// <summary>
    /// Configures bindings on behalf of one or more binding extension elements.
    /// </summary>
    public class XBindingConfigurator
    {
        private SmartCompressionMode             messageCompressionMode;
        private int                              messageCompressionLevel;
        private CompressionAlgorithms            messageCompressionAlgorithms;
        private int                              messageCompressionThreshold;
        private WcfXMessageEncoding              messageEncoding;
        private FastInfosetSettings              fastInfosetSettings;
        /// <summary>
        /// Holds the selected transport kind, not a binding element; Init never assigns it, so it
        /// keeps the enum's zero value until a caller sets Transport.
        /// </summary>
        private WcfXTransport                    transport;
        private WcfXTransportSettings            transportSettings;

        /// <summary>
        /// Initializes a new instance of the XBindingConfigurator class with default values for all properties.
        /// </summary>
        public XBindingConfigurator()
        {
            // Defaults are set through the properties, so an instance is usable at once:
            // compression off, the binding's own encoder kept, and empty settings objects.
            Init();
        }

        private void Init()
        {
            MessageCompressionMode       = SmartCompressionMode.None;
            MessageCompressionAlgorithms = CompressionAlgorithms.GZip;
            MessageCompressionLevel      = 3;
            MessageCompressionThreshold  = 0;
            MessageEncoding              = WcfXMessageEncoding.BindingSpecified;
            // The two settings objects are created only here and have private setters, so callers
            // change them in place rather than replacing them.
            FastInfosetSettings          = new FastInfosetSettings();
            TransportSettings            = new WcfXTransportSettings();
        }

        private void ConfigureTransport(TransportBindingElement transport)
        {
            // Every transport element this class picks or creates is passed, together with the
            // shared TransportSettings, to PropertyConfigurator before it is added to the stack.
            PropertyConfigurator.Configure(TransportSettings, transport);
        }

        /// <summary>
        /// Reuses the binding's transport when it already is a T (a subclass also matches, because
        /// of the 'as' cast). Otherwise it builds a new T and drops the old element along with its
        /// settings. For example, an HttpTransportBindingElement passed with T =
        /// SoapTcpTransportBindingElement yields a fresh SoapTcp element. Both outcomes are
        /// configured from TransportSettings.
        /// </summary>
        private T EnsureTransport<T>(TransportBindingElement transport)
            where T : TransportBindingElement, new()
        {
            T result = transport as T;

            if (result == null)
                result = new T();

            ConfigureTransport(result);

            return result;
        }

        /// <summary>
        /// Applies the configuration to the specified binding.
        /// </summary>
        /// <param name="binding">Specifies the binding.</param>
        /// <returns>Returns the configured binding.</returns>
        public Binding Configure(Binding binding)
        {
            BindingElementCollection bindingElementCollection = binding.CreateBindingElements();

            // The collection comes from CreateBindingElements, so the rewrite works on that
            // collection and not on the caller's binding.
            bindingElementCollection = Configure(bindingElementCollection);

            // Only the element stack, the four timeouts, Name and Namespace carry over; any other
            // property of the original binding type is not copied.
            return new CustomBinding(bindingElementCollection)
            {
                CloseTimeout   = binding.CloseTimeout,
                OpenTimeout    = binding.OpenTimeout,
                ReceiveTimeout = binding.ReceiveTimeout,
                Name           = binding.Name,
                Namespace      = binding.Namespace,
                SendTimeout    = binding.SendTimeout
            };
        }

        /// <summary>
        /// Returns false when a transport other than the WebSocket, SoapTcp or SoapTcpDuplex
        /// elements is present, or when a OneWayBindingElement is present; otherwise it returns
        /// true. It is called only after the transport has been re-added, so a transport is always
        /// found at that point.
        /// </summary>
        private bool CanPermitStateful(BindingElementCollection bindingElementCollection)
        {
            TransportBindingElement transport = bindingElementCollection.Find<TransportBindingElement>();

            if (transport != null)
            {
                if (!(transport is WebSocketTransportBindingElement
                    || transport is SoapTcpTransportBindingElement
                    || transport is SoapTcpDuplexTransportBindingElement))
                {
                    return false;
                }
            }

            //
            // Oneway bindings do not permit stateful contexts as the client does not
            // wait for the reply.
            //
            if (bindingElementCollection.Find<OneWayBindingElement>() != null)
            {
                return false;
            }

            return true;
        }

        internal BindingElementCollection Configure(BindingElementCollection bindingElementCollection)
        {
            // The transport is removed so it can be replaced or reconfigured and then added back;
            // Add appends it at the end of the collection, where WCF expects the transport
            // element.
            TransportBindingElement transport = bindingElementCollection.Remove<TransportBindingElement>();
            // A null here means the binding had no encoder, which later forces Fast Infoset to be
            // used.
            MessageEncodingBindingElement messageEncoding = bindingElementCollection.Find<MessageEncodingBindingElement>();
            MessageVersion messageVersion;
            FiMessageEncodingBindingElement fiEe = null;
            // The content negotiation element is removed and put back only on the http or https
            // path; on other schemes it is dropped.
            ContentNegotiationBindingElement cn = bindingElementCollection.Remove<ContentNegotiationBindingElement>();

            switch (Transport)
            {
                case WcfXTransport.LiteHttp:

                    // With TLS selected, LiteHttp switches to the https element and copies the
                    // client authentication requirement onto it.
                    if (TransportSettings.Security.Type == TransportSecurityType.Tls)
                    {
                        LiteHttpsTransportBindingElement litehttps;

                        litehttps = this.EnsureTransport<LiteHttpsTransportBindingElement>(transport);

                        litehttps.RequireClientCertificate = TransportSettings.Security.RequireClientAuthentication;
                        transport = litehttps;
                    }
                    else
                    {
                        transport = this.EnsureTransport<LiteHttpTransportBindingElement>(transport);
                    }
                    break;

                case WcfXTransport.SoapTcp:
                    transport = this.EnsureTransport<SoapTcpTransportBindingElement>(transport);
                    break;

                case WcfXTransport.SoapTcpDuplex:
                    transport = this.EnsureTransport<SoapTcpDuplexTransportBindingElement>(transport);
                    break;

                case WcfXTransport.WebSocket:
                    transport = this.EnsureTransport<WebSocketTransportBindingElement>(transport);
                    break;

                default:
                    // Any other Transport value keeps the binding's own transport, which may be
                    // null, but it cannot apply transport security, so any security type other
                    // than None throws.
                    if (TransportSettings.Security.Type != TransportSecurityType.None)
                    {
                        throw new NotSupportedException(string.Format("The transport security type 'TransportSecurityType.{0}' cannot be provided by this binding when " +
                            " the Transport property is set to 'WcfXTransport.{1}'. Please change the transport security type to 'TransportSecurityType.None' or specify another transport.", TransportSettings.Security.Type, Transport));
                    }
                    break;
            }

            // Happens when the binding had no transport and the switch supplied none; plain HTTP
            // is the fallback and gets the same settings.
            if (transport == null)
            {
                transport = new HttpTransportBindingElement();

                ConfigureTransport(transport);
            }

            // With no encoder to take the version from, the Fast Infoset encoder uses SOAP 1.2
            // with WS-Addressing 1.0.
            if (messageEncoding == null)
                messageVersion = MessageVersion.Soap12WSAddressing10;
            else
                messageVersion = messageEncoding.MessageVersion;

            bindingElementCollection.Add(transport);

            // The stream compression element is added only for a TcpTransportBindingElement, and
            // only when transport compression is not None. A TransportCompression value that the
            // inner switch does not list leaves CompressionFormat at the element's default.
            if (transport is System.ServiceModel.Channels.TcpTransportBindingElement)
            {
                if (TransportSettings.TransportCompression != TransportCompression.None)
                {
                    CompressionStreamBindingElement comp = new CompressionStreamBindingElement();

                    comp.CompressionLevel = TransportSettings.TransportCompressionLevel;

                    switch (TransportSettings.TransportCompression)
                    {
                        case TransportCompression.Deflate:
                            comp.CompressionFormat = TransportCompressionFormat.Deflate;
                            break;
                        case TransportCompression.Lzf3:
                            comp.CompressionFormat = TransportCompressionFormat.Lzf3;
                            break;
                        case TransportCompression.Lzf4:
                            comp.CompressionFormat = TransportCompressionFormat.Lzf4;
                            break;
                    }

                    comp.PlugIn(bindingElementCollection);
                }
            }

            // fiEe is set only under this condition; when the binding has an encoder and the mode
            // is BindingSpecified, it stays null and the later branches never use it. An existing
            // Fast Infoset element is taken out and reused rather than duplicated.
            if (messageEncoding == null || MessageEncoding != WcfXMessageEncoding.BindingSpecified)
            {
                fiEe = bindingElementCollection.Remove<FiMessageEncodingBindingElement>();

                if (fiEe == null)
                    fiEe = new FiMessageEncodingBindingElement();

                fiEe.MessageVersion                     = messageVersion;
                // The writer profile is cloned, so later changes to FastInfosetSettings do not
                // reach a binding that has already been built.
                fiEe.WriterProfile                      = this.FastInfosetSettings.WriterProfile.Clone();
                fiEe.MaxVocabularyStringIndex           = this.FastInfosetSettings.MaxVocabularyStringIndex;
                fiEe.MaxVocabularyStringLength          = this.FastInfosetSettings.MaxVocabularyStringLength;
                // Stateful vocabularies are allowed only when the transport and stack permit them.
                // For example, an http transport always gives false here, whatever
                // FastInfosetSettings.PermitStateful says.
                fiEe.PermitStateful                     = CanPermitStateful(bindingElementCollection) ? this.FastInfosetSettings.PermitStateful : false;
                fiEe.SessionMode                        = this.FastInfosetSettings.SessionMode;
            }

            if (transport.Scheme == "http" || transport.Scheme == "https")
            {
                // Configure content negotiation binding element, that understands both
                // plain text and compressed, binary xml messages on top of http.

                bool plugContentNegotiation = MessageCompressionMode != SmartCompressionMode.None;

                // A null encoder or the FastInfoset mode puts Fast Infoset in place of the stack's
                // encoder; in both cases the condition at 196 held, so fiEe is not null.
                if (messageEncoding == null || MessageEncoding == WcfXMessageEncoding.FastInfoset)
                {
                    messageEncoding = fiEe;
                    bindingElementCollection = fiEe.PlugIn(bindingElementCollection);
                }
                else if (MessageEncoding != WcfXMessageEncoding.BindingSpecified)
                    plugContentNegotiation = true;

                // An element already in the binding is reused and reconfigured even when
                // compression is None.
                if (cn == null && plugContentNegotiation)
                    cn = new ContentNegotiationBindingElement();

                if (cn != null)
                {
                    cn.CompressionMode = MessageCompressionMode;
                    cn.CompressionAlgorithms = MessageCompressionAlgorithms;
                    cn.CompressionLevel = MessageCompressionLevel;
                    cn.CompressionThreshold = MessageCompressionThreshold;

                    bindingElementCollection = cn.PlugIn(bindingElementCollection);

                    // Only Adaptive and Pessimistic register Fast Infoset as an extra encoding the
                    // negotiator may choose; other modes leave MessageEncodings untouched.
                    switch (MessageEncoding)
                    {
                        case WcfXMessageEncoding.Adaptive:
                            cn.MessageEncodingMode = SmartMessageEncodingMode.Adaptive;
                            cn.MessageEncodings.Add(fiEe);
                            break;

                        case WcfXMessageEncoding.Pessimistic:
                            cn.MessageEncodingMode = SmartMessageEncodingMode.Pessimistic;
                            cn.MessageEncodings.Add(fiEe);
                            break;
                    }
                }
            }
            else
            {
                // Off http, nothing can negotiate encodings, so Adaptive and Pessimistic throw,
                // and every other overriding mode plugs in Fast Infoset directly.
                if (messageEncoding == null || MessageEncoding != WcfXMessageEncoding.BindingSpecified)
                {
                    switch (MessageEncoding)
                    {
                        case WcfXMessageEncoding.Adaptive:
                        case WcfXMessageEncoding.Pessimistic:
                            throw new NotSupportedException(string.Format("The message encoding mode '{0}' is not supported by this binding, please specify 'WcfXMessageEncoding.Default' or the specific message encoding to be used (e.g. 'WcfXMessageEncoding.FastInfoset').", MessageEncoding));
                    }

                    messageEncoding = fiEe;
                    bindingElementCollection = fiEe.PlugIn(bindingElementCollection);
                }

                // Message compression off http uses a CompressionBindingElement, reusing one from
                // the stack if present, because the content negotiation element is not used on
                // this path.
                if (MessageCompressionMode != SmartCompressionMode.None)
                {
                    CompressionBindingElement comp = bindingElementCollection.Find<CompressionBindingElement>();

                    if (comp == null)
                    {
                        comp                     = new CompressionBindingElement();
                        bindingElementCollection = comp.PlugIn(bindingElementCollection);
                    }

                    // The possibly combined algorithm flags are turned into the single method that
                    // this element takes.
                    comp.CompressionMethod    = XCompressionConverter.ToCompressionMethod(MessageCompressionAlgorithms);
                    comp.CompressionLevel     = MessageCompressionLevel;
                    comp.CompressionThreshold = MessageCompressionThreshold;
                }
            }

            return bindingElementCollection;
        }

        /// <summary>
        /// Gets or sets the message compression mode.
        /// </summary>
        public SmartCompressionMode MessageCompressionMode
        {
            get { return messageCompressionMode; }
            set { messageCompressionMode = value; }
        }

        /// <summary>
        /// Gets or sets the compression level to use for message compression.
        /// </summary>
        public int MessageCompressionLevel
        {
            get { return messageCompressionLevel; }
            set { messageCompressionLevel = value; }
        }

        /// <summary>
        /// Gets or sets the allowed compression algorithms. Can be a combination of the individual allowed
        /// compression algorithms that this binding should apply.
        /// </summary>
        public CompressionAlgorithms MessageCompressionAlgorithms
        {
            get { return messageCompressionAlgorithms; }
            set { messageCompressionAlgorithms = value; }
        }

        /// <summary>
        /// Gets or sets the compression threshold, messages smaller than this threshold is not compressed.
        /// </summary>
        public int MessageCompressionThreshold
        {
            // The default of 0 comes from Init.
            get { return messageCompressionThreshold; }
            set { messageCompressionThreshold = value; }
        }

        /// <summary>
        /// Gets or sets the message encoding.
        /// </summary>
        public WcfXMessageEncoding MessageEncoding
        {
            // BindingSpecified keeps the binding's own encoder, unless the binding has none, in
            // which case Fast Infoset is still used.
            get { return messageEncoding; }
            set { messageEncoding = value; }
        }

        /// <summary>
        /// Gets the settings for the Fast Infoset message encoding.
        /// </summary>
        public FastInfosetSettings FastInfosetSettings
        {
            get { return fastInfosetSettings; }

            private set { fastInfosetSettings = value; }
        }

        /// <summary>
        /// Gets or sets the transport to use.
        /// </summary>
        public WcfXTransport Transport
        {
            // Read once per Configure call, in the transport switch.
            get { return transport; }
            set { transport = value; }
        }

        /// <summary>
        /// Gets the transport settings.
        /// </summary>
        public WcfXTransportSettings TransportSettings
        {
            get { return transportSettings; }

            private set { transportSettings = value; }
        }
    }
}
