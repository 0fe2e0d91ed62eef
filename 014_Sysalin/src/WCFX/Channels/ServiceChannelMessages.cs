using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace Sysalin.WCFX.Channels
{
    // The messages of the soap.tcp service channel (ServiceChannelWSImpl), read and written with
    // XmlSerializer in the namespace http://servicechannel.tcp.transport.ws.xml.sun.com/.

    [XmlRoot("initiateSession", Namespace = ServiceChannelNamespace.Value)]
    public class initiateSessionRequest
    {
    }

    [XmlRoot("initiateSessionResponse", Namespace = ServiceChannelNamespace.Value)]
    public class initiateSessionResponse
    {
    }

    [XmlRoot("openChannel", Namespace = ServiceChannelNamespace.Value)]
    public class openChannelRequest
    {
        [XmlElement(Namespace = "")]
        public string targetWSURI;

        [XmlElement(Namespace = "")]
        public string[] negotiatedMimeTypes;

        [XmlElement(Namespace = "")]
        public string[] negotiatedParams;
    }

    [XmlRoot("openChannelResponse", Namespace = ServiceChannelNamespace.Value)]
    public class openChannelResponse
    {
        [XmlElement(Namespace = "")]
        public int channelId;

        [XmlElement(Namespace = "")]
        public string[] negotiatedMimeTypes;

        [XmlElement(Namespace = "")]
        public string[] negotiatedParams;
    }

    [XmlRoot("closeChannel", Namespace = ServiceChannelNamespace.Value)]
    public class closeChannelRequest
    {
        [XmlElement(Namespace = "")]
        public int channelId;
    }

    [XmlRoot("closeChannelResponse", Namespace = ServiceChannelNamespace.Value)]
    public class closeChannelResponse
    {
    }

    internal static class ServiceChannelNamespace
    {
        public const string Value = "http://servicechannel.tcp.transport.ws.xml.sun.com/";
    }

    /// <summary>
    /// The fault detail of a refused service channel request.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ServiceChannelException", Namespace = ServiceChannelNamespace.Value)]
    [XmlType(Namespace = ServiceChannelNamespace.Value)]
    public class ServiceChannelException
    {
        public ServiceChannelException()
        {
        }

        public ServiceChannelException(ServiceChannelErrorCode errorCode, int channelId, string message)
        {
            this.errorCode = errorCode;
            this.channelId = channelId;
            this.message = message;
        }

        [DataMember]
        public ServiceChannelErrorCode errorCode;

        [DataMember]
        public int channelId;

        [DataMember]
        public string message;
    }

    /// <summary>
    /// Builds the SOAP 1.1 fault message the service channel answers a failed request with; the
    /// detail (when there is one) carries what went wrong.
    /// </summary>
    internal sealed class FaultMessage<TDetail>
    {
        private readonly TDetail _detail;

        public FaultMessage(TDetail detail)
        {
            _detail = detail;
        }

        public Message CreateFaultMessage()
        {
            ServiceChannelException error = _detail as ServiceChannelException;
            FaultReason reason = new FaultReason(error != null ? error.message ?? error.errorCode.ToString() : "The service channel request failed.");
            FaultCode code = FaultCode.CreateSenderFaultCode(error != null ? error.errorCode.ToString() : "InternalError", ServiceChannelNamespace.Value);
            MessageFault fault = _detail != null ? MessageFault.CreateFault(code, reason, _detail) : MessageFault.CreateFault(code, reason);
            return Message.CreateMessage(MessageVersion.Soap11, fault, null);
        }
    }
}
