// Stand-in for the accounting host's web service contracts (Sage.Web.Common.Contracts): the header every
// request of the admin services carries, naming the caller's session.
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Sage.Web.Common.Contracts
{
    /// <summary>Who calls: the caller's session.</summary>
    [DataContract]
    public class MessagePrincipal
    {
        [DataMember]
        public string SessionID { get; set; }
    }

    /// <summary>
    /// The message of a request whose SOAP header carries the principal of the caller; requests with a body derive
    /// from it.
    /// </summary>
    [MessageContract]
    public class MessagePrincipalHeader
    {
        /// <summary>The name of the header (in the contract's namespace) that carries the principal.</summary>
        public const string PrincipalHeaderName = "Principal";

        [MessageHeader(Name = PrincipalHeaderName)]
        public MessagePrincipal Principal { get; set; }
    }
}
