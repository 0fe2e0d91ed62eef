/*
 * Declares the admin service as one contract. Every operation takes a single message contract,
 * mostly MessagePrincipalHeader or a subclass, and returns a response message contract, so the
 * caller's principal rides in the header of nearly every call. Several response types are shared:
 * RoleListResponse, UserListResponse, TargetListResponse, UserAccessResponse, MobileResponse and
 * NullResponse each come back from more than one operation. No explicit names or actions are set,
 * so each operation's wire action comes from the interface and method names. Renaming either
 * breaks existing callers, and operation names must stay unique within the contract.
 */
using System;
using System.ServiceModel;
using Sage.Web.Common.Contracts;

namespace CalbeLor.Admin.Contracts
{
    /// <summary>
    /// The admin service client desktops call: sessions, users, roles, features and their targets, navigation centre and
    /// favourites, preferences, surveys, the report spool, payments and the site's configuration.
    /// </summary>
    [ServiceContract]
    public interface ISystemAdminClient
    {
        /// <summary>
        /// Uses the same message types as ICompanySelector.ConnectCompany, so both contracts put
        /// the same body on the wire.
        /// </summary>
        [OperationContract]
        GetSessionContextDataResponse ConnectCompany(ConnectRequest request);

        /// <summary>
        /// CompanySelectRequest has no body members, so this request is only the principal header.
        /// </summary>
        [OperationContract]
        CompanySelectResponse DisconnectCompany(CompanySelectRequest request);

        /// <summary>
        /// A bare MessagePrincipalHeader request gives the operation nothing beyond the caller's
        /// principal.
        /// </summary>
        [OperationContract]
        UserListResponse GetUsers(MessagePrincipalHeader request);

        /// <summary>
        /// GetAllCompanies and GetCompanies take the same request type and return the same response
        /// type. Only the operation name tells them apart.
        /// </summary>
        [OperationContract]
        CompanyListResponse GetAllCompanies(MessagePrincipalHeader request);

        [OperationContract]
        RoleListResponse GetRoles(MessagePrincipalHeader request);

        /// <summary>
        /// FeatureGuidRequest carries one GUID as a string, while GetUsersAuthorisedForAnyFeatures
        /// takes FeatureGuidsRequest with a list of them.
        /// </summary>
        [OperationContract]
        RoleListResponse GetRolesAuthorisedForFeature(FeatureGuidRequest request);

        [OperationContract]
        UserListResponse GetUsersAuthorisedForAnyFeatures(FeatureGuidsRequest request);

        [OperationContract]
        TargetResponse FeatureTargetGetByGuid(FeatureGuidRequest request);

        /// <summary>
        /// FeatureTargetsGetByGuidList and FeaturesGetByTargetGuidList share FeatureListRequest,
        /// whose only body member is the IDs list of strings.
        /// </summary>
        [OperationContract]
        TargetListResponse FeatureTargetsGetByGuidList(FeatureListRequest request);

        [OperationContract]
        FeatureListResponse FeaturesGetByTargetGuidList(FeatureListRequest request);

        /// <summary>
        /// The reply reports a Success flag together with a list of error strings, which starts
        /// empty on a new response.
        /// </summary>
        [OperationContract]
        FeatureCreateForWorkspaceResponse FeatureCreateForWorkspace(FeatureCreateForWorkspaceRequest request);

        [OperationContract]
        RoleListResponse GetRolesForUser(UserRolesRequest request);

        [OperationContract]
        UserListResponse GetUsersForRole(RoleUsersRequest request);

        [OperationContract]
        CompanyListResponse GetCompanies(MessagePrincipalHeader request);

        [OperationContract]
        UserListResponse GetUsersForCompany(CompanyUserListRequest request);

        /// <summary>
        /// UserRequest also serves GetMobileManifestForUser, and its only body member is UserID.
        /// </summary>
        [OperationContract]
        UserResponse GetUserById(UserRequest request);

        [OperationContract]
        UserListResponse GetUsersByIds(UserListRequest request);

        [OperationContract]
        FeatureResponse FeatureGetByID(FeatureRequest request);

        /// <summary>
        /// These three operations and GetMobileManifestForUser all return MobileResponse, whose
        /// only body member is a Text string.
        /// </summary>
        [OperationContract]
        MobileResponse GetMobileSchema(MessagePrincipalHeader request);

        [OperationContract]
        MobileResponse GetMobileManifest(MessagePrincipalHeader request);

        [OperationContract]
        MobileResponse GetMobileMappings(MessagePrincipalHeader request);

        [OperationContract]
        MobileResponse GetMobileManifestForUser(UserRequest request);

        [OperationContract]
        TargetListResponse TargetGetListOfGivenType(TargetTypeRequest request);

        [OperationContract]
        TargetListResponse TargetGetListOfGivenTypeForRoles(TargetTypeRolesRequest request);

        /// <summary>
        /// The three access checks share UserAccessRequest and UserAccessResponse. The contract
        /// does not fix which of UserID, FeatureID and TargetType each one reads, and every answer
        /// is a single HasAccess flag.
        /// </summary>
        [OperationContract]
        UserAccessResponse HasUserAccessToTarget(UserAccessRequest request);

        [OperationContract]
        UserAccessResponse HasUserAccessToTargetTypeAction(UserAccessRequest request);

        [OperationContract]
        UserAccessResponse HasUserAccessToFeature(UserAccessRequest request);

        [OperationContract]
        IMGetModelsResponse IMGetModels(IMGetModelsRequest request);

        [OperationContract]
        IMGetDataSourceInformationResponse IMGetDataSourceInformation(IMGetDataSourceInformationRequest request);

        /// <summary>
        /// Takes no request message, so no principal header is sent with this call.
        /// </summary>
        [OperationContract]
        SiteStatusResponse SiteInRestrictedMode();

        /// <summary>
        /// Shares KeepAliveRequest and KeepAliveResponse with ICompanySelector.KeepAlive.
        /// </summary>
        [OperationContract]
        KeepAliveResponse KeepAlive(KeepAliveRequest request);

        [OperationContract]
        GroupedFeatureResponse GetGroupedFeaturesForRoles(RoleNameListRequest request);

        [OperationContract]
        GroupedFeatureResponse GetGroupedFeaturesWithTargets(MessagePrincipalHeader request);

        [OperationContract]
        TargetListResponse GetFeatureTargetsForUser(MessagePrincipalHeader request);

        [OperationContract]
        TargetListResponse GetFeatureTargetsForRoles(TargetListRequest request);

        /// <summary>
        /// Takes a single Role string, while GetFeatureTargetsForRoles above takes a list of role
        /// names.
        /// </summary>
        [OperationContract]
        TargetListResponse GetFeatureTargetsForRoleType(TargetTypeRoleRequest request);

        /// <summary>
        /// This is still an operation of the contract, so the service must keep implementing it.
        /// The attribute only gives code that calls it a warning.
        /// </summary>
        [Obsolete("This method is not required any more, since the service addresses are already stored in the client config file")]
        [OperationContract]
        ServiceAddressResponse GetServiceAddress(ServiceAddressRequest request);

        /// <summary>
        /// Preferences are fetched by a PreferencesKey string. Saving sends a whole UserPreferences
        /// object and gets back a Version string.
        /// </summary>
        [OperationContract]
        GetUserPreferencesResponse GetUserPreferences(GetUserPreferencesRequest request);

        [OperationContract]
        SaveUserPreferencesResponse SaveUserPreferences(SaveUserPreferencesRequest request);

        [OperationContract]
        SessionStatusResponse GetSessionStatuses(SessionStatusRequest request);

        [OperationContract]
        ActiveUsersResponse GetActiveUsers(ActiveUsersRequest request);

        /// <summary>
        /// Spool operations. GetSpoolMetadata filters by user and company, plus an optional print
        /// status, date range and title. The update and delete requests identify an item only by an
        /// int ReportNumber, the same type that AddSpoolMetadata returns.
        /// </summary>
        [OperationContract]
        GetSpoolPathResponse GetSpoolPath(GetSpoolPathRequest request);

        [OperationContract]
        GetSpoolMetadataResponse GetSpoolMetadata(GetSpoolMetadataRequest request);

        [OperationContract]
        AddSpoolMetadataResponse AddSpoolMetadata(AddSpoolMetadataRequest request);

        /// <summary>
        /// NullResponse has no body members, so these calls get back an empty reply rather than
        /// none.
        /// </summary>
        [OperationContract]
        NullResponse UpdateSpoolMetadataPrintStatus(UpdateSpoolMetadataPrintStatusRequest request);

        [OperationContract]
        NullResponse DeleteSpoolMetadata(DeleteSpoolMetadataRequest request);

        [OperationContract]
        GetLoggingLevelsResponse GetLoggingLevels(MessagePrincipalHeader request);

        /// <summary>
        /// Only GetPaymentURL adds a TransactionType. The other three payment lookups send just a
        /// CompanyID.
        /// </summary>
        [OperationContract]
        GetPaymentURLResponse GetPaymentURL(GetPaymentURLForCompanyRequest request);

        [OperationContract]
        GetPaymentVendorNameResponse GetPaymentVendorName(GetPaymentForCompanyRequest request);

        [OperationContract]
        GetPaymentProviderNameResponse GetPaymentProviderName(GetPaymentForCompanyRequest request);

        [OperationContract]
        GetPaymentUseRepeatTransactionsResponse GetPaymentUseRepeatTransactions(GetPaymentForCompanyRequest request);

        [OperationContract]
        RequireClientLogonResponse RequireClientLogon(MessagePrincipalHeader request);

        [OperationContract]
        EmailConfigResponse GetEmailNotificationConfig(MessagePrincipalHeader request);

        [OperationContract]
        RemoteAuthorisationConfigResponse GetRemoteAuthorisationConfig(MessagePrincipalHeader request);

        [OperationContract]
        POPEmailNotificationResponse POPEmailNotificationEnabled(MessagePrincipalHeader request);

        [OperationContract]
        GetSessionContextDataResponse GetSessionContextData(MessagePrincipalHeader request);

        /// <summary>
        /// One reply returns both the access answer and two identity strings.
        /// </summary>
        [OperationContract]
        VerifyServerAccessResponse VerifyServerAccess(VerifyServerAccessRequest request);

        /// <summary>
        /// Favourites are keyed by long IDs, while the navigation items below use Guid IDs, so the
        /// two request families do not share keys.
        /// </summary>
        [OperationContract]
        FavouriteListResponse GetFavourites(FavouriteListRequest request);

        [OperationContract]
        DeleteFavouriteResponse DeleteFavourite(DeleteFavouriteRequest request);

        [OperationContract]
        AddFolderToFavouritesResponse AddFolderToFavourites(AddFolderToFavouritesRequest request);

        [OperationContract]
        AddFavouriteResponse AddFavourite(AddFavouriteRequest request);

        /// <summary>
        /// Sends a list of favourites and gets a list of the same type back.
        /// </summary>
        [OperationContract]
        UpdateFavouritesResponse UpdateFavourites(UpdateFavouritesRequest request);

        /// <summary>
        /// Both navigation reads share NavigationItemListRequest, including its ReturnSearchTags
        /// flag and UITypeEnum.
        /// </summary>
        [OperationContract]
        NavigationItemListResponse GetNavigationItems(NavigationItemListRequest request);

        [OperationContract]
        NavigationItemListResponse GetNavigationItemsTopLevel(NavigationItemListRequest request);

        [OperationContract]
        DeleteNavigationItemResponse DeleteNavigationItem(DeleteNavigationItemRequest request);

        [OperationContract]
        AddFolderToNavigationCentreResponse AddFolderToNavigationCentre(AddFolderToNavigationCentreRequest request);

        [OperationContract]
        AddNavigationItemResponse AddNavigationItem(AddNavigationItemRequest request);

        /// <summary>
        /// Returns void, but IsOneWay is not set, so the caller still waits for an empty reply and
        /// still receives faults.
        /// </summary>
        [OperationContract]
        void RevertToDefaultNavigationItems(MessagePrincipalHeader request);

        [OperationContract]
        UpdateNavigationItemsResponse UpdateNavigationItems(UpdateNavigationItemsRequest request);

        [OperationContract]
        AnalyticsTrackingConfigurationResponse GetTrackingConfiguration(MessagePrincipalHeader request);

        [OperationContract]
        InstallationTypeResponse GetInstallationType(MessagePrincipalHeader request);

        [OperationContract]
        GetLatestSurveyForUserResponse GetLatestSurveyForUser(MessagePrincipalHeader request);

        /// <summary>
        /// DeferSurvey sends only the header, while CompleteSurvey names the survey by a URL
        /// string.
        /// </summary>
        [OperationContract]
        NullResponse DeferSurvey(MessagePrincipalHeader request);

        [OperationContract]
        NullResponse CompleteSurvey(CompleteSurveyRequest request);

        [OperationContract]
        GetDiscoverabilityMessagesForUserResponse GetDiscoverabilityMessagesForUser(MessagePrincipalHeader request);

        /// <summary>
        /// Sends one int UndiscoveredFeatureID and gets an empty reply.
        /// </summary>
        [OperationContract]
        NullResponse SetDiscoverabilityMessageSeen(SetDiscoverabilityMessageSeenRequest r);

        /// <summary>
        /// Both calls name the lock by a LockType string. Acquiring reports Success plus a Message,
        /// and releasing reports only Success.
        /// </summary>
        [OperationContract]
        AcquireLockResponse AcquireLock(AcquireLockRequest request);

        [OperationContract]
        ReleaseLockResponse ReleaseLock(ReleaseLockRequest request);

        /// <summary>
        /// Carries the UserID and the Flag value to set, and returns an empty reply.
        /// </summary>
        [OperationContract]
        NullResponse UserChangeIsMarketingEnabledFlag(UserFlagEnableRequest request);

        [OperationContract]
        GetThirdPartyAddOnsResponse GetThirdPartyAddOns(MessagePrincipalHeader request);

        [OperationContract]
        GetPaymentCloudOrganisationResponse GetPaymentCloudOrganisation(MessagePrincipalHeader request);

        [OperationContract]
        GetPowerBIThumbprintsResponse GetPowerBIThumbprints(MessagePrincipalHeader request);

        /// <summary>
        /// These three VAT lookups send only the header. Their answers are a flag, a single box
        /// name and a list of label strings.
        /// </summary>
        [OperationContract]
        IsPostponedVATEnabledResponse IsPostponedVATEnabled(MessagePrincipalHeader request);

        [OperationContract]
        GetIrishVAT3PA1BoxNameResponse GetIrishVAT3PA1BoxName(MessagePrincipalHeader request);

        [OperationContract]
        GetUKVATReturnLabelsResponse GetUKVATReturnLabels(MessagePrincipalHeader request);
    }
}
