/*
 * Serves three operations for a caller working with companies: listing the companies it can
 * choose, connecting to one to get session context data, and keeping a session alive. Each
 * operation throws ArgumentNullException on a null request, then passes request fields to SAAAPI
 * or SessionManager and wraps the result in a new response object.
 */
using System;

using CalbeLor.Admin.Common;
using CalbeLor.Admin.Contracts;
using Sage.Web.Common.Contracts;
using CalbeLorAdmin.DBLayer;
using Sage.Common.Logging;
using CalbeLorAdmin.DBLayer.SAA;
using CalbeLorAdmin.Licensing.Common;
namespace CalbeLor.Admin.SystemAdminClientService
{
    /// <summary>
    /// Service <see cref="ICompanySelector"/> implementation.
    /// </summary>
    [ErrorHandler(typeof(SystemAdminErrorHandler<CompanySelector>))]
    public partial class CompanySelector : ServiceBase<CompanySelector>, ICompanySelector
    {
        /// <summary>
        /// Get a list of <see cref="CompanyOption"/>
        /// </summary>
        /// <param name="request">Message principal header of the caller.</param>
        /// <returns><see cref="CompanyOption"/></returns>
        public CompanyListResponse GetCompanies(MessagePrincipalHeader request)
        {
            if(request==  null) throw new ArgumentNullException(nameof(request));
            CompanyListResponse response = new CompanyListResponse();

            // The request is used here only to log its session ID; the company lookup below takes
            // no arguments from it.
            Log.Info("GetCompanies for session " + request.Principal.SessionID);
            response.Companies = SAAAPI.GetCompaniesByExtIdentityId();
            Log.Info("GetCompanies complete");

            return response;
        }

        public GetSessionContextDataResponse ConnectCompany(ConnectRequest request)
        {
            if(request==  null) throw new ArgumentNullException(nameof(request));
            int iCompanyID = request.CompanyID;
            string sIP = request.IPAddress;
            string strOSVersion = request.OSVersion;
            string strScreenResolution = request.ScreenResolution;

            // The licence is read again on every connect call and handed to the session manager
            // with the client details from the request.
            var licence = LicenceReader.LicenceRead();

            var ctxData = SessionManager.ConnectCompany(licence, request.Source, 0, iCompanyID, request.Computer, sIP, strOSVersion, strScreenResolution);
            // The session context data from the connect call is returned unchanged inside the
            // response.
            GetSessionContextDataResponse response = new GetSessionContextDataResponse();
            response.SessionContextData = ctxData;
            return response;
        }

        public KeepAliveResponse KeepAlive(KeepAliveRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            KeepAliveResponse response = new KeepAliveResponse();

            Log.Info("KeepSessionAlive for session");
            // IsAlive holds whatever the session manager reports for this authentication ticket.
            response.IsAlive = SessionManager.KeepSessionAlive(request.AuthenticationTicket);
            Log.Info("KeepSessionAlive complete");
            return response;
        }
    }
}
