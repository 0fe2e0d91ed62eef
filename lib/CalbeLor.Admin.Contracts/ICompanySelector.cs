/*
 * Three operations, each taking one message contract and returning another. ISystemAdminClient
 * declares the same methods with the same message types, so either contract produces the same
 * messages for them.
 */
using System.ServiceModel;
using Sage.Web.Common.Contracts;

namespace CalbeLor.Admin.Contracts
{
    /// <summary>Chooses the company a client session works in.</summary>
    [ServiceContract]
    public interface ICompanySelector
    {
        [OperationContract]
        CompanyListResponse GetCompanies(MessagePrincipalHeader request);

        [OperationContract]
        GetSessionContextDataResponse ConnectCompany(ConnectRequest request);

        [OperationContract]
        KeepAliveResponse KeepAlive(KeepAliveRequest request);
    }
}
