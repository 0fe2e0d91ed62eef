using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Sysalin.WCFX.Channels {
    [SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="serviceChannelErrorCode", Namespace="http://servicechannel.tcp.transport.ws.xml.sun.com/")]
    public enum ServiceChannelErrorCode {
        
        [System.Xml.Serialization.XmlEnumAttribute("TOO_MANY_OPEN_SESSIONS")]
        TOO_MANY_OPEN_SESSIONS,
        
        [System.Xml.Serialization.XmlEnumAttribute("TOO_MANY_OPEN_CHANNELS_FOR_SESSION")]
        TOO_MANY_OPEN_CHANNELS_FOR_SESSION,
        
        [System.Xml.Serialization.XmlEnumAttribute("UNKNOWN_ENDPOINT_ADDRESS")]
        UNKNOWN_ENDPOINT_ADDRESS,
        
        [System.Xml.Serialization.XmlEnumAttribute("CONTENT_NEGOTIATION_FAILED")]
        CONTENT_NEGOTIATION_FAILED,
        
        [System.Xml.Serialization.XmlEnumAttribute("UNKNOWN_CHANNEL_ID")]
        UNKNOWN_CHANNEL_ID,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://servicechannel.tcp.transport.ws.xml.sun.com/", Name="ServiceChannelWSImpl")]
    public interface ServiceChannelWSImpl {
    
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(Sysalin.WCFX.Channels.ServiceChannelException), Action="", Name="ServiceChannelException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        initiateSessionResponse initiateSession(initiateSessionRequest request);
        
        [System.ServiceModel.OperationContractAttribute()]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.FaultContractAttribute(typeof(Sysalin.WCFX.Channels.ServiceChannelException), Name="ServiceChannelException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        openChannelResponse openChannel(openChannelRequest request);
        
        [System.ServiceModel.OperationContractAttribute()]
        [System.ServiceModel.FaultContractAttribute(typeof(Sysalin.WCFX.Channels.ServiceChannelException), Name="ServiceChannelException")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        closeChannelResponse closeChannel(closeChannelRequest request);
    }
}
