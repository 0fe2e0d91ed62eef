/*
 * Exposes the system-administration operations of a service host as one class that implements
 * ISystemAdminClient, with each public method serving as one service operation. Almost every
 * operation follows the same path. It rejects a null request, logs the start of the call with the
 * caller's session ID, hands the request fields to a static data-layer call such as SAAAPI,
 * SessionManager, Payments, SpoolMetadata or Parameters, wraps the result in a new response object
 * and logs completion. The class keeps no fields, so calls do not share instance state. Per-user
 * context comes either from the request's Principal and user IDs or from
 * SessionContextValues.ActiveUserNumber, which reads the session context current for the call
 * rather than anything in the request.
 */
using CalbeLor.Admin.Common;
using CalbeLor.Admin.Common.DTO;
using CalbeLor.Admin.Contracts;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBLayer.SAA;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.DBSchema.Mobile;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.UserPreferences;
using CalbeLorAdmin.Util;
using Sage.Web.Common.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Security.Principal;
using CalbeLorAdmin.DBEngine.SQL;
using Sage.Common.Tracking;
using Sage.Common.Contexts;
using CalbeLorAdmin.AdminAPI;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;
using CalbeLorAdmin.DBSchema.PaymentCloud;
using CalbeLorAdmin.Surveys;
using CalbeLorAdmin.Licensing.Common;


namespace CalbeLor.Admin.SystemAdminClientService
{
    /// <summary>
    /// The attribute ties the error-handler type, closed over this class, to the service, so
    /// exceptions leaving these operations go through it. That includes the ArgumentNullException
    /// guards at the top of each method.
    /// </summary>
    [ErrorHandlerAttribute(typeof(SystemAdminErrorHandler<SystemAdminClient>))]
    public class SystemAdminClient : ServiceBase<SystemAdminClient>, ISystemAdminClient
    {
        #region ISystemAdminClient Members

        /// <summary>
        /// Builds the session context for a company connection. It reads the licence entitlements
        /// first, then passes them, the request's source, company ID and client machine details,
        /// and the literal 0 in the third position to SessionManager.ConnectCompany. The returned
        /// SAASessionContextData is handed back unchanged inside the response.
        /// </summary>
        public GetSessionContextDataResponse ConnectCompany(ConnectRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // The entitlements are read before the connection is made because the connect call
            // takes them as its first argument, so a failed licence read stops the connection
            // before it starts.
            SoftwareEntitlement entitlements = LicenceReader.LicenceRead();
            SAASessionContextData scd = CalbeLorAdmin.DBLayer.SessionManager.ConnectCompany(entitlements, request.Source, 0, request.CompanyID, request.Computer, request.IPAddress, request.OSVersion, request.ScreenResolution);
            GetSessionContextDataResponse response = new GetSessionContextDataResponse();            
            response.SessionContextData = scd;            
            return response;
        }

        /// <summary>
        /// Only checks that the request is non-null and otherwise ignores its contents.
        /// SessionManager.DisconnectCompany takes no arguments, so which session ends is decided
        /// entirely inside that call. The reply always carries an empty string.
        /// </summary>
        public CompanySelectResponse DisconnectCompany(CompanySelectRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            CalbeLorAdmin.DBLayer.SessionManager.DisconnectCompany();
            return new CompanySelectResponse(string.Empty);
        }

        public UserListResponse GetUsers(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserListResponse response = new UserListResponse();
            // request.Principal is dereferenced for logging without a null check, so in this and
            // the similar operations a request without a Principal fails here.
            // GetSessionContextData and the navigation-item operations are the exceptions that
            // test Principal first.
            Log.Info("GetUsers for session " + request.Principal.SessionID);
            response.Users = SAAAPI.GetUsers();
            Log.Info("GetUsers complete");

            return response;
        }

        public CompanyListResponse GetAllCompanies(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            CompanyListResponse response = new CompanyListResponse();
            Log.Info("GetAllCompanies for session " + request.Principal.SessionID);
            // Returns every company through SAAAPI.GetCompanies, whereas GetCompanies further down
            // uses GetCompaniesByExtIdentityId. The two operations can therefore return different
            // lists.
            response.Companies = SAAAPI.GetCompanies();
            Log.Info("GetAllCompanies complete");
            return response;
        }

        public RoleListResponse GetRoles(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            RoleListResponse response = new RoleListResponse();
            Log.Info("GetRoles for session " + request.Principal.SessionID);
            response.Roles = SAAAPI.GetRoles();
            Log.Info("GetRoles complete");
            return response;
        }

        public RoleListResponse GetRolesAuthorisedForFeature(FeatureGuidRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            RoleListResponse response = new RoleListResponse();
            Log.Info("GetRolesAuthorisedForFeature for session " + request.Principal.SessionID);
            // Takes a single feature GUID. GetUsersAuthorisedForAnyFeatures below takes a
            // collection of GUIDs instead.
            response.Roles = SAAAPI.GetRolesAuthorisedForFeature(request.Guid);
            Log.Info("GetRolesAuthorisedForFeature complete");
            return response;
        }

        public UserListResponse GetUsersAuthorisedForAnyFeatures(FeatureGuidsRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserListResponse response = new UserListResponse();
            Log.Info("GetUsersAuthorisedForFeature for session " + request.Principal.SessionID);
            // Passes the whole Guids collection in one call, so users are matched against any of
            // the listed features rather than one feature at a time.
            response.Users = SAAAPI.GetUsersAuthorisedForAnyFeatures(request.Guids);
            Log.Info("GetUsersAuthorisedForFeature complete");
            return response;
        }

        public TargetResponse FeatureTargetGetByGuid(FeatureGuidRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            TargetResponse response = new TargetResponse();
            Log.Info("FeatureTargetGetByGuid for session " + request.Principal.SessionID);
            response.Target = SAAAPI.FeatureTargetGetByGuid(request.Guid);
            Log.Info("FeatureTargetGetByGuid complete");
            return response;
        }

        public TargetListResponse FeatureTargetsGetByGuidList(FeatureListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            TargetListResponse response = new TargetListResponse();
            Log.Info("FeatureTargetsGetByGuidList for session " + request.Principal.SessionID);
            // ToList materialises whatever sequence SAAAPI returns before it is stored on the
            // response, so the response holds a concrete list.
            response.Targets = SAAAPI.FeatureTargetsGetByGuidList(request.IDs).ToList();
            Log.Info("FeatureTargetsGetByGuidList complete");
            return response;
        }

        public FeatureListResponse FeaturesGetByTargetGuidList(FeatureListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            FeatureListResponse response = new FeatureListResponse();
            Log.Info("FeaturesGetByTargetGuidList for session " + request.Principal.SessionID);
            response.Features = SAAAPI.FeaturesGetByTargetGuidList(request.IDs).ToList();
            Log.Info("FeaturesGetByTargetGuidList complete");
            return response;
        }

        /// <summary>
        /// Creates a workspace feature in three dependent steps: it adds the feature, adds a target
        /// row linked to the new feature's ID, then assigns the feature to the requested role.
        /// Success starts false and is only set true after all three steps run. A missing session
        /// or a session with user ID 0 or below returns Success false with no error text. A user
        /// who is not found, or who lacks CanEditWorkspaces, returns Success false with one error
        /// message.
        /// </summary>
        public FeatureCreateForWorkspaceResponse FeatureCreateForWorkspace(FeatureCreateForWorkspaceRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            FeatureCreateForWorkspaceResponse response = new FeatureCreateForWorkspaceResponse();
            response.Success = false;

            // The session is looked up by the caller's session ID so that the acting user ID comes
            // from the stored session, not from a field the client could set in the request.
            SAASession session = SessionManager.RetreiveSession(request.Principal.SessionID);
            if (session != null && session.UserID > 0)
            {
                List<int> ids = new List<int>();
                ids.Add(session.UserID);
                // GetUsersByIds takes a list, so the single session user ID is wrapped in a
                // one-item list and only the first match is used. An empty result gives null,
                // which falls into the permission-denied branch.
                SAAUser user = SAAAPI.GetUsersByIds(ids).FirstOrDefault();
                if (user != null && user.CanEditWorkspaces)
                {
                    Log.Info("FeatureCreateForWorkspace for session " + request.Principal.SessionID);

                    Log.Info("Creating SAA Feature for workspace ID '" + request.WorkspaceID + "'");
                    // Both locking infos start null and are filled through ref by the add calls.
                    // The final Success test checks that each one was set.
                    LockingInfo lockingInfo = null;
                    LockingInfo targetLockingInfo = null;
                    // The feature gets a freshly generated GUID string, so calling this twice with
                    // the same workspace creates two separate features rather than updating one.
                    Features.FeatureAdd(request.WorkspaceName, Guid.NewGuid().ToString(), 0, request.SourceEnum, session.UserID, ref lockingInfo);

                    Log.Info("Creating SAA Target");
                    TargetList targetList = new TargetList();
                    // The target is built as a row in a new typed TargetList table and then added
                    // as a whole list. TargetAdd receives the list rather than the single row.
                    CalbeLorAdmin.DBSchema.Others.TargetList.tblFeatureTargetRow targetRow = targetList.tblFeatureTarget.NewtblFeatureTargetRow();
                    // The target action is the workspace ID with ".xml" appended. For example,
                    // workspace ID 17 gives the action "17.xml".
                    targetRow.FeatureTargetAction = request.WorkspaceID + ".xml";
                    targetRow.FeatureTargetDescription = request.WorkspaceName;
                    // Links the target to the feature just created through the ID that FeatureAdd
                    // wrote into lockingInfo. The feature must be added before this line for the
                    // ID to exist.
                    targetRow.FeatureTargetFeatureID = lockingInfo.Id;
                    targetRow.FeatureTargetGUID = Guid.NewGuid().ToString();
                    // The launcher name, the target type 4 and the empty web URL are fixed values
                    // written unchanged for every workspace target.
                    targetRow.FeatureTargetLauncher = "CalbeLor.Launcher.Stub";
                    targetRow.FeatureTargetName = request.WorkspaceName;
                    targetRow.FeatureTargetFeatureTargetType = 4;
                    targetRow.FeatureTargetWebURL = string.Empty;
                    targetList.tblFeatureTarget.AddtblFeatureTargetRow(targetRow);
                    Targets.TargetAdd(targetList, session.UserID, ref targetLockingInfo);

                    Log.Info("Assigning new Feature to Role ID " + request.RoleID);
                    List<int> roleIDs = new List<int>();
                    roleIDs.Add(request.RoleID);
                    // Only the single RoleID from the request is assigned here. The session user
                    // ID is passed along as the user making the change.
                    Roles.RoleUpdateRolesAssignmentForFeature(roleIDs, lockingInfo.Id, session.UserID);                    

                    // Reports success only when both add calls set their locking info. The role
                    // assignment call returns nothing that is checked here.
                    response.Success = ((lockingInfo != null) && (targetLockingInfo != null));
                    Log.Info("FeatureCreateForWorkspace complete");
                }
                else
                {
                    // This branch runs only when a valid session exists but the user record is
                    // missing or lacks CanEditWorkspaces.
                    response.Errors.Add("Only authenticated used with permission to create workspaces can call this service method.");
                }
            }

            return response;
        }

        public RoleListResponse GetRolesForUser(UserRolesRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            RoleListResponse response = new RoleListResponse();
            Log.Info("GetRolesForUser for session " + request.Principal.SessionID);
            response.Roles = SAAAPI.GetRolesForUser(request.UserID);
            Log.Info("GetRolesForUser complete");
            return response;
        }

        public UserListResponse GetUsersForRole(RoleUsersRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserListResponse response = new UserListResponse();
            Log.Info("GetUsersForRole for session " + request.Principal.SessionID);
            response.Users = SAAAPI.GetUsersForRole(request.RoleID);
            Log.Info("GetUsersForRole complete");
            return response;
        }

        public CompanyListResponse GetCompanies(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            CompanyListResponse response = new CompanyListResponse();
            Log.Info("GetCompanies for session " + request.Principal.SessionID);
            // Companies are fetched by external identity here, unlike GetAllCompanies, which
            // returns the full company list.
            response.Companies = SAAAPI.GetCompaniesByExtIdentityId();
            Log.Info("GetCompanies complete");
            return response;
        }

        public UserListResponse GetUsersForCompany(CompanyUserListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserListResponse response = new UserListResponse();
            Log.Info("GetUsersForCompany for session " + request.Principal.SessionID);
            response.Users = SAAAPI.GetUsersForCompany(request.CompanyID);
            Log.Info("GetUsersForCompany complete");
            return response;
        }

        public UserResponse GetUserById(UserRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserResponse response = new UserResponse();
            Log.Info("GetUserById for session " + request.Principal.SessionID);
            response.User = SAAAPI.GetUserById(request.UserID);
            Log.Info("GetUserById complete");
            return response;
        }

        /// <summary>
        /// The DisableForHHS attribute marks this operation. It is also placed on the four mobile
        /// operations below.
        /// </summary>
        [DisableForHHS]
        public UserListResponse GetUsersByIds(UserListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserListResponse response = new UserListResponse();
            Log.Info("GetUsersByIds for session " + request.Principal.SessionID);
            response.Users = SAAAPI.GetUsersByIds(request.UserIDs);
            Log.Info("GetUsersByIds complete");
            return response;
        }

        public FeatureResponse FeatureGetByID(FeatureRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            FeatureResponse response = new FeatureResponse();
            Log.Info("FeatureGetByID for session " + request.Principal.SessionID);
            response.Feature = SAAAPI.FeatureGetByID(request.ID);
            Log.Info("FeatureGetByID complete");
            return response;
        }

        [DisableForHHS]
        public MobileResponse GetMobileSchema(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            MobileResponse response = new MobileResponse();
            // The schema and the manifest are read from the same table. GetMobileManifest below
            // makes the same call and takes the other column.
            MobileSchemaAndManifest sm = CalbeLorAdmin.DBLayer.Mobile.GetSchemaAndManifest();
            // A document is returned only when exactly one row exists. With zero rows, or with two
            // or more, Text stays at the new response's default instead of picking one row.
            if (sm.tblMobileSchemaAndManifest.Count == 1)
            {
                response.Text = sm.tblMobileSchemaAndManifest[0].SchemaDocument;
            }
            return response;
        }

        [DisableForHHS]
        public MobileResponse GetMobileManifest(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            MobileResponse response = new MobileResponse();
            MobileSchemaAndManifest sm = CalbeLorAdmin.DBLayer.Mobile.GetSchemaAndManifest();
            if (sm.tblMobileSchemaAndManifest.Count == 1)
            {
                response.Text = sm.tblMobileSchemaAndManifest[0].ManifestDocument;
            }
            return response;
        }

        [DisableForHHS]
        public MobileResponse GetMobileMappings(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            MobileResponse response = new MobileResponse();
            // Unlike the schema and manifest calls, the mappings come back directly as text with
            // no row-count check.
            response.Text = CalbeLorAdmin.DBLayer.Mobile.GetMobileMappings();
            return response;
        }

        [DisableForHHS]
        public MobileResponse GetMobileManifestForUser(UserRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            MobileResponse response = new MobileResponse();
            // Builds the manifest for the given user ID from the request, not for the session's
            // active user.
            response.Text = CalbeLorAdmin.DBLayer.Mobile.GetManifestForUser(request.UserID);
            return response;
        }

        public TargetListResponse TargetGetListOfGivenType(TargetTypeRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            TargetListResponse response = new TargetListResponse();
            Log.Info("TargetGetListOfGivenType for session " + request.Principal.SessionID);
            response.Targets = SAAAPI.TargetGetListOfGivenType(request.TargetType).ToList();
            Log.Info("TargetGetListOfGivenType complete");
            return response;
        }

        public TargetListResponse TargetGetListOfGivenTypeForRoles(TargetTypeRolesRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            TargetListResponse response = new TargetListResponse();
            Log.Info("TargetGetListOfGivenTypeForRoles for session " + request.Principal.SessionID);
            // Roles is converted with ToArray, so it must be non-null; only the request itself is
            // checked.
            response.Targets = SAAAPI.TargetGetListOfGivenTypeForRoles(request.TargetType, request.Roles.ToArray()).ToList();
            Log.Info("TargetGetListOfGivenTypeForRoles complete");
            return response;
        }

        public UserAccessResponse HasUserAccessToTarget(UserAccessRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserAccessResponse response = new UserAccessResponse();
            Log.Info("HasUserAccessToTarget for session " + request.Principal.SessionID);
            // Calls the two-argument overload with the user and the feature ID.
            response.HasAccess = SAAAPI.HasUserAccessToTarget(request.UserID, request.FeatureID);
            Log.Info("HasUserAccessToTarget complete");
            return response;
        }

        public UserAccessResponse HasUserAccessToTargetTypeAction(UserAccessRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserAccessResponse response = new UserAccessResponse();
            Log.Info("HasUserAccessToTargetTypeAction for session " + request.Principal.SessionID);
            // Uses the three-argument overload of the same SAAAPI method, adding the request's
            // TargetType between the user ID and the feature ID.
            response.HasAccess = SAAAPI.HasUserAccessToTarget(request.UserID, request.TargetType, request.FeatureID);
            Log.Info("HasUserAccessToTargetTypeAction complete");
            return response;
        }

        public UserAccessResponse HasUserAccessToFeature(UserAccessRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            UserAccessResponse response = new UserAccessResponse();
            Log.Info("HasUserAccessToFeature for session " + request.Principal.SessionID);
            response.HasAccess = SAAAPI.HasUserAccessToFeature(request.UserID, request.FeatureID);
            Log.Info("HasUserAccessToFeature complete");
            return response;
        }

        /// <summary>
        /// The request is only null-checked; the model list does not depend on any of its fields.
        /// </summary>
        public IMGetModelsResponse IMGetModels(IMGetModelsRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            IMGetModelsResponse response = new IMGetModelsResponse();
            response.Models = SAAAPI.IMGetModels();
            return response;
        }

        public IMGetDataSourceInformationResponse IMGetDataSourceInformation(IMGetDataSourceInformationRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            IMGetDataSourceInformationResponse response = new IMGetDataSourceInformationResponse();
            // The data-source information is looked up by model name and company number together.
            response.Info = SAAAPI.IMGetDataSourceInformation(request.ModelName, request.CompanyNumber);
            return response;
        }

        /// <summary>
        /// Takes no request at all, so it can be called without a principal or session, for example
        /// before logon.
        /// </summary>
        public SiteStatusResponse SiteInRestrictedMode()
        {
            SiteStatusResponse response = new SiteStatusResponse();
            response.Restricted = SiteManagement.SiteInRestrictedMode();

            return response;
        }

        public KeepAliveResponse KeepAlive(KeepAliveRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            KeepAliveResponse response = new KeepAliveResponse();

            Log.Info("KeepSessionAlive requested");
            // The session is kept alive through the authentication ticket rather than the
            // principal's session ID. The boolean result is passed back as IsAlive.
            response.IsAlive = SessionManager.KeepSessionAlive(request.AuthenticationTicket);
            Log.Info("KeepSessionAlive complete");
            return response;
        }

        #region Navigation Centre and Favourites...

        public GroupedFeatureResponse GetGroupedFeaturesForRoles(RoleNameListRequest request)
        {
            // A null RoleNames list is rejected as well, and it is reported under the parameter
            // name "request" like a null request.
            if (request == null || request.RoleNames == null) throw new ArgumentNullException("request");

            // Both lists are created here, but the out arguments of the SAAAPI call overwrite
            // them, so the response always carries the lists produced by that call.
            List<SAAGroup> groups = new List<SAAGroup>();
            List<SAAGroupFeatureRelation> relations = new List<SAAGroupFeatureRelation>();
            Log.Info("GetGroupedFeaturesForRoles for session " + request.Principal.SessionID);
            List<SAAFeature> features = SAAAPI.GetGroupedFeaturesForRoles(request.RoleNames.ToArray(), out groups, out relations);
            Log.Info("GetGroupedFeaturesForRoles complete");
            return new GroupedFeatureResponse { Features = features, Groups = groups, Relations = relations };
        }

        public GroupedFeatureResponse GetGroupedFeaturesWithTargets(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            List<SAAGroup> groups = new List<SAAGroup>();
            List<SAAGroupFeatureRelation> relations = new List<SAAGroupFeatureRelation>();
            Log.Info("GetGroupedFeaturesWithTargets for session " + request.Principal.SessionID);
            List<SAAFeature> features = SAAAPI.GetGroupedFeaturesWithTargets(out groups, out relations);
            Log.Info("GetGroupedFeaturesWithTargets complete");
            return new GroupedFeatureResponse { Features = features, Groups = groups, Relations = relations };
        }

        public TargetListResponse GetFeatureTargetsForUser(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            Log.Info("GetFeatureTargetsForUser for session " + request.Principal.SessionID);
            // The user comes from SessionContextValues.ActiveUserNumber, not from the request, so
            // the result follows the session context current for the call.
            List<SAATarget> targets = SAAAPI.GetFeatureTargetsForUser(SessionContextValues.ActiveUserNumber);
            Log.Info("GetFeatureTargetsForUser complete");
            return new TargetListResponse { Targets = targets };
        }

        public TargetListResponse GetFeatureTargetsForRoles(TargetListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            Log.Info("GetFeatureTargetsForRoles for session " + request.Principal.SessionID);
            List<SAATarget> targets = SAAAPI.GetFeatureTargetsForRoles(request.Roles);
            Log.Info("GetFeatureTargetsForRoles complete");
            return new TargetListResponse { Targets = targets };
        }

        public TargetListResponse GetFeatureTargetsForRoleType(TargetTypeRoleRequest request)
        {
            // A null or empty Role name is also rejected under the parameter name "request".
            if (request == null || string.IsNullOrEmpty(request.Role)) throw new ArgumentNullException("request");

            List<SAATarget> targets = SAAAPI.GetFeatureTargetsForRole(request.Role, request.TargetType);
            return new TargetListResponse { Targets = targets };
        }

        /// <summary>
        /// The Obsolete attribute's error flag makes any compiled call to this method a compile
        /// error, while the method still exists to satisfy the interface. It builds a service
        /// address from the address the current message was sent to, or reads it from
        /// configuration, depending on the service type.
        /// </summary>
        [Obsolete("This method is not required any more, since the service addresses are already stored in the client config file", true)]
        public ServiceAddressResponse GetServiceAddress(ServiceAddressRequest request)
        {
            string serviceAddress = string.Empty;
            if (request == null) throw new ArgumentNullException("request");
            // OperationContext.Current is only set while a System.ServiceModel operation is
            // running. Without it there is no incoming message from which to read an address.
            OperationContext oc = OperationContext.Current;
            if (oc == null)
            {
                throw new InvalidOperationException("Null request operation context");
            }
            Uri u = oc.RequestContext.RequestMessage.Headers.To;
            // Keeps the path up to and including its last slash, dropping the service file name.
            // For example, the path "/app/svc/Admin.svc" becomes "/app/svc/".
            var relativeUrl = u.AbsolutePath.Substring(0, u.AbsolutePath.LastIndexOf('/') + 1);
            // Strips one leading slash so the relative part can be appended after an endpoint that
            // already ends in a slash. Continuing the example, "/app/svc/" becomes "app/svc/".
            relativeUrl = relativeUrl.IndexOf('/') == 0 ? relativeUrl.Substring(1) : relativeUrl;
            // Removing the absolute path from the original address leaves the scheme and
            // authority, and a slash is appended. The path-based cases then join this, the
            // relative path and the service name into one address.
            var websiteEndpoint = u.OriginalString.Replace(u.AbsolutePath, "") + "/";
            ServiceTypeEnum serviceType = request.ServiceType;

            // A service type that matches no case leaves serviceAddress as the empty string it
            // started with.
            switch (request.ServiceType)
            {
                case ServiceTypeEnum.SAAService:
                case ServiceTypeEnum.SystemAdminClientService:
                case ServiceTypeEnum.SSCAAIService:
                case ServiceTypeEnum.PaymentCloudService:
                    {
                        serviceAddress = websiteEndpoint + relativeUrl + ServiceEndPointHelper.GetServiceName(serviceType);
                        break;
                    }
                // These two types drop the relative path and sit directly under the site root.
                case ServiceTypeEnum.PriceAdvisorClientService:
                case ServiceTypeEnum.HHSClientService:
                    {
                        serviceAddress = websiteEndpoint + ServiceEndPointHelper.GetServiceName(serviceType);
                        break;
                    }

                // This case and the notifications case take the address from stored parameters
                // rather than from the incoming message.
                case ServiceTypeEnum.CyraliaCardProcessingWebService:
                    {
                        serviceAddress = SAAAPI.ParametersGetCyraliaCardProccessingWebService();
                        break;
                    }
                case ServiceTypeEnum.PassportService:
                    {
                        serviceAddress = ServerConfigHelper.PassportURL;
                        break;
                    }
                case ServiceTypeEnum.NotificationsWebService:
                    {
                        serviceAddress = SAAAPI.ParametersGetCyraliaNotificationsWebService();
                        break;
                    }

                // The first row of the remote-authorisation configuration supplies the website. A
                // null configuration leaves the address empty.
                case ServiceTypeEnum.RemoteAuthorisationService:
                    {
                        RemoteAuthorisationConfig dsRemoteAuthorisation = ServerConfigurations.GetRemoteAuthorisationConfiguration();
                        if (dsRemoteAuthorisation != null)
                        {
                            serviceAddress = dsRemoteAuthorisation.RemoteAuthorisationConfiguration[0].WebSite;
                        }
                        break;
                    }
                // Builds the same path-relative address as the first group of cases.
                case ServiceTypeEnum.PluginService:
                    {
                        serviceAddress = websiteEndpoint + relativeUrl + ServiceEndPointHelper.GetServiceName(serviceType);
                        break;
                    }
            }
            return new ServiceAddressResponse(serviceAddress);
        }

        /// <summary>
        /// Fetches the stored preferences for the caller's session and key. There is no null check
        /// on the request, so a missing request or Principal fails on the first dereference. A null
        /// result from the provider leaves Preferences unset on the response.
        /// </summary>
        public GetUserPreferencesResponse GetUserPreferences(GetUserPreferencesRequest request)
        {
            GetUserPreferencesResponse response = new GetUserPreferencesResponse();
            CalbeLorAdmin.UserPreferences.UserPreferencesProvider upp = new UserPreferencesProvider();
            Sage.Common.Contracts.UserPreferences up = upp.GetUserPreferences(request.Principal.SessionID, request.PreferencesKey);
            if (up != null)
            {
                response.Preferences = up;
            }
            return response;
        }

        public SaveUserPreferencesResponse SaveUserPreferences(SaveUserPreferencesRequest request)
        {
            SaveUserPreferencesResponse response = new SaveUserPreferencesResponse();
            CalbeLorAdmin.UserPreferences.UserPreferencesProvider upp = new UserPreferencesProvider();
            // The provider's return value is sent back as the saved preferences' Version.
            response.Version = upp.SaveUserPreferences(
                request.Principal.SessionID,
                request.Preferences);
            return response;
        }

        public SessionStatusResponse GetSessionStatuses(SessionStatusRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            SessionStatusResponse response = null;
            Log.Info("GetDisconnectedLogons for session " + request.Principal.SessionID);

            // All requested session IDs are passed to SessionManager in one call, and its result
            // is handed straight to the response constructor.
            response = new SessionStatusResponse(CalbeLorAdmin.DBLayer.SessionManager.GetSessionStatuses(request.SessionIds));

            Log.Info("GetDisconnectedLogons complete");
            return response;
        }

        public ActiveUsersResponse GetActiveUsers(ActiveUsersRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            Log.Info("GetActiveUsersForCompany for session " + request.Principal.SessionID);

            // The active users are read for the company ID in the request, not for the caller's
            // own company.
            ActiveUsersResponse response = new ActiveUsersResponse(SAAAPI.GetActiveUsers(request.CompanyId));

            Log.Info("GetActiveUsersForCompany complete");
            return response;
        }

        public GetSpoolPathResponse GetSpoolPath(GetSpoolPathRequest request)
        {
            GetSpoolPathResponse response = new GetSpoolPathResponse();
            // Neither spool operation here checks the request for null. GetSpoolPath does not read
            // its request at all.
            response.SpoolPath = Paths.GetSpoolPath();
            return response;
        }

        public GetSpoolMetadataResponse GetSpoolMetadata(GetSpoolMetadataRequest request)
        {
            GetSpoolMetadataResponse response = new GetSpoolMetadataResponse();
            // Every filter field is passed through as received. How empty filters or date ranges
            // behave is decided by SpoolMetadata.
            response.Metadata = SpoolMetadata.GetSpoolMetadata(request.UserID, request.CompanyID, request.PrintStatus, request.DateFrom, request.DateTo, request.Title);
            return response;
        }

        public AddSpoolMetadataResponse AddSpoolMetadata(AddSpoolMetadataRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            AddSpoolMetadataResponse response = new AddSpoolMetadataResponse();
            // The report number returned by the add call is sent back. Callers pass it to the
            // print-status update and delete operations below.
            response.ReportNumber = SpoolMetadata.AddSpoolMetadata(request.Metadata);
            return response;
        }

        public NullResponse UpdateSpoolMetadataPrintStatus(UpdateSpoolMetadataPrintStatusRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // Only the report number is sent; there is no status value in the call.
            SpoolMetadata.UpdateSpoolMetadataPrintStatus(request.ReportNumber);
            return new NullResponse();
        }

        public NullResponse DeleteSpoolMetadata(DeleteSpoolMetadataRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            SpoolMetadata.DeleteSpoolMetadata(request.ReportNumber);
            return new NullResponse();
        }

        public GetLoggingLevelsResponse GetLoggingLevels(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            GetLoggingLevelsResponse response = new GetLoggingLevelsResponse();
            // The logging levels come from SAAAPI without using any request field beyond the null
            // check.
            response.LoggingLevels = SAAAPI.GetLoggingLevels();
            return response;
        }

        public GetPaymentURLResponse GetPaymentURL(GetPaymentURLForCompanyRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            GetPaymentURLResponse response = new GetPaymentURLResponse();
            // The payment URL depends on both the company and the transaction type. The three
            // vendor, provider and repeat-transaction lookups below use the company ID alone.
            response.PaymentURL = Payments.GetPaymentURL(request.CompanyID, request.TransactionType);
            return response;
        }

        public GetPaymentVendorNameResponse GetPaymentVendorName(GetPaymentForCompanyRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            GetPaymentVendorNameResponse response = new GetPaymentVendorNameResponse();
            response.PaymentVendorName = Payments.GetPaymentVendorName(request.CompanyID);
            return response;
        }

        public GetPaymentProviderNameResponse GetPaymentProviderName(GetPaymentForCompanyRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            GetPaymentProviderNameResponse response = new GetPaymentProviderNameResponse();
            response.PaymentProviderName = Payments.GetPaymentProviderName(request.CompanyID);
            return response;
        }

        public GetPaymentUseRepeatTransactionsResponse GetPaymentUseRepeatTransactions(GetPaymentForCompanyRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");

            GetPaymentUseRepeatTransactionsResponse response = new GetPaymentUseRepeatTransactionsResponse();
            response.UseRepeatTransactions = Payments.GetPaymentUseRepeatTransactions(request.CompanyID);
            return response;
        }

        public RequireClientLogonResponse RequireClientLogon(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            RequireClientLogonResponse response = new RequireClientLogonResponse();
            // This method can be called before logon, so can't rely on the session having been set up
            response.Flag = CalbeLorAdmin.DBLayer.Parameters.RequireClientLogon();
            return response;
        }

        public EmailConfigResponse GetEmailNotificationConfig(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // The email configuration object is returned as it is, inside the response's Data
            // property.
            EmailServerConfiguration response = ServerConfigurations.GetEmailServerConfiguration();
            EmailConfigResponse configResponse = new EmailConfigResponse();
            configResponse.Data = response;
            return configResponse;
        }

        public RemoteAuthorisationConfigResponse GetRemoteAuthorisationConfig(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // Like the email configuration, the remote-authorisation configuration is returned as
            // it is, and a null result stays null in Data.
            RemoteAuthorisationConfig response = ServerConfigurations.GetRemoteAuthorisationConfiguration();
            RemoteAuthorisationConfigResponse configResponse = new RemoteAuthorisationConfigResponse();
            configResponse.Data = response;
            return configResponse;
        }

        public POPEmailNotificationResponse POPEmailNotificationEnabled(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            POPEmailNotificationResponse response = new POPEmailNotificationResponse();
            // A parameter-level flag read without any session or user input.
            response.Enabled = CalbeLorAdmin.DBLayer.Parameters.POPEmailNotificationEnabled();
            return response;
        }

        public GetSessionContextDataResponse GetSessionContextData(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // A request without a Principal is accepted here; the empty string is then passed on
            // as the session ID.
            string sessionId = string.Empty;
            if (request.Principal != null)
            {
                sessionId = request.Principal.SessionID;
            }
            // This method can be called before logon, so don't rely on the session id being correct
            SAASessionContextData scd = CalbeLorAdmin.DBLayer.SAA.SAAAPI.GetSessionContextData(sessionId);
            GetSessionContextDataResponse response = new GetSessionContextDataResponse();
            response.SessionContextData = scd;

            return response;
        }

        [DisableForAzureDeploymentAttribute]
        public VerifyServerAccessResponse VerifyServerAccess(VerifyServerAccessRequest request)
        {
            // A null or empty ServerName is also reported under the parameter name "request".
            if (request == null || String.IsNullOrEmpty(request.ServerName)) throw new ArgumentNullException("request");

            // The identity checked is the Windows account this service call runs under, not a user
            // named in the request.
            string identity = WindowsIdentity.GetCurrent().Name;
            // RequiredRoles is passed through unchanged, so the check is against whatever roles
            // the caller supplies.
            bool hasAccess = DBAuth.VerifyServerAccess(request.ServerName, identity, request.RequiredRoles);

            VerifyServerAccessResponse response = new VerifyServerAccessResponse();
            response.HasAccess = hasAccess;
            // SecureServicesIdentity is always returned empty, and StandardServicesIdentity is
            // always the identity that was checked.
            response.SecureServicesIdentity = string.Empty;
            response.StandardServicesIdentity = identity;
            return response;
        }

        public FavouriteListResponse GetFavourites(FavouriteListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            FavouriteListResponse response = new FavouriteListResponse();
            Log.Info("GetFavourites for session " + request.Principal.SessionID);
            // Favourites are read for the UserID in the request, not for the session's active
            // user.
            response.Favourites = SAAAPI.GetFavourites(request.UserID);
            Log.Info("GetFavourites complete");
            return response;
        }

        public DeleteFavouriteResponse DeleteFavourite(DeleteFavouriteRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            DeleteFavouriteResponse response = new DeleteFavouriteResponse();
            Log.Info("DeleteFavourite for session " + request.Principal.SessionID);
            // The deletion is tied to the session's active user rather than to a user ID from the
            // request.
            response.DeletionSuccessful = SAAAPI.DeleteFavourite(SessionContextValues.ActiveUserNumber, request.FavouriteID);
            // Records an analytics event keyed by this class's full type name, with the deleted ID
            // in the text. For example, favourite 42 gives "Removed-42". The event is recorded
            // whether or not the deletion succeeded.
            TrackingControllerBase.UpdateAnalytics(TrackingUpdateType.Cyralia, new object[] { this.GetType().FullName, new Dictionary<string, object> { { this.GetType().FullName, String.Format("Removed-{0}", request.FavouriteID) } } });
            Log.Info("DeleteFavourite complete");
            return response;
        }

        public AddFolderToFavouritesResponse AddFolderToFavourites(AddFolderToFavouritesRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            AddFolderToFavouritesResponse response = new AddFolderToFavouritesResponse();
            Log.Info("AddFolderToFavourites for session " + request.Principal.SessionID);
            // The folder is created for the request's UserID under the given parent at the given
            // index position.
            response.Favourite = SAAAPI.AddFolderToFavourites(request.FolderName, request.ParentFavouriteID, request.UserID, request.IndexPosition);
            // The analytics text includes the folder name. For example, a folder called Reports
            // gives "FolderAdded-Reports".
            TrackingControllerBase.UpdateAnalytics(TrackingUpdateType.Cyralia, new object[] { this.GetType().FullName, new Dictionary<string, object> { { this.GetType().FullName, String.Format("FolderAdded-{0}", request.FolderName) } } });
            Log.Info("AddFolderToFavourites complete");
            return response;
        }

        public AddFavouriteResponse AddFavourite(AddFavouriteRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            AddFavouriteResponse response = new AddFavouriteResponse();
            Log.Info("AddFavourite for session " + request.Principal.SessionID);
            // ParentFavouriteID is nullable. When it has a value, the favourite is placed under
            // that parent at IndexPosition.
            if (request.ParentFavouriteID != null)
            {
                // The cast to long is safe here only because the null case was ruled out just
                // above.
                response.Favourite = SAAAPI.AddFavourite(request.Action, request.Title, request.FavouriteType, request.UserID, (long)request.ParentFavouriteID, request.IndexPosition);
            }
            else
            {
                // Without a parent, the shorter overload is used and IndexPosition from the
                // request is not passed.
                response.Favourite = SAAAPI.AddFavourite(request.Action, request.Title, request.FavouriteType, request.UserID);
            }
           
            // The Action value goes into the analytics text, for example "Added-" followed by the
            // action string. This happens on both branches.
            TrackingControllerBase.UpdateAnalytics(TrackingUpdateType.Cyralia, new object[] { this.GetType().FullName, new Dictionary<string, object> { { this.GetType().FullName, String.Format("Added-{0}", request.Action) } } });
            Log.Info("AddFavourite complete");
            return response;
        }

        public UpdateFavouritesResponse UpdateFavourites(UpdateFavouritesRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            UpdateFavouritesResponse response = new UpdateFavouritesResponse();
            Log.Info("UpdateFavourites for session " + request.Principal.SessionID);
            // The whole favourites collection is sent in one call, and the returned collection
            // replaces it in the response.
            response.Favourites = SAAAPI.UpdateFavourites(request.Favourites);
            Log.Info("UpdateFavourites complete");
            return response;
        }

        public NavigationItemListResponse GetNavigationItems(NavigationItemListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            String sessionId = string.Empty;

            if (request.Principal != null)
            {
                sessionId = request.Principal.SessionID;
            }
            // The session ID is used only as a presence check. A missing Principal or an empty
            // session ID is rejected before any data is read.
            if (string.IsNullOrEmpty(sessionId))
                throw new ArgumentNullException("sessionID");

            // Items are read for the request's UserID, and the session is not used to pick the
            // user.
            List<SAANavigationItem> navigationItems = SAAAPI.GetNavigationItems(request.UserID);

            // Filtering by UI type happens after the read and before tags are cleared, so
            // filtered-out items never reach the response.
            navigationItems = FeatureTargetFilters.GetFilteredNavigationItems(navigationItems, request.UITypeEnum);

            // When search tags are not wanted, each remaining item's SearchTag is set to the empty
            // string in place, rather than leaving the item out.
            if(!request.ReturnSearchTags){
		        navigationItems.ForEach(n => n.SearchTag = string.Empty);
	        }

            return new NavigationItemListResponse { NavigationItems = navigationItems };
        }

        public NavigationItemListResponse GetNavigationItemsTopLevel(NavigationItemListRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            String sessionId = string.Empty;

            if (request.Principal != null)
            {
                sessionId = request.Principal.SessionID;
            }
            if (string.IsNullOrEmpty(sessionId))
                throw new ArgumentNullException("sessionID");

            // Unlike GetNavigationItems, the top-level read is not passed through
            // FeatureTargetFilters, so no UI-type filtering is applied.
            List<SAANavigationItem> navigationItems = SAAAPI.GetNavigationItemsTopLevel(request.UserID);
            if (!request.ReturnSearchTags)
            {
                navigationItems.ForEach(n => n.SearchTag = string.Empty);
            }

            return new NavigationItemListResponse { NavigationItems = navigationItems };
        }

        public DeleteNavigationItemResponse DeleteNavigationItem(DeleteNavigationItemRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            DeleteNavigationItemResponse response = new DeleteNavigationItemResponse();
            Log.Info("DeleteNavigationItem for session " + request.Principal.SessionID);
            // Deletes by navigation item ID alone, with no user or session argument.
            response.DeletionSuccessful = SAAAPI.DeleteNavigationItem(request.NavigationItemID);
            Log.Info("DeleteNavigationItem complete");
            return response;
        }

        public AddFolderToNavigationCentreResponse AddFolderToNavigationCentre(AddFolderToNavigationCentreRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            AddFolderToNavigationCentreResponse response = new AddFolderToNavigationCentreResponse();
            Log.Info("AddFolderToNavigationCentre for session " + request.Principal.SessionID);
            // Each new folder gets a fresh GUID here, so adding the same folder name twice creates
            // two distinct items.
            response.NavigationItem = SAAAPI.AddFolderToNavigationItems(Guid.NewGuid(), request.FolderName, request.ParentNavigationItemID, request.MenuEdit);
            Log.Info("AddFolderToNavigationCentre complete");
            return response;
        }

        public AddNavigationItemResponse AddNavigationItem(AddNavigationItemRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            AddNavigationItemResponse response = new AddNavigationItemResponse();
            Log.Info("AddNavigationItem for session " + request.Principal.SessionID);
            // The item is passed through as the client built it, and the stored item returned by
            // SAAAPI goes back in the response.
            response.NavigationItem = SAAAPI.AddNavigationItem(request.NavigationItemToAdd);
            Log.Info("AddNavigationItem complete");
            return response;
        }

        public void RevertToDefaultNavigationItems(MessagePrincipalHeader request)
        {
            if (request == null) throw new ArgumentNullException("request");

            // Takes no user argument, so which items are reset depends on how SAAAPI resolves the
            // current context. Nothing is returned to the caller.
            SAAAPI.RevertToDefaultNavigationItems();
        }

        public UpdateNavigationItemsResponse UpdateNavigationItems(UpdateNavigationItemsRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            UpdateNavigationItemsResponse response = new UpdateNavigationItemsResponse();
            Log.Info("UpdateNavigationItems for session " + request.Principal.SessionID);
            // The full list is sent in one call, and the list returned by SAAAPI is what goes back
            // to the client.
            response.NavigationItems = SAAAPI.UpdateNavigationItems(request.NavigationItems);
            Log.Info("UpdateNavigationItems complete");
            return response;

        }

        public AnalyticsTrackingConfigurationResponse GetTrackingConfiguration(MessagePrincipalHeader request)
        {
            // The request is not read or null-checked; the configuration does not depend on the
            // caller.
            SAAAnalyticsTrackingConfig config = SAAAPI.GetTrackingConfiguration();
            return new AnalyticsTrackingConfigurationResponse(config);
        }

        public InstallationTypeResponse GetInstallationType(MessagePrincipalHeader request)
        {
            // The installation type string is passed straight into the response constructor.
            string machineType = SAAAPI.GetInstallationType();
            return new InstallationTypeResponse(machineType);      
        }

        public GetLatestSurveyForUserResponse GetLatestSurveyForUser(MessagePrincipalHeader request)
        {
            // The survey URL is looked up for the session's active user; the request contents are
            // not used.
            string url = SurveyManager.GetLatestSurveyForUser(SessionContextValues.ActiveUserNumber);
            return new GetLatestSurveyForUserResponse(url);
        }

        public NullResponse DeferSurvey(MessagePrincipalHeader request)
        {
            // Postpones the survey for the session's active user. Nothing from the request is
            // read.
            SurveyManager.DeferSurvey(SessionContextValues.ActiveUserNumber);
            return new NullResponse();
        }

        public NullResponse CompleteSurvey(CompleteSurveyRequest request)
        {
            // The URL from the request is recorded against the session's active user, not against
            // a user ID in the request.
            SurveyManager.CompleteSurvey(SessionContextValues.ActiveUserNumber, request.SurveyURL);
            return new NullResponse();
        }

        public GetDiscoverabilityMessagesForUserResponse GetDiscoverabilityMessagesForUser(MessagePrincipalHeader request)
        {
            GetDiscoverabilityMessagesForUserResponse response = new GetDiscoverabilityMessagesForUserResponse();
            // Messages are read for the session's active user and materialised with ToList before
            // being returned.
            response.Messages = DiscoverabilityMessage.GetMessagesForUser(SessionContextValues.ActiveUserNumber).ToList();
            return response;
        }

        public NullResponse SetDiscoverabilityMessageSeen(SetDiscoverabilityMessageSeenRequest r)
        {
            // Marks one undiscovered feature as seen for the session's active user. The request is
            // not null-checked before its ID is read.
            DiscoverabilityMessage.SetDiscoverabilityMessageSeen(SessionContextValues.ActiveUserNumber, r.UndiscoveredFeatureID);
            return new NullResponse();
        }

        #endregion Navigation Centre and Favourites.

        #region Epayments management

        public AcquireLockResponse AcquireLock(AcquireLockRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            AcquireLockResponse response = new AcquireLockResponse();
            string message = "";
            // The lock is taken per session and lock type. Message is filled through out and
            // copied to the response only when the lock is refused.
            if (SAAAPI.AcquireLock(request.Principal.SessionID, request.LockType, out message))
            {
                response.Success = true;
            }
            else
            {
                // On refusal, the message from SAAAPI is passed back so the client can see why the
                // lock was not granted.
                response.Message = message;
                response.Success = false;
            }
            return response;
        }

        public ReleaseLockResponse ReleaseLock(ReleaseLockRequest request)
        {
            if (request == null) throw new ArgumentNullException("request");
            ReleaseLockResponse response = new ReleaseLockResponse();
            // The release result comes straight from SAAAPI. No message is returned here, unlike
            // AcquireLock.
            response.Success = SAAAPI.ReleaseLock(request.Principal.SessionID, request.LockType);
            return response;
        }

        public NullResponse UserChangeIsMarketingEnabledFlag(UserFlagEnableRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }
            // The boolean flag is stored as an integer, with true becoming 1 and false becoming 0.
            int enabled = request.Flag ? 1 : 0;
            Users.UserChangeIsMarketingEnabledFlag(request.UserID, enabled);
            return new NullResponse();
        }

        public GetThirdPartyAddOnsResponse GetThirdPartyAddOns(MessagePrincipalHeader request)
        {
            GetThirdPartyAddOnsResponse response = new GetThirdPartyAddOnsResponse();
            // The add-on list does not depend on the request, which is not checked for null.
            response.AddOnInfos = AddOns.GetThirdPartyAddOnInfos();
            return response;
        }

        #endregion Epayments management

        public GetPaymentCloudOrganisationResponse GetPaymentCloudOrganisation(MessagePrincipalHeader request)
        {
            GetPaymentCloudOrganisationResponse response = null;

            // The organisation is read with no company or user argument. Only its ID and admin
            // email are copied into the response.
            PaymentCloudOrganisation org = Payments.ReadOrganisation();

            response = new GetPaymentCloudOrganisationResponse() { 
                PaymentCloudOrganisationID = org.OrganisationID,
                PaymentCloudAdminEmail = org.AdminEmail
            };
        
            return response;
        }

        public GetPowerBIThumbprintsResponse GetPowerBIThumbprints(MessagePrincipalHeader request)
        {
            GetPowerBIThumbprintsResponse response = new GetPowerBIThumbprintsResponse();

            // The thumbprints object is returned as read, with no request field used.
            SAAThumbprints thumbprints = PowerBI.GetThumbprints();
            response.Thumbprints = thumbprints;

            return response;
        }

        public IsPostponedVATEnabledResponse IsPostponedVATEnabled(MessagePrincipalHeader request)
        {
            IsPostponedVATEnabledResponse response = null;
            // Reads the postponed VAT flag from Parameters. The same single value is returned to
            // every caller.
            IsPostponedVATEnabledResponse irishPostponedVATEnabledResponse = new IsPostponedVATEnabledResponse() { IsEnabled = Parameters.GetIrishPostponedVATEnabled() };
            response = irishPostponedVATEnabledResponse;

            return response;
        }

        public GetIrishVAT3PA1BoxNameResponse GetIrishVAT3PA1BoxName(MessagePrincipalHeader request)
        {
            GetIrishVAT3PA1BoxNameResponse response = null;
            // The box name is read from Parameters and returned unchanged.
            GetIrishVAT3PA1BoxNameResponse irishVAT3PA1BoxNameResponse = new GetIrishVAT3PA1BoxNameResponse() { IrishVAT3PA1BoxName = Parameters.GetIrishVAT3PA1BoxName() };
            response = irishVAT3PA1BoxNameResponse;

            return response;
        }

        public GetUKVATReturnLabelsResponse GetUKVATReturnLabels(MessagePrincipalHeader request)
        {
            GetUKVATReturnLabelsResponse response = null;
            // The return labels come from Parameters, and the request is not read.
            GetUKVATReturnLabelsResponse ukVATReturnLabelsResponse = new GetUKVATReturnLabelsResponse() { UKVATReturnLabels = Parameters.GetUKVATReturnLabels() };
            response = ukVATReturnLabelsResponse;

            return response;
        }

        #endregion                
    }
}
