/*
 * Builds a WCF binding from the element stack of an internal BasicHttpBinding, replacing its
 * message encoder with a SmartHttpMessageEncodingBindingElement and putting a
 * ContentNegotiationBindingElement in front of everything. The constructors choose a security mode
 * and an encoding set, then Init creates the two custom elements. Transport, proxy, size and
 * security settings pass through to the BasicHttpBinding, while encoding and compression settings
 * pass through to the smart encoder. CreateBindingElements updates that same encoder on every
 * call, so property changes made before a channel is built are picked up.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
namespace Sysalin.WCFX.Channels
{
    public class SmartHttpBinding : Binding, IBindingRuntimePreferences
    {
        #region Data/төґн
        /// <summary>
        /// Composite encoder that replaces the basic encoder in every stack this binding builds;
        /// the MessageEncodings and compression properties read and write it directly.
        /// </summary>
        private SmartHttpMessageEncodingBindingElement _smartMessageEncoding;
        /// <summary>
        /// Inserted at index 0 by CreateBindingElements, so it is the first element of the returned
        /// stack.
        /// </summary>
        private ContentNegotiationBindingElement _smartHttpBindingElement;
        /// <summary>
        /// Holds the transport, security and quota settings; its own element list is the template
        /// that CreateBindingElements rewrites.
        /// </summary>
        internal BasicHttpBinding _basicHttpBinding;
        #endregion
        #region Public methods/єЇКэ
        /// <summary>
        /// Called from the protected constructors, so an override runs before any derived
        /// constructor body. A null collection, as passed by the security-mode-only constructor,
        /// selects the encoder element's parameterless constructor.
        /// </summary>
        protected virtual void Init(MessageEncodingBindingElementCollection messageEncodings)
        {
            if (messageEncodings != null)
                _smartMessageEncoding = new SmartHttpMessageEncodingBindingElement(messageEncodings);
            else
                _smartMessageEncoding = new SmartHttpMessageEncodingBindingElement();
            _smartHttpBindingElement = new ContentNegotiationBindingElement();
        }
        public SmartHttpBinding() : this(SmartMessageEncodingSet.FiText) { }
        public SmartHttpBinding(SmartMessageEncodingSet messageEncodingSet) : this(new MessageEncodingBindingElementCollection(messageEncodingSet)) { }
        protected SmartHttpBinding(MessageEncodingBindingElementCollection messageEncodings)
        {
            _basicHttpBinding = new BasicHttpBinding();
            Init(messageEncodings);
        }
        protected SmartHttpBinding(BasicHttpSecurityMode securityMode, MessageEncodingBindingElementCollection messageEncodings)
        {
            _basicHttpBinding = new BasicHttpBinding(securityMode);
            Init(messageEncodings);
        }
        public SmartHttpBinding(BasicHttpSecurityMode securityMode) : this(securityMode, null) { }
        public SmartHttpBinding(BasicHttpSecurityMode securityMode, SmartMessageEncodingSet messageEncodingSet) : this(securityMode, new MessageEncodingBindingElementCollection(messageEncodingSet)) { }
        public override BindingElementCollection CreateBindingElements()
        {
            // A fresh collection is taken on each call, so the current security mode and transfer
            // settings of the basic binding are reflected.
            BindingElementCollection bindingElements = _basicHttpBinding.CreateBindingElements();
            MessageEncodingBindingElement messageEncodingBindingElement = bindingElements.Find<MessageEncodingBindingElement>();
            _smartMessageEncoding.MessageVersion = messageEncodingBindingElement.MessageVersion;
            // With no encodings configured, the basic binding's own encoder becomes the only
            // encoding; the add persists in the shared collection, so later calls find a count of
            // 1 and skip it.
            if (_smartMessageEncoding.MessageEncodings.Count == 0)
                _smartMessageEncoding.MessageEncodings.Add(messageEncodingBindingElement);
            // Quotas come from the basic binding, so changes made through the ReaderQuotas
            // property reach the smart encoder here.
            _smartMessageEncoding.SetReaderQuotas(ReaderQuotas);
            _smartMessageEncoding.MessageVersion = MessageVersion.Soap11;
            _smartMessageEncoding.ConfigureMessageEncodings();
            // The replacement goes into the same slot, so the transport element stays last; for
            // example, [TextMessageEncoding, HttpTransport] becomes [ContentNegotiation,
            // SmartHttpMessageEncoding, HttpTransport].
            int index = bindingElements.IndexOf(messageEncodingBindingElement);
            bindingElements.RemoveAt(index);
            bindingElements.Insert(index, _smartMessageEncoding);
            bindingElements.Insert(0, _smartHttpBindingElement);
            return bindingElements;
        }
        #endregion
        #region Public properties/КфРФ
        public MessageEncodingBindingElementCollection MessageEncodings { get { return _smartMessageEncoding.MessageEncodings; } set { _smartMessageEncoding.MessageEncodings = value; } }
        public SmartMessageEncodingMode MessageEncodingMode { get { return _smartMessageEncoding.MessageEncodingMode; } set { _smartMessageEncoding.MessageEncodingMode = value; } }
        public SmartCompressionMode CompressionMode { get { return _smartMessageEncoding.CompressionMode; } set { _smartMessageEncoding.CompressionMode = value; } }
        public CompressionAlgorithms CompressionAlgorithms { get { return _smartMessageEncoding.CompressionAlgorithms; } set { _smartMessageEncoding.CompressionAlgorithms = value; } }
        public int CompressionLevel { get { return _smartMessageEncoding.CompressionLevel; } set { _smartMessageEncoding.CompressionLevel = value; } }
        /// <summary>
        /// Follows the basic binding's security mode, giving "http" or "https".
        /// </summary>
        public override string Scheme
        {
            get { return _basicHttpBinding.Scheme; }
        }
        public bool AllowCookies
        {
            get { return _basicHttpBinding.AllowCookies; }
            set { _basicHttpBinding.AllowCookies = value; }
        }
        public bool BypassProxyOnLocal
        {
            get { return _basicHttpBinding.BypassProxyOnLocal; }
            set { _basicHttpBinding.BypassProxyOnLocal = value; }
        }
        public HostNameComparisonMode HostNameComparisonMode
        {
            get { return _basicHttpBinding.HostNameComparisonMode; }
            set { _basicHttpBinding.HostNameComparisonMode = value; }
        }
        public long MaxBufferPoolSize
        {
            get { return _basicHttpBinding.MaxBufferPoolSize; }
            set { _basicHttpBinding.MaxBufferPoolSize = value; }
        }
        public Uri ProxyAddress
        {
            get { return _basicHttpBinding.ProxyAddress; }
            set { _basicHttpBinding.ProxyAddress = value; }
        }
        public TransferMode TransferMode
        {
            get { return _basicHttpBinding.TransferMode; }
            set { _basicHttpBinding.TransferMode = value; }
        }
        public bool UseDefaultWebProxy
        {
            get { return _basicHttpBinding.UseDefaultWebProxy; }
            set { _basicHttpBinding.UseDefaultWebProxy = value; }
        }
        /// <summary>
        /// Read-only; callers change quotas by modifying the returned object, which
        /// CreateBindingElements then copies into the smart encoder.
        /// </summary>
        public XmlDictionaryReaderQuotas ReaderQuotas { get { return _basicHttpBinding.ReaderQuotas; } }
        /// <summary>
        /// Explicit interface member that forwards to the basic binding's own preference.
        /// </summary>
        bool IBindingRuntimePreferences.ReceiveSynchronously
        {
            get { return ((IBindingRuntimePreferences)_basicHttpBinding).ReceiveSynchronously; }
        }
        public int MaxBufferSize { get { return _basicHttpBinding.MaxBufferSize; } set { _basicHttpBinding.MaxBufferSize = value; } }
        public long MaxReceivedMessageSize { get { return _basicHttpBinding.MaxReceivedMessageSize; } set { _basicHttpBinding.MaxReceivedMessageSize = value; } }
        public EnvelopeVersion EnvelopeVersion { get { return _basicHttpBinding.EnvelopeVersion; } }
        public BasicHttpSecurity Security { get { return _basicHttpBinding.Security; } }
        #endregion
    }
}
