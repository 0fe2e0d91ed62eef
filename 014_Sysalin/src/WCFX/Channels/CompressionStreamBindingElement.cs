using System;
using System.ServiceModel.Channels;
using System.Net.Security;
using System.ServiceModel;
using Sysalin.Utils;
using System.IO;

namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// Compression stream upgrade binding element. Allows clients and services to negotiate compressed data transfer over streaming transports. 
    /// </summary>
    public class CompressionStreamBindingElement 
		: StreamUpgradeBindingElement, IPluggableBindingElement
    {
        /// <summary>
        /// Parameter used to encode inner upgrade element passed in binding parameters during building of the channel factory.
        /// </summary>
        private class CompressionStreamUpgradeBindingParameter
        {
            /// <summary>
            /// Holds the inner upgrade element between building the factory or listener and
            /// building the upgrade provider. It is a private type so that only this element can
            /// find it in the binding parameters.
            /// </summary>
            public StreamUpgradeBindingElement InnerUpgrade;
        }

        /// <summary>
        /// Concrete instance of StreamUpgradeProvider class implementing functionality of CompressionStreamBindingElement.
        /// </summary>
        private class CompressionStreamUpgradeProvider : StreamUpgradeProvider
        {
            /// <summary>
            /// Stream upgrade acceptor that Compresion provider is using.
            /// </summary>
            private class CompressionStreamUpgradeAcceptor : StreamUpgradeAcceptor
            {
                /// <summary>
                /// Chosen once per acceptor from the provider's format, so every stream this
                /// acceptor wraps uses the same encoding.
                /// </summary>
                private ContentEncoding _contentEncoding;
                private StreamUpgradeAcceptor _innerAcceptor;
                /// <summary>
                /// Counts completed AcceptUpgrade calls. CanUpgrade uses it to tell whether the
                /// inner layer has already upgraded the stream.
                /// </summary>
                private int _upgradeCounter;
                /// <summary>
                /// Remembers the content type CanUpgrade last accepted. AcceptUpgrade reads it to
                /// choose between the inner upgrade and compression.
                /// </summary>
                private string _nextUpdate;

                /// <summary>
                /// The inner acceptor may be null when no other stream upgrade is chained. The
                /// switch below must stay in step with the one in the initiator, or the two sides
                /// will offer different media types.
                /// </summary>
                public CompressionStreamUpgradeAcceptor(CompressionStreamUpgradeProvider provider,  StreamUpgradeAcceptor inner)
                {
                    _upgradeCounter = 0;
                    _innerAcceptor = inner;
                    switch (provider._compressionFormat)
                    {
                        case TransportCompressionFormat.Deflate:
                            _contentEncoding = new DeflateCompressionFactory(provider._compressionLevel) { ForceBuffering = false };
                            break;
                        case TransportCompressionFormat.Lzf3:
                            _contentEncoding = new Lzf3CompressionFactory();
                            break;
                        case TransportCompressionFormat.Lzf4:
                        // Any format value not listed falls back to Lzf4.
                        default:
                            _contentEncoding = new Lzf4CompressionFactory();
                            break;
                    }
                }
                /// <summary>
                /// Begins asynchronous refinement of the stream and Compression initiation.
                /// </summary>
                /// <param name="state">The specified state.</param>
                /// <param name="stream">The specified stream.</param>
                /// <param name="callback">The specified callback.</param>
                /// <returns></returns>
                public override IAsyncResult BeginAcceptUpgrade(Stream stream, AsyncCallback callback, object state)
                {
                    // Completes synchronously: the callback runs before this returns, and the real
                    // upgrade happens in EndAcceptUpgrade. Any failure therefore surfaces from
                    // End, not Begin.
                    var completeResult = new SyncCompleteResult(state, true) { Context = stream };
                    try
                    {
                        // Exceptions thrown by the callback are swallowed here, so they never
                        // reach the transport through this call.
                        if (callback != null) callback(completeResult);
                    }
                    catch { }
                    return completeResult;
                }

                /// <summary>
                /// Ends asynchronous refinement of the stream.
                /// </summary>
                /// <param name="result">The result.</param>
                /// <returns></returns>
                public override Stream EndAcceptUpgrade(IAsyncResult result)
                {
                    var completeResult = (SyncCompleteResult)result;
                    // The stream was stored as the result's Context in BeginAcceptUpgrade. Passing
                    // a result from any other source fails the cast.
                    return AcceptUpgrade((Stream)completeResult.Context);
                }

                /// <summary>
                /// Checks whenever the Content type provided can be Compression upgade by this instance.
                /// </summary>
                /// <param name="contentType">The specified content type</param>
                /// <returns>
                /// <c>true</c> if gvein Content type is supported; otherwise, <c>false</c>.
                /// </returns>
                public override bool CanUpgrade(string contentType)
                {
                    // The inner layer gets the first chance at every content type, so for example
                    // a security upgrade is negotiated before compression.
                    if (_innerAcceptor != null)
                    {
                        if (_innerAcceptor.CanUpgrade(contentType))
                        {
                            _nextUpdate = contentType;
                            return true;
                        }
                        else
                        {
                            // If the inner layer rejects before any upgrade has been accepted,
                            // compression is refused too. Once at least one upgrade is done, the
                            // inner acceptor is dropped and only the compression type is
                            // considered.
                            if (_upgradeCounter == 0) return false;
                            _innerAcceptor = null;
                        }
                    }
                    if (contentType == _contentEncoding.MediaType)
                    {
                        _nextUpdate = contentType;
                        // Clearing the inner acceptor makes AcceptUpgrade wrap the incoming stream
                        // directly. That stream is already the inner layer's result, if there was
                        // one.
                        _innerAcceptor = null;
                        return true;
                    }
                    else
                    {
                        // After a rejection no type is pending, so AcceptUpgrade must not rely on
                        // a type from an earlier call.
                        _nextUpdate = null;
                        return false;
                    }
                }

                /// <summary>
                /// Wraps specified stream by CompressionUpgradeStream instance.
                /// </summary>
                /// <param name="stream">The specified stream.</param>
                /// <returns>
                /// Wrapped CompressionUpgradeStream.
                /// </returns>
                public override Stream AcceptUpgrade(Stream stream)
                {
                    Stream result;
                    if (_innerAcceptor != null)
                    {
                        // A pending type while the inner acceptor is still set means the inner
                        // layer accepted it, so the stream goes to the inner acceptor unwrapped.
                        if (_nextUpdate != null)
                            result = _innerAcceptor.AcceptUpgrade(stream);
                        else
                            result = new CompressionUpgradeStream(_contentEncoding, _innerAcceptor.AcceptUpgrade(stream));
                    }
                    else
                        result = new CompressionUpgradeStream(_contentEncoding, stream);
                    // Counted after every accept, whichever layer handled it.
                    ++_upgradeCounter;
                    return result;
                }

            }

            /// <summary>
            /// Client-side counterpart of the acceptor. It offers the inner layer's upgrades first,
            /// then the compression media type exactly once.
            /// </summary>
            private class CompressionStreamUpgradeInitiator : StreamUpgradeInitiator
            {
                private ContentEncoding _contentEncoding;
                private StreamUpgradeInitiator _innerInitiator;
                private string _nextUpdate;
                /// <summary>
                /// Counts how often the compression type has been asked for after the inner
                /// initiator ran out. Only the first request returns the type.
                /// </summary>
                private int _upgradeCount = 0;

                /// <summary>
                /// Format selection must match the acceptor's switch, since the media type offered
                /// here is compared verbatim by the other side.
                /// </summary>
                public CompressionStreamUpgradeInitiator(CompressionStreamUpgradeProvider provider, StreamUpgradeInitiator inner)
                {
                    _innerInitiator = inner;
                    switch (provider._compressionFormat)
                    {
                        case TransportCompressionFormat.Deflate:
                            _contentEncoding = new DeflateCompressionFactory(provider._compressionLevel) { ForceBuffering = false };
                            break;
                        case TransportCompressionFormat.Lzf3:
                            _contentEncoding = new Lzf3CompressionFactory();
                            break;
                        case TransportCompressionFormat.Lzf4:
                        default:
                            _contentEncoding = new Lzf4CompressionFactory();
                            break;
                    }
                }

                /// <summary>
                /// Begins asynchronous Compresion initiation.
                /// </summary>
                /// <param name="state">The specified state.</param>
                /// <param name="stream">The specified stream.</param>
                /// <param name="callback">The specified callback.</param>
                /// <returns></returns>
                public override IAsyncResult BeginInitiateUpgrade(Stream stream, AsyncCallback callback, object state)
                {
                    // Same synchronous pattern as the acceptor: the callback runs immediately, its
                    // exceptions are swallowed, and the work is done in EndInitiateUpgrade.
                    var completeResult = new SyncCompleteResult(state, true) { Context = stream };
                    try
                    {
                        if (callback != null) callback(completeResult);
                    }
                    catch { }
                    return completeResult;
                }

                /// <summary>
                /// Ends asynchronous Compresion initiation.
                /// </summary>
                /// <param name="result">The result.</param>
                /// <returns></returns>
                public override Stream EndInitiateUpgrade(IAsyncResult result)
                {
                    var completeResult = (SyncCompleteResult)result;
                    return InitiateUpgrade((Stream)completeResult.Context);
                }

                /// <summary>
                /// Returns content type that this instance can support within current protocol context.
                /// </summary>
                /// <returns>
                /// Content type if Compression upgrade is supported or <code>null</code> upon next media type.
                /// </returns>
                public override string GetNextUpgrade()
                {
                    // Example with an inner layer offering one type: the first call returns that
                    // type, the second returns the compression type, and the third and later calls
                    // return null.
                    if (_innerInitiator != null)
                    {
                        _nextUpdate = _innerInitiator.GetNextUpgrade();
                        if (_nextUpdate != null) return _nextUpdate;
                        // The inner initiator is discarded once it returns null, so later calls go
                        // straight to the compression branch.
                        _innerInitiator = null;
                    }
                
                    // Post-increment: the test sees 0 only on the first call that reaches this
                    // point.
                    if (_upgradeCount++ == 0)
                        return _nextUpdate = _contentEncoding.MediaType;
                    else
                    {
                        _nextUpdate = null;
                        return null;
                    }
                }

                /// <summary>
                /// Initiates Compresion upgrade by wrapping stream by CompressionUpgradeStream instance.
                /// </summary>
                /// <param name="stream">The specified stream.</param>
                /// <returns>
                /// Wrapped CompressionUpgradeStream.
                /// </returns>
                public override Stream InitiateUpgrade(Stream stream)
                {
                    if (_innerInitiator != null)
                    {
                        // A pending type while the inner initiator is still set belongs to the
                        // inner layer, so its upgrade is applied without compression.
                        if (_nextUpdate != null)
                            return _innerInitiator.InitiateUpgrade(stream);
                        else
                            return new CompressionUpgradeStream(_contentEncoding, _innerInitiator.InitiateUpgrade(stream));
                    }
                    // Reached once the inner initiator is gone, so compression wraps whatever
                    // stream the transport passes, including one the inner layer already upgraded.
                    return new CompressionUpgradeStream(_contentEncoding, stream);
                }
            }
            /// <summary>
            /// Instance of inner stream upgrade provider.
            /// </summary>
            private StreamUpgradeProvider _innerProvider;
            /// <summary>
            /// Copied from the binding element at construction time. Changing the element's
            /// properties afterwards does not affect this provider.
            /// </summary>
            private TransportCompressionFormat _compressionFormat;
            private int _compressionLevel;

            /// <summary>
            /// Initializes a new instance of the <see cref="CompressionStreamUpgradeProvider"/> class.
            /// </summary>
            /// <param name="bindingElement">The specified binding element.</param>
            /// <param name="inner">The specified inner provider.</param>
            public CompressionStreamUpgradeProvider(CompressionStreamBindingElement bindingElement, StreamUpgradeProvider inner)
            {
                _innerProvider = inner;
                _compressionFormat = bindingElement.CompressionFormat;
                _compressionLevel = bindingElement.CompressionLevel;
            }

            /// <summary>
            /// Creates the upgrade acceptor.
            /// </summary>
            /// <returns></returns>
            public override StreamUpgradeAcceptor CreateUpgradeAcceptor()
            {
                // A fresh acceptor is built per call, so the negotiation state kept in the
                // acceptor is per connection.
                return new CompressionStreamUpgradeAcceptor(this,  _innerProvider != null ? _innerProvider.CreateUpgradeAcceptor() : null);
            }

            /// <summary>
            /// Creates the upgrade initiator implementing Compresion.
            /// </summary>
            /// <param name="remoteAddress">The remote address.</param>
            /// <param name="via">The via.</param>
            /// <returns></returns>
            public override StreamUpgradeInitiator CreateUpgradeInitiator(EndpointAddress remoteAddress, Uri via)
            {
                return new CompressionStreamUpgradeInitiator(this, _innerProvider != null ? _innerProvider.CreateUpgradeInitiator(remoteAddress, via) : null);
            }

            /// <summary>
            /// Override of OnAbort.
            /// </summary>
            protected override void OnAbort()
            {
                // Lifetime calls are forwarded to the inner provider. With no inner provider they
                // do nothing.
                if (_innerProvider != null) _innerProvider.Abort();
            }

            /// <summary>
            /// Override of OnBeginClose.
            /// </summary>
            /// <param name="timeout">The specified timeout.</param>
            /// <param name="callback">The specified callback.</param>
            /// <param name="state">The specified state.</param>
            /// <returns></returns>
            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state)
            {
                // Closes synchronously inside Begin, so OnEndClose has nothing left to do.
                // Callback exceptions are swallowed.
                var completeResult = new SyncCompleteResult(state, true);
                OnClose(timeout);
                try
                {
                    if (callback != null) callback(completeResult);
                }
                catch { }
                return completeResult;
            }

            /// <summary>
            /// Override of OnBeginOpen
            /// </summary>
            /// <param name="timeout">The specified timeout.</param>
            /// <param name="callback">The specified callback.</param>
            /// <param name="state">The specified state.</param>
            /// <returns></returns>
            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state)
            {
                // Opens synchronously inside Begin, so OnEndOpen has nothing left to do. Callback
                // exceptions are swallowed.
                var completeResult = new SyncCompleteResult(state, true);
                OnOpen(timeout);
                try
                {
                    if (callback != null) callback(completeResult);
                }
                catch { }
                return completeResult;
            }

            /// <summary>
            /// Override of OnClose
            /// </summary>
            /// <param name="timeout">The specified timeout.</param>
            protected override void OnClose(TimeSpan timeout)
            {
                if (_innerProvider != null) _innerProvider.Close(timeout);
            }

            /// <summary>
            /// Override of OnEndClose
            /// </summary>
            /// <param name="result">The specified result.</param>
            protected override void OnEndClose(IAsyncResult result)
            {
            }

            /// <summary>
            /// Override of OnEndOpen
            /// </summary>
            /// <param name="result">The specified result.</param>
            protected override void OnEndOpen(IAsyncResult result)
            {
            }

            /// <summary>
            /// Override of OnOpen
            /// </summary>
            /// <param name="timeout">The specified timeout.</param>
            protected override void OnOpen(TimeSpan timeout)
            {
                if (_innerProvider != null) _innerProvider.Open(timeout);
            }
        }

        /// <summary>
        /// Instance of inner stream upgrade element.
        /// </summary>
        private StreamUpgradeBindingElement _innerUpgrade = null;
        /// <summary>
        /// Read through the properties by the provider at construction.
        /// </summary>
        private TransportCompressionFormat compressionFormat;
        private int compressionLevel;

        /// <summary>
        /// Defaults to Lzf3. The level is left at 0, which only the Deflate path uses.
        /// </summary>
        public CompressionStreamBindingElement()
        {
            _innerUpgrade = null;
            this.CompressionFormat = TransportCompressionFormat.Lzf3;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionStreamBindingElement"/> class.
        /// </summary>
        /// <param name="source">The specified source.</param>
        public CompressionStreamBindingElement(CompressionStreamBindingElement source)
        {
            // The inner upgrade is cloned so the copy can be changed or built without affecting
            // the source element.
            if (source._innerUpgrade != null) _innerUpgrade = (StreamUpgradeBindingElement)source._innerUpgrade.Clone();
            this.CompressionFormat = source.CompressionFormat;
            this.CompressionLevel = source.CompressionLevel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionStreamBindingElement"/> class.
        /// </summary>
        /// <param name="innerUpgrade">The specified inner upgrade.</param>
        public CompressionStreamBindingElement(StreamUpgradeBindingElement innerUpgrade)
        {
            // Only the inner upgrade is set here. Format and level keep their field defaults.
            _innerUpgrade = innerUpgrade;
        }

        /// <summary>
        /// Constructs channel factory built atop specified Compresion channel factory.
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="context">The specified context.</param>
        /// <returns></returns>
        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // An inner upgrade set on this element takes precedence. Otherwise any upgrade element
            // already placed in the binding parameters is removed from them and chained under this
            // one, so the transport finds only this element as its stream upgrade.
            StreamUpgradeBindingElement innerUpgrade = _innerUpgrade;
            if (innerUpgrade == null) innerUpgrade = context.BindingParameters.Remove<StreamUpgradeBindingElement>();
            if (innerUpgrade != null)
            {
                // Stashed for BuildClientStreamUpgradeProvider, which builds the inner provider
                // from it.
                context.BindingParameters.Add(new CompressionStreamUpgradeBindingParameter() { InnerUpgrade = innerUpgrade });
            }
            // Added after the inner upgrade has been removed, so the transport's lookup for a
            // stream upgrade element finds this one.
            context.BindingParameters.Add(this);
            return base.BuildChannelFactory<TChannel>(context);
        }

        /// <summary>
        /// Constructs channel listener built atop specified Compresion channel listener.
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="context">The specified context.</param>
        /// <returns></returns>
        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            // Same chaining as BuildChannelFactory, for the service side.
            StreamUpgradeBindingElement innerUpgrade = _innerUpgrade;
            if (innerUpgrade == null) innerUpgrade = context.BindingParameters.Remove<StreamUpgradeBindingElement>();
            if (innerUpgrade != null)
            {
                context.BindingParameters.Add(new CompressionStreamUpgradeBindingParameter() { InnerUpgrade = innerUpgrade });
            }
            context.BindingParameters.Add(this);
            return base.BuildChannelListener<TChannel>(context);
        }

        /// <summary>
        /// Constructs client stream upgrade provider instance compliant with current protocol context.
        /// </summary>
        public override StreamUpgradeProvider BuildClientStreamUpgradeProvider(BindingContext context)
        {
            StreamUpgradeProvider innerProvider = null;
            // Present only if BuildChannelFactory or BuildChannelListener found an inner upgrade.
            var innerUpgradeParameter = context.BindingParameters.Find<CompressionStreamUpgradeBindingParameter>();
            if (innerUpgradeParameter != null)
            {
                innerProvider = innerUpgradeParameter.InnerUpgrade.BuildClientStreamUpgradeProvider(context);
            }
            return new CompressionStreamUpgradeProvider(this, innerProvider);
        }

        /// <summary>
        /// Constructs server stream upgrade provider instance compliant with current protocol context.
        /// </summary>
        public override StreamUpgradeProvider BuildServerStreamUpgradeProvider(BindingContext context)
        {
            StreamUpgradeProvider innerProvider = null;
            // Present only if BuildChannelFactory or BuildChannelListener found an inner upgrade.
            var innerUpgradeParameter = context.BindingParameters.Find<CompressionStreamUpgradeBindingParameter>();
            if (innerUpgradeParameter != null)
            {
                innerProvider = innerUpgradeParameter.InnerUpgrade.BuildServerStreamUpgradeProvider(context);
            }
            return new CompressionStreamUpgradeProvider(this, innerProvider);
        }

        /// <summary>
        /// Returns a copy of current binding element instance.
        /// </summary>
        /// <returns></returns>
        public override BindingElement Clone()
        {
            return new CompressionStreamBindingElement(this);
        }

        /// <summary>
        /// Gets binding element property if present.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="context">The specified context.</param>
        /// <returns></returns>
        public override T GetProperty<T>(BindingContext context)
        {
            // Property queries go to the inner upgrade first, so security-related properties still
            // reflect that layer. Without one, they pass on down the stack.
            if (_innerUpgrade != null) return _innerUpgrade.GetProperty<T>(context);
            
            CompressionStreamUpgradeBindingParameter innerUpgradeParameter = context.BindingParameters.Find<CompressionStreamUpgradeBindingParameter>();
            if (innerUpgradeParameter != null)
                return innerUpgradeParameter.InnerUpgrade.GetProperty<T>(context);

            return context.GetInnerProperty<T>();
        }

        public TransportCompressionFormat CompressionFormat
        {
            get { return this.compressionFormat; }
            set { this.compressionFormat = value; }
        }

        public int CompressionLevel
        {
            get { return this.compressionLevel;}
            set { this.compressionLevel = value; }
        }

        /// <summary>
        /// Inserts Compresion stream upgrade binding element into specified service model binding.
        /// </summary>
        /// <param name="binding">The specified binding.</param>
        /// <returns></returns>
        public CustomBinding PlugIn(Binding binding)
        {
            // The binding's elements are copied into a new CustomBinding. The original binding is
            // not modified.
            return new CustomBinding(PlugIn(binding.CreateBindingElements()));
        }

        /// <summary>
        /// Mutates both the given collection and this element's inner upgrade. The collection is
        /// returned for chaining.
        /// </summary>
        public BindingElementCollection PlugIn(BindingElementCollection bindingElementCollection)
        {
            // An existing stream upgrade element is taken out and this element takes its position,
            // with the removed element becoming the inner upgrade.
            _innerUpgrade = bindingElementCollection.Find<StreamUpgradeBindingElement>();
            int insertAt;
            if (_innerUpgrade != null)
            {
                insertAt = bindingElementCollection.IndexOf(_innerUpgrade);
                bindingElementCollection.Remove(_innerUpgrade);
                // After the removal, an index equal to Count means the removed element was last,
                // so this element is appended instead.
                if (insertAt >= 0 && insertAt < bindingElementCollection.Count)
                    bindingElementCollection.Insert(insertAt, this);
                else
                    bindingElementCollection.Add(this);
            }
            else
            {
                TransportBindingElement transport = bindingElementCollection.Find<TransportBindingElement>();
                // IndexOf yields -1 when there is no transport element, which falls through to
                // appending at the end. Otherwise this element is inserted directly before the
                // transport.
                insertAt = bindingElementCollection.IndexOf(transport);
                if (insertAt >= 0 && insertAt < bindingElementCollection.Count)
                    bindingElementCollection.Insert(insertAt, this);
                else
                    bindingElementCollection.Add(this);
            }
            return bindingElementCollection;
        }
    }
}
