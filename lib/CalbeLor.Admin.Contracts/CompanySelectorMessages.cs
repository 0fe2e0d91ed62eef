/*
 * Message contracts for ICompanySelector. ISystemAdminClient uses the same types, so a change here
 * alters the wire format of both contracts. Requests subclass MessagePrincipalHeader, and
 * responses are plain classes.
 */
using System.Collections.Generic;
using System.ServiceModel;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBLayer.SAA;
using Sage.Web.Common.Contracts;

namespace CalbeLor.Admin.Contracts
{
    [MessageContract]
    public class CompanyListResponse
    {
        [MessageBodyMember]
        public List<SAACompany> Companies { get; set; }
    }

    /// <summary>The company to connect to and the client computer that connects.</summary>
    [MessageContract]
    public class ConnectRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// With no Order set, body members are written in alphabetical order: CompanyID, Computer,
        /// IPAddress, OSVersion, ScreenResolution, Source, not in declaration order.
        /// </summary>
        [MessageBodyMember] public int CompanyID { get; set; }
        [MessageBodyMember] public string Source { get; set; }
        [MessageBodyMember] public string Computer { get; set; }
        [MessageBodyMember] public string IPAddress { get; set; }
        [MessageBodyMember] public string OSVersion { get; set; }
        [MessageBodyMember] public string ScreenResolution { get; set; }
    }

    [MessageContract]
    public class GetSessionContextDataResponse
    {
        [MessageBodyMember]
        public SAASessionContextData SessionContextData { get; set; }
    }

    [MessageContract]
    public class KeepAliveRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// The ticket travels in the body, next to the principal header that the base class
        /// contributes.
        /// </summary>
        [MessageBodyMember]
        public string AuthenticationTicket { get; set; }
    }

    [MessageContract]
    public class KeepAliveResponse
    {
        [MessageBodyMember]
        public bool IsAlive { get; set; }
    }
}
