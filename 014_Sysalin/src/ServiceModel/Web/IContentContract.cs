/*
 * WCF REST contract with a POST operation that takes the raw request body as a Stream and a GET
 * that returns one.
 */
using System.ServiceModel.Web;
using System.ServiceModel;
using System.IO;

namespace Sysalin.ServiceModel.Web
{
    [ServiceContract]
    public interface IContentContract
    {
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Bare)]
        void Post(Stream stream);

        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Bare)]
        Stream Get();
    }
}
