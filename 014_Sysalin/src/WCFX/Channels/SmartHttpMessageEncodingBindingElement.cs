/*
 * Configures a composite message encoding for an HTTP binding. It holds an ordered collection of
 * inner MessageEncodingBindingElements plus compression and negotiation settings, and passes both
 * to SmartHttpMessageEncoderFactory and ContentNegotiationContextFactory. While channels are
 * built, it registers itself in the BindingParameters so lower elements can find it, and it
 * records the transport's MaxReceivedMessageSize. The MessageVersion setter pushes the version to
 * each inner element present at that moment, so elements added later keep their own version.
 * Accept and Accept-Encoding header values come from the inner encoders and the compression
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using Sysalin.Utils;

namespace Sysalin.WCFX.Channels
{
    internal sealed class SmartHttpMessageEncodingBindingElement : PluggableMessageEncodingBindingElement
    {
        /// <summary>
        /// Which algorithms are offered; GetAcceptEncodingHeader reads it, and the factories
        /// receive it along with this element.
        /// </summary>
        internal CompressionAlgorithms _compressionAlgorithms;
        /// <summary>
        /// Set to 3 by the parameterless constructor and stored as given by the CompressionLevel
        /// setter.
        /// </summary>
        internal int _compressionLevel;
        /// <summary>
        /// Null until SetReaderQuotas is called; while null, ConfigureMessageEncodings applies no
        /// quota settings.
        /// </summary>
        private ReaderQuotasHolder _readerQuotasHolder;

        /// <summary>
        /// Ordered inner encodings; the MessageEncodings property exposes and can replace this same
        /// instance, so changes made through it are seen here.
        /// </summary>
        internal MessageEncodingBindingElementCollection _bindingElements = new MessageEncodingBindingElementCollection();
        internal MessageVersion _messageVersion = System.ServiceModel.Channels.MessageVersion.Soap12WSAddressing10;
        internal SmartMessageEncodingMode _encodingMode = SmartMessageEncodingMode.Pessimistic;
        internal SmartCompressionMode _compressionMode = SmartCompressionMode.Pessimistic;
        internal bool _zlibFormat = false;
        internal bool _forceStreamedCompression = false;
        // The transport's limit, taken when the channel is built; a decompressed request is
        // buffered up to it.
        internal long _maxReceivedMessageSize = long.MaxValue;

        public SmartHttpMessageEncodingBindingElement()
            : base()
        {
            // Every constructor chains here, so these defaults are in place before any
            // caller-specific values are applied.
            this._compressionAlgorithms = CompressionAlgorithms.DeflateGZip;
            this.CompressionLevel = 3;

        }

        internal SmartHttpMessageEncodingBindingElement(MessageEncodingBindingElement defaultBindingElement)
            : this()
        {
            // Registers the given element in the collection that the factories and
            // ConfigureMessageEncodings read.
            this.MessageEncodings.Add(defaultBindingElement, true);
        }

        public SmartHttpMessageEncodingBindingElement(MessageEncodingBindingElementCollection messageEncodings)
            : this()
        {
            messageEncodings.CopyTo(this.MessageEncodings);
        }

        public SmartHttpMessageEncodingBindingElement(params MessageEncodingBindingElement[] messageEncodings)
            : this(new MessageEncodingBindingElementCollection(messageEncodings))
        {
        }

        /// <summary>
        /// Copy constructor used by Clone. _zlibFormat, _forceStreamedCompression and the reader
        /// quotas are copied as well, the quotas into a private copy.
        /// </summary>
        SmartHttpMessageEncodingBindingElement(SmartHttpMessageEncodingBindingElement source)
            : this()
        {
            source._bindingElements.CopyTo(this._bindingElements);
            this._encodingMode = source._encodingMode;
            this._compressionMode = source._compressionMode;
            this._compressionAlgorithms = source._compressionAlgorithms;

            this._compressionLevel = source._compressionLevel;
            this._zlibFormat = source._zlibFormat;
            this._forceStreamedCompression = source._forceStreamedCompression;
            this._maxReceivedMessageSize = source._maxReceivedMessageSize;
            if (source._readerQuotasHolder != null)
                this.SetReaderQuotas(source._readerQuotasHolder.ReaderQuotas);
            // Set last so the setter pushes the source's version onto the inner elements just
            // copied.
            this.MessageVersion = source._messageVersion;
        }

        public override MessageVersion MessageVersion
        {
            get
            {
                return this._messageVersion;
            }
            set
            {
                this._messageVersion = value;
                // With an empty collection only the field changes.
                if (this._bindingElements.Count > 0)
                {
                    for (int i = 0; i < this._bindingElements.Count; ++i)
                    {
                        this._bindingElements[i].MessageVersion = value;
                    }
                }
            }
        }

        public SmartMessageEncodingMode MessageEncodingMode
        {
            get
            {
                return this._encodingMode;
            }
            set
            {
                this._encodingMode = value;
            }
        }

        public SmartCompressionMode CompressionMode
        {
            get
            {
                return this._compressionMode;
            }
            set
            {
                this._compressionMode = value;
            }
        }

        public CompressionAlgorithms CompressionAlgorithms
        {
            get
            {
                return this._compressionAlgorithms;
            }
            set
            {
                this._compressionAlgorithms = value;
            }
        }

        public int CompressionLevel
        {
            get
            {
                return _compressionLevel;
            }
            set
            {
                _compressionLevel = value;
            }
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            // This check runs before the empty-collection fallback below, so a collection without
            // a Default throws here before the text encoding can be added.
            if (_bindingElements.Default == null)
                throw new System.InvalidOperationException("MessageEncodingBindingElementCollection is not initialized");


            MessageEncoderFactory factory;
            // With no inner encodings, a TextMessageEncodingBindingElement is added to this
            // element's own collection, so the change stays after the call.
            if (this._bindingElements.Count == 0)
            {
                TextMessageEncodingBindingElement txt = new TextMessageEncodingBindingElement();
                this._bindingElements.Add(txt);
            }

            // The factory receives both the collection and this element, so it can read the
            // compression and mode settings from here.
            factory = new SmartHttpMessageEncoderFactory(this._bindingElements, this);
            return factory;
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            // Registering this element in BindingParameters lets elements further down the stack
            // find the encoding; every Build and CanBuild method does the same.
            context.BindingParameters.Add(this);
            return context.CanBuildInnerChannelFactory<TChannel>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            // Needs a TransportBindingElement among the remaining elements; the field is
            // overwritten on each build, so the most recently built factory or listener sets the
            // limit.
            _maxReceivedMessageSize = context.RemainingBindingElements.Find<TransportBindingElement>().MaxReceivedMessageSize;
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            // Same transport lookup as BuildChannelFactory, for the listener side.
            _maxReceivedMessageSize = context.RemainingBindingElements.Find<TransportBindingElement>().MaxReceivedMessageSize;
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelListener<TChannel>();
        }

        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            context.BindingParameters.Add(this);
            return context.CanBuildInnerChannelListener<TChannel>();
        }

        public override BindingElement Clone()
        {
            // Same precondition as CreateMessageEncoderFactory: cloning throws if the collection
            // has no Default.
            if (_bindingElements.Default == null)
                throw new System.InvalidOperationException("MessageEncodingBindingElementCollection is not initialized");

            return new SmartHttpMessageEncodingBindingElement(this);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            // Only MessageVersion is answered here; every other property request goes to the inner
            // elements of the stack.
            if (typeof(T) == typeof(MessageVersion))
                return this.MessageVersion as T;
            else
                return context.GetInnerProperty<T>();
        }

        public MessageEncodingBindingElementCollection MessageEncodings
        {
            get
            {
                return this._bindingElements;
            }
            set
            {
                // Replaces the collection reference outright; the current MessageVersion is not
                // pushed to the new elements.
                this._bindingElements = value;
            }
        }

        public bool ZlibFormat
        {
            get
            {
                return _zlibFormat;
            }
            set
            {
                _zlibFormat = value;
            }
        }

        /// <summary>
        /// Wraps the quotas so PropertyConfigurator receives an object whose only property is
        /// ReaderQuotas.
        /// </summary>
        class ReaderQuotasHolder
        {
            public XmlDictionaryReaderQuotas ReaderQuotas { get; set; }
        }

        internal void ConfigureMessageEncodings()
        {
            for (int i = 0; i < this._bindingElements.Count; ++i)
            {
                MessageEncodingBindingElement me = this._bindingElements[i];
                // Each inner element is configured from this element's properties and then, if
                // quotas are set, from the quota holder.
                PropertyConfigurator.Configure(this, me);
                if (_readerQuotasHolder != null)
                {
                    PropertyConfigurator.Configure(_readerQuotasHolder, me);
                }

            }

            if (_readerQuotasHolder != null)
            {
                // The Default element also gets the quotas, in a step separate from the loop over
                // indexed elements.
                PropertyConfigurator.Configure(_readerQuotasHolder, _bindingElements.Default);
            }
        }

        internal string GetAcceptEncodingHeader()
        {
            string acceptEncodingHeader;
            // With compression mode None no encodings are advertised, and the header value is the
            // empty string.
            if (this._compressionMode != SmartCompressionMode.None)
            {
                acceptEncodingHeader = ContentNegotiationContextFactory.GetAcceptEncodingHeader(this._compressionAlgorithms);
            }
            else
                acceptEncodingHeader = "";
            return acceptEncodingHeader;
        }

        internal string GetAcceptHeader()
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < this._bindingElements.Count; ++i)
            {
                MessageEncodingBindingElement me = this._bindingElements[i];
                // Each call creates a new encoder factory for every element only to read its
                // ContentType.
                MessageEncoderFactory mef = me.CreateMessageEncoderFactory();
                builder.Append(mef.Encoder.ContentType);
                // The comma goes only between entries: two inner encoders with types A and B give
                // "A,B", and an empty collection gives "".
                if (i < this._bindingElements.Count - 1)
                    builder.Append(",");

            }
            return builder.ToString();

        }

        internal List<string> GetAcceptList()
        {
            // Holds the same ContentType values as GetAcceptHeader, as a list in collection order.
            List<string> lst = new List<string>();
            for (int i = 0; i < this._bindingElements.Count; ++i)
            {
                MessageEncodingBindingElement me = this._bindingElements[i];
                MessageEncoderFactory mef = me.CreateMessageEncoderFactory();
                lst.Add(mef.Encoder.ContentType);

            }
            return lst;

        }

        public ContentNegotiationContextFactory CreateContentNegotiationContextFactory()
        {
            return new ContentNegotiationContextFactory(this._bindingElements, this);
        }

        public bool ForceStreamedCompression
        {
            get
            {
                return this._forceStreamedCompression;
            }
            set
            {
                this._forceStreamedCompression = value;
            }
        }


        public void SetReaderQuotas(XmlDictionaryReaderQuotas readerQuotas)
        {
            // A new quotas object is allocated and filled by CopyTo, so later changes to the
            // caller's object do not affect this element; each call replaces any earlier holder.
            _readerQuotasHolder = new ReaderQuotasHolder { ReaderQuotas = new XmlDictionaryReaderQuotas() };
            readerQuotas.CopyTo(_readerQuotasHolder.ReaderQuotas);
        }
    }
}
