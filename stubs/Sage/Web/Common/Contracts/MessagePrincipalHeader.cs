// Stand-in for the accounting host's web service contracts (Sage.Web.Common.Contracts): the header every
// request of the admin services carries, naming the caller's session.
using System.Runtime.Serialization;

namespace Sage.Web.Common.Contracts
{
    /// <summary>Who calls: the caller's session.</summary>
    [DataContract]
    public class MessagePrincipal
    {
        [DataMember]
        public string SessionID { get; set; }
    }

    /// <summary>The message header of a request: the principal of the caller.</summary>
    [DataContract]
    public class MessagePrincipalHeader
    {
        [DataMember]
        public MessagePrincipal Principal { get; set; }
    }
}
