/*
 * Builds a WCF binding that stacks an optional compression element, a Fast Infoset message encoder
 * and a soap.tcp transport. The constructor creates one instance of each element, and every public
 * property reads or writes straight through to one of them, so settings made on the binding land
 * on the same objects that CreateBindingElements hands out. The transport element and the SOAP
 * message version come from virtual methods, which the duplex subclass overrides to swap in a
 * duplex transport and WS-Addressing. Those overrides run inside the base constructor, before any
 * subclass constructor body, so they must not depend on fields a subclass sets.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Sysalin.FastInfoset;
using System.Xml;

namespace Sysalin.WCFX.Channels {
    /// <summary>
    /// A binding configured with the soap.tcp transport with the Fast Infoset encoding for Request/Reply.
    /// </summary>
    public class BasicSoapTcpBinding : Binding {

        SoapTcpTransportBindingElement _soapTcpTransportBindingElement;
        FiMessageEncodingBindingElement _fiMessageEncodingBindingElement;
        CompressionBindingElement _compressionBindingElement;
        private bool compression;

        public BasicSoapTcpBinding() {
            Compression = false;
            _soapTcpTransportBindingElement = CreateTransportBindingElement();
            _fiMessageEncodingBindingElement = new FiMessageEncodingBindingElement(GetMessageVersion());
            _compressionBindingElement = new CompressionBindingElement();
            // Copying the maximum quotas lifts the Fast Infoset reader limits, which leaves
            // message size to be bounded by the transport limits set just below.
            XmlDictionaryReaderQuotas.Max.CopyTo(_fiMessageEncodingBindingElement.ReaderQuotas);
            // These setters forward to the transport element, so they only work after it is
            // created above; each limit starts at 65535 bytes.
            MaxReceivedMessageSize = 65535;
            MaxBufferPoolSize = 65535;
            MaxBufferSize = 65535;
        }

        protected virtual SoapTcpTransportBindingElement CreateTransportBindingElement() {
            return new SoapTcpTransportBindingElement();
        }

        protected virtual MessageVersion GetMessageVersion() {
            return MessageVersion.Soap11; 
        }


        /// <summary>
        /// Compression is read when this is called, so changing it only affects collections built
        /// afterwards. The transport element is always added last, below the encoder, as WCF
        /// expects of a binding's element stack.
        /// </summary>
        public override BindingElementCollection CreateBindingElements() {
            BindingElementCollection bindingElements = new BindingElementCollection();
            if (Compression) bindingElements.Add(_compressionBindingElement);
            bindingElements.Add(_fiMessageEncodingBindingElement);
            bindingElements.Add(_soapTcpTransportBindingElement);
            return bindingElements;
        }
        
        public override string Scheme {
            get { return _soapTcpTransportBindingElement.Scheme; }
        }

        public bool Compression {
            get {
                return compression;
            }
            set {
                this.compression = value;
            }
        }

        /// <summary>
        /// The compression element is always configured even while Compression is false; it simply
        /// isn't added to the stack then.
        /// </summary>
        public CompressionMethod CompressionMethod {
            get { return _compressionBindingElement.CompressionMethod; }
            set { _compressionBindingElement.CompressionMethod = value; }
        }

        public int CompressionLevel {
            get { return _compressionBindingElement.CompressionLevel; }
            set { _compressionBindingElement.CompressionLevel = value; }
        }

        public long MaxReceivedMessageSize {
            get { return _soapTcpTransportBindingElement.MaxReceivedMessageSize; }
            set { _soapTcpTransportBindingElement.MaxReceivedMessageSize = value; }
        }

        public int MaxBufferSize {
            get { return _soapTcpTransportBindingElement.MaxBufferSize; }
            set { _soapTcpTransportBindingElement.MaxBufferSize = value; }
        }

        public long MaxBufferPoolSize {
            get { return _soapTcpTransportBindingElement.MaxBufferPoolSize; }
            set { _soapTcpTransportBindingElement.MaxBufferPoolSize = value; }
        }

        public XmlFastInfosetWriterProfile WriterProfile {
            get {
                return _fiMessageEncodingBindingElement.WriterProfile;
            }
            set {
                _fiMessageEncodingBindingElement.WriterProfile = value;
            }
        }

        public int MaxVocabularyStringLength {
            get {
                return _fiMessageEncodingBindingElement.MaxVocabularyStringLength;
            }
            set {
                _fiMessageEncodingBindingElement.MaxVocabularyStringLength = value;
            }
        }

        public bool PermitStateful {
            get {
                return _fiMessageEncodingBindingElement.PermitStateful;
            }
            set {
                _fiMessageEncodingBindingElement.PermitStateful = value;
            }
        }

        public TransferMode TransferMode {
            get {
                return _soapTcpTransportBindingElement.TransferMode;
            }
            set {
                _soapTcpTransportBindingElement.TransferMode = value;
            }
        }
    }

    /// <summary>
    /// A binding configured with the soap.tcp transport with the Fast Infoset encoding for duplex communication.
    /// </summary>
    public class DuplexSoapTcpBinding : BasicSoapTcpBinding {

        public DuplexSoapTcpBinding() : base() {
        }

        /// <summary>
        /// The duplex element is returned through the base transport type, so all transport
        /// settings on the binding still apply to it.
        /// </summary>
        protected override SoapTcpTransportBindingElement CreateTransportBindingElement() {
            SoapTcpDuplexTransportBindingElement bindingElement = new SoapTcpDuplexTransportBindingElement();
            return bindingElement;
        }

        /// <summary>
        /// Duplex channels use SOAP 1.2 with WS-Addressing 1.0, whereas the request/reply base
        /// returns plain SOAP 1.1.
        /// </summary>
        protected override MessageVersion GetMessageVersion() {
            return MessageVersion.Soap12WSAddressing10;
        }

    }
}
