using System.Collections.Generic;
using System.Runtime.Serialization;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBLayer.SAA;
using Sage.Web.Common.Contracts;

namespace CalbeLor.Admin.Contracts
{
    [DataContract]
    public class CompanyListResponse
    {
        [DataMember]
        public List<SAACompany> Companies { get; set; }
    }

    /// <summary>The company to connect to and the client computer that connects.</summary>
    [DataContract]
    public class ConnectRequest : MessagePrincipalHeader
    {
        [DataMember] public int CompanyID { get; set; }
        [DataMember] public string Source { get; set; }
        [DataMember] public string Computer { get; set; }
        [DataMember] public string IPAddress { get; set; }
        [DataMember] public string OSVersion { get; set; }
        [DataMember] public string ScreenResolution { get; set; }
    }

    [DataContract]
    public class GetSessionContextDataResponse
    {
        [DataMember]
        public SAASessionContextData SessionContextData { get; set; }
    }

    [DataContract]
    public class KeepAliveRequest : MessagePrincipalHeader
    {
        [DataMember]
        public string AuthenticationTicket { get; set; }
    }

    [DataContract]
    public class KeepAliveResponse
    {
        [DataMember]
        public bool IsAlive { get; set; }
    }
}
