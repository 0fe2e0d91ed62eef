/*
 * Handles metadata import for the Fast Infoset encoding. During policy import it looks through the
 * binding assertions for the FastInfoset assertion in the library's policy namespace, builds a
 * FiMessageEncodingBindingElement from its attributes, plugs it into the binding elements and
 * removes the assertion, which marks it as handled. Later, during endpoint import, the element's
 * message version is rebuilt with the SOAP envelope version that the WSDL binding declares. The
 * contract and pre-import hooks do nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Web.Services.Description;
using System.Xml;
using System.Xml.Schema;

namespace Sysalin.WCFX.Channels {
    public class WcfxPolicyImporter : IPolicyImportExtension, IWsdlImportExtension {
        public WcfxPolicyImporter() {
        }

        #region IPolicyImportExtension 메버들
        /// <summary>
        /// Exceptions are swallowed at two levels. An attribute that fails XmlConvert parsing, for
        /// example maxVocabularyStringLength="abc", is skipped and that setting keeps the element's
        /// default. A failure anywhere else ends the import silently and leaves the rest untouched.
        /// </summary>
        void IPolicyImportExtension.ImportPolicy(MetadataImporter importer, PolicyConversionContext context) {
            try {
                PolicyAssertionCollection assertions = context.GetBindingAssertions();
                foreach( XmlElement assertion in assertions ) {
                    if( assertion.LocalName == "FastInfoset" &&
                        assertion.NamespaceURI == "http://schemas.sysalin.com/wcfx/07/2009/policy/fi" ) {
                        FiMessageEncodingBindingElement be = new FiMessageEncodingBindingElement();
                        if( assertion.HasAttribute( "maxVocabularyStringLength" ) ) {
                            try {
                                be.MaxVocabularyStringLength = XmlConvert.ToInt32( assertion.GetAttribute( "maxVocabularyStringLength" ) );
                            } catch {
                            }
                        }
                        if( assertion.HasAttribute( "maxVocabularyStringIndex" ) ) {
                            try {
                                be.MaxVocabularyStringIndex = XmlConvert.ToInt32( assertion.GetAttribute( "maxVocabularyStringIndex" ) );
                            } catch {
                            }
                        }
                        if( assertion.HasAttribute( "permitStateful" ) ) {
                            try {
                                be.PermitStateful = XmlConvert.ToBoolean( assertion.GetAttribute( "permitStateful" ) );
                            } catch {
                            }
                        }
                        // The new element is handed the context's binding element collection to
                        // plug itself into.
                        be.PlugIn( context.BindingElements );
                        XmlElement el = assertion;
                        // Removing the assertion changes the collection being enumerated, so the
                        // loop must break right after it; only the first matching assertion is
                        // processed.
                        assertions.Remove( el );
                        break;
                    }
                }
            } catch {
            }
        }
        #endregion

        #region IWsdlImportExtension 멤버들

        void IWsdlImportExtension.BeforeImport(ServiceDescriptionCollection wsdlDocuments, XmlSchemaSet xmlSchemas, ICollection<XmlElement> policy) {
        }

        void IWsdlImportExtension.ImportContract(WsdlImporter importer, WsdlContractConversionContext context) {
        }

        /// <summary>
        /// The SOAP envelope version is taken from the WSDL binding, and the addressing version the
        /// element already has is kept.
        /// </summary>
        void IWsdlImportExtension.ImportEndpoint(WsdlImporter importer, WsdlEndpointConversionContext context) {
            FiMessageEncodingBindingElement fi = GetBindingElements( context ).Find<FiMessageEncodingBindingElement>();
            if( fi != null ) {
                fi.MessageVersion = MessageVersion.CreateVersion( GetSoapVersion( context.WsdlBinding ), fi.MessageVersion.Addressing );
            }	
        }
        #endregion

        /// <summary>
        /// The first SoapBinding extension decides the result: a Soap12Binding gives Soap12 and any
        /// other SoapBinding gives Soap11. Soap12Binding derives from SoapBinding, which is why the
        /// outer test matches both. A binding with no SOAP extension defaults to Soap12.
        /// </summary>
        private static EnvelopeVersion GetSoapVersion(System.Web.Services.Description.Binding wsdlBinding) {

            foreach( object ext in wsdlBinding.Extensions )
                if( ext is SoapBinding )
                    return( ext is Soap12Binding ) ? EnvelopeVersion.Soap12 : EnvelopeVersion.Soap11;
            return EnvelopeVersion.Soap12;
        }

        /// <summary>
        /// A CustomBinding exposes its Elements directly; any other binding is asked to create its
        /// element collection.
        /// </summary>
        private static BindingElementCollection GetBindingElements(WsdlEndpointConversionContext context) {
            System.ServiceModel.Channels.Binding binding = context.Endpoint.Binding;
            return binding is CustomBinding ? ((CustomBinding)binding).Elements : binding.CreateBindingElements();
        }
    }
}
