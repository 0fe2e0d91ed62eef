/*
 * Request and response message contracts of ISystemAdminClient. Each request subclasses
 * MessagePrincipalHeader and adds its inputs as body members, while each response is a plain class
 * whose body members are the results. Only properties marked MessageBodyMember travel. With no
 * Order set, they are written in alphabetical order inside a wrapper element named after the
 * class. Requests with no members of their own, such as CompanySelectRequest, IMGetModelsRequest
 * and GetSpoolPathRequest, send only the principal header.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using CalbeLor.Admin.Common;
using CalbeLor.Admin.Common.DTO;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBLayer.SAA;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Messaging;
using CalbeLorAdmin.DBSchema.RemoteAuthorisation;
using Sage.Common.Contracts;
using Sage.Web.Common.Contracts;

namespace CalbeLor.Admin.Contracts
{
    // The messages of ISystemAdminClient. A request's SOAP header carries the caller's principal
    // (MessagePrincipalHeader); its values travel in the body.

    [MessageContract]
    public class CompanySelectRequest : MessagePrincipalHeader
    {
    }

    [MessageContract]
    public class CompanySelectResponse
    {
        /// <summary>
        /// Keeps an explicit parameterless constructor, because declaring the message constructor
        /// removes the one C# would otherwise supply. The other responses with a value constructor
        /// do the same.
        /// </summary>
        public CompanySelectResponse()
        {
        }

        public CompanySelectResponse(string message)
        {
            Message = message;
        }

        [MessageBodyMember]
        public string Message { get; set; }
    }

    [MessageContract]
    public class UserListResponse
    {
        /// <summary>
        /// A null Users list and an empty one differ on the wire: null is sent as a nil element,
        /// and empty as an element with no items.
        /// </summary>
        [MessageBodyMember]
        public List<SAAUser> Users { get; set; }
    }

    [MessageContract]
    public class RoleListResponse
    {
        [MessageBodyMember]
        public List<SAARole> Roles { get; set; }
    }

    [MessageContract]
    public class FeatureGuidRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// The GUID travels as a string, so the contract does not check its format.
        /// DeleteNavigationItemRequest, by contrast, uses System.Guid.
        /// </summary>
        [MessageBodyMember]
        public string Guid { get; set; }
    }

    [MessageContract]
    public class FeatureGuidsRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public List<string> Guids { get; set; }
    }

    [MessageContract]
    public class TargetResponse
    {
        [MessageBodyMember]
        public SAATarget Target { get; set; }
    }

    [MessageContract]
    public class TargetListResponse
    {
        [MessageBodyMember]
        public List<SAATarget> Targets { get; set; }
    }

    [MessageContract]
    public class FeatureListRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// Despite the name, the IDs are strings, not ints.
        /// </summary>
        [MessageBodyMember]
        public List<string> IDs { get; set; }
    }

    [MessageContract]
    public class FeatureListResponse
    {
        [MessageBodyMember]
        public List<SAAFeature> Features { get; set; }
    }

    /// <summary>
    /// Wire order of the body is RoleID, SourceEnum, WorkspaceID, WorkspaceName.
    /// </summary>
    [MessageContract]
    public class FeatureCreateForWorkspaceRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string WorkspaceID { get; set; }

        [MessageBodyMember]
        public string WorkspaceName { get; set; }

        [MessageBodyMember]
        public int RoleID { get; set; }

        [MessageBodyMember]
        public FeatureSourceEnum SourceEnum { get; set; }
    }

    [MessageContract]
    public class FeatureCreateForWorkspaceResponse
    {
        /// <summary>
        /// A new response starts with an empty Errors list, so the service can add messages without
        /// creating the list first.
        /// </summary>
        public FeatureCreateForWorkspaceResponse()
        {
            Errors = new List<string>();
        }

        [MessageBodyMember]
        public bool Success { get; set; }

        [MessageBodyMember]
        public List<string> Errors { get; set; }
    }

    [MessageContract]
    public class UserRolesRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// Int members such as UserID are never absent. Left unset they carry 0, which is sent like
        /// any other value.
        /// </summary>
        [MessageBodyMember]
        public int UserID { get; set; }
    }

    [MessageContract]
    public class RoleUsersRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int RoleID { get; set; }
    }

    [MessageContract]
    public class CompanyUserListRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int CompanyID { get; set; }
    }

    [MessageContract]
    public class UserRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int UserID { get; set; }
    }

    [MessageContract]
    public class UserResponse
    {
        [MessageBodyMember]
        public SAAUser User { get; set; }
    }

    [MessageContract]
    public class UserListRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public List<int> UserIDs { get; set; }
    }

    [MessageContract]
    public class FeatureRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int ID { get; set; }
    }

    [MessageContract]
    public class FeatureResponse
    {
        [MessageBodyMember]
        public SAAFeature Feature { get; set; }
    }

    /// <summary>
    /// One type serves the schema, manifest, mappings and per-user manifest operations, so Text
    /// holds whatever string each produces.
    /// </summary>
    [MessageContract]
    public class MobileResponse
    {
        [MessageBodyMember]
        public string Text { get; set; }
    }

    [MessageContract]
    public class TargetTypeRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public TargetType TargetType { get; set; }
    }

    /// <summary>
    /// Roles holds role names as strings, while TargetTypeRoleRequest below carries a single Role.
    /// </summary>
    [MessageContract]
    public class TargetTypeRolesRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public TargetType TargetType { get; set; }

        [MessageBodyMember]
        public List<string> Roles { get; set; }
    }

    /// <summary>
    /// One request type serves three access checks. Members an operation does not need are still
    /// sent, with their default values.
    /// </summary>
    [MessageContract]
    public class UserAccessRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int UserID { get; set; }

        [MessageBodyMember]
        public string FeatureID { get; set; }

        [MessageBodyMember]
        public TargetType TargetType { get; set; }
    }

    [MessageContract]
    public class UserAccessResponse
    {
        [MessageBodyMember]
        public bool HasAccess { get; set; }
    }

    [MessageContract]
    public class IMGetModelsRequest : MessagePrincipalHeader
    {
    }

    [MessageContract]
    public class IMGetModelsResponse
    {
        [MessageBodyMember]
        public List<IMModelInfo> Models { get; set; }
    }

    /// <summary>
    /// Wire order is CompanyNumber, then ModelName.
    /// </summary>
    [MessageContract]
    public class IMGetDataSourceInformationRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string ModelName { get; set; }

        [MessageBodyMember]
        public int CompanyNumber { get; set; }
    }

    [MessageContract]
    public class IMGetDataSourceInformationResponse
    {
        [MessageBodyMember]
        public IMDataSourceInformation Info { get; set; }
    }

    [MessageContract]
    public class SiteStatusResponse
    {
        [MessageBodyMember]
        public bool Restricted { get; set; }
    }

    [MessageContract]
    public class RoleNameListRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public List<string> RoleNames { get; set; }
    }

    /// <summary>
    /// The three lists are separate body members in one reply, not nested inside each other.
    /// </summary>
    [MessageContract]
    public class GroupedFeatureResponse
    {
        [MessageBodyMember]
        public List<SAAFeature> Features { get; set; }

        [MessageBodyMember]
        public List<SAAGroup> Groups { get; set; }

        [MessageBodyMember]
        public List<SAAGroupFeatureRelation> Relations { get; set; }
    }

    [MessageContract]
    public class TargetListRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public List<string> Roles { get; set; }
    }

    [MessageContract]
    public class TargetTypeRoleRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string Role { get; set; }

        [MessageBodyMember]
        public TargetType TargetType { get; set; }
    }

    /// <summary>
    /// Serves only the obsolete GetServiceAddress operation, and is needed as long as that
    /// operation stays in the contract.
    /// </summary>
    [MessageContract]
    public class ServiceAddressRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public ServiceTypeEnum ServiceType { get; set; }
    }

    [MessageContract]
    public class ServiceAddressResponse
    {
        public ServiceAddressResponse()
        {
        }

        public ServiceAddressResponse(string serviceAddress)
        {
            ServiceAddress = serviceAddress;
        }

        [MessageBodyMember]
        public string ServiceAddress { get; set; }
    }

    [MessageContract]
    public class GetUserPreferencesRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string PreferencesKey { get; set; }
    }

    [MessageContract]
    public class GetUserPreferencesResponse
    {
        [MessageBodyMember]
        public UserPreferences Preferences { get; set; }
    }

    [MessageContract]
    public class SaveUserPreferencesRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public UserPreferences Preferences { get; set; }
    }

    [MessageContract]
    public class SaveUserPreferencesResponse
    {
        [MessageBodyMember]
        public string Version { get; set; }
    }

    [MessageContract]
    public class SessionStatusRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// Asks for the statuses of a batch of session ids in one call.
        /// </summary>
        [MessageBodyMember]
        public List<string> SessionIds { get; set; }
    }

    [MessageContract]
    public class SessionStatusResponse
    {
        public SessionStatusResponse()
        {
        }

        /// <summary>
        /// Stores the given list reference, so later changes to that list show in this response.
        /// </summary>
        public SessionStatusResponse(List<SessionStatus> sessionStatuses)
        {
            SessionStatuses = sessionStatuses;
        }

        [MessageBodyMember]
        public List<SessionStatus> SessionStatuses { get; set; }
    }

    [MessageContract]
    public class ActiveUsersRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int CompanyId { get; set; }
    }

    [MessageContract]
    public class ActiveUsersResponse
    {
        public ActiveUsersResponse()
        {
        }

        public ActiveUsersResponse(List<ActiveUser> activeUsers)
        {
            ActiveUsers = activeUsers;
        }

        [MessageBodyMember]
        public List<ActiveUser> ActiveUsers { get; set; }
    }

    [MessageContract]
    public class GetSpoolPathRequest : MessagePrincipalHeader
    {
    }

    [MessageContract]
    public class GetSpoolPathResponse
    {
        [MessageBodyMember]
        public string SpoolPath { get; set; }
    }

    [MessageContract]
    public class GetSpoolMetadataRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int UserID { get; set; }

        [MessageBodyMember]
        public int CompanyID { get; set; }

        /// <summary>
        /// The nullable members can be left unset, unlike UserID and CompanyID, which always carry
        /// a value, 0 if unset. Wire order is CompanyID, DateFrom, DateTo, PrintStatus, Title,
        /// UserID.
        /// </summary>
        [MessageBodyMember]
        public bool? PrintStatus { get; set; }

        [MessageBodyMember]
        public DateTime? DateFrom { get; set; }

        [MessageBodyMember]
        public DateTime? DateTo { get; set; }

        [MessageBodyMember]
        public string Title { get; set; }
    }

    [MessageContract]
    public class GetSpoolMetadataResponse
    {
        [MessageBodyMember]
        public List<SpoolMetadataItem> Metadata { get; set; }
    }

    [MessageContract]
    public class AddSpoolMetadataRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public SpoolMetadataItem Metadata { get; set; }
    }

    [MessageContract]
    public class AddSpoolMetadataResponse
    {
        /// <summary>
        /// The int that identifies the added spool item, the same type that the update and delete
        /// requests send back.
        /// </summary>
        [MessageBodyMember]
        public int ReportNumber { get; set; }
    }

    [MessageContract]
    public class UpdateSpoolMetadataPrintStatusRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int ReportNumber { get; set; }
    }

    [MessageContract]
    public class DeleteSpoolMetadataRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int ReportNumber { get; set; }
    }

    /// <summary>
    /// Has no body members, so the reply body is an empty wrapper. Several operations return it
    /// instead of void.
    /// </summary>
    [MessageContract]
    public class NullResponse
    {
    }

    [MessageContract]
    public class GetLoggingLevelsResponse
    {
        [MessageBodyMember]
        public List<int> LoggingLevels { get; set; }
    }

    /// <summary>
    /// Wire order is CompanyID, then TransactionType, which the contract types only as a plain int.
    /// </summary>
    [MessageContract]
    public class GetPaymentURLForCompanyRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int CompanyID { get; set; }

        [MessageBodyMember]
        public int TransactionType { get; set; }
    }

    [MessageContract]
    public class GetPaymentForCompanyRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int CompanyID { get; set; }
    }

    [MessageContract]
    public class GetPaymentURLResponse
    {
        [MessageBodyMember]
        public string PaymentURL { get; set; }
    }

    [MessageContract]
    public class GetPaymentVendorNameResponse
    {
        [MessageBodyMember]
        public string PaymentVendorName { get; set; }
    }

    [MessageContract]
    public class GetPaymentProviderNameResponse
    {
        [MessageBodyMember]
        public string PaymentProviderName { get; set; }
    }

    [MessageContract]
    public class GetPaymentUseRepeatTransactionsResponse
    {
        [MessageBodyMember]
        public bool UseRepeatTransactions { get; set; }
    }

    [MessageContract]
    public class RequireClientLogonResponse
    {
        [MessageBodyMember]
        public bool Flag { get; set; }
    }

    [MessageContract]
    public class EmailConfigResponse
    {
        [MessageBodyMember]
        public EmailServerConfiguration Data { get; set; }
    }

    [MessageContract]
    public class RemoteAuthorisationConfigResponse
    {
        [MessageBodyMember]
        public RemoteAuthorisationConfig Data { get; set; }
    }

    [MessageContract]
    public class POPEmailNotificationResponse
    {
        [MessageBodyMember]
        public bool Enabled { get; set; }
    }

    [MessageContract]
    public class VerifyServerAccessRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string ServerName { get; set; }

        [MessageBodyMember]
        public List<string> RequiredRoles { get; set; }
    }

    /// <summary>
    /// Wire order is HasAccess, SecureServicesIdentity, StandardServicesIdentity.
    /// </summary>
    [MessageContract]
    public class VerifyServerAccessResponse
    {
        [MessageBodyMember]
        public bool HasAccess { get; set; }

        [MessageBodyMember]
        public string SecureServicesIdentity { get; set; }

        [MessageBodyMember]
        public string StandardServicesIdentity { get; set; }
    }

    [MessageContract]
    public class FavouriteListRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int UserID { get; set; }
    }

    [MessageContract]
    public class FavouriteListResponse
    {
        [MessageBodyMember]
        public List<SAAFavourite> Favourites { get; set; }
    }

    [MessageContract]
    public class DeleteFavouriteRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// Favourites are keyed by long, and navigation items by Guid.
        /// </summary>
        [MessageBodyMember]
        public long FavouriteID { get; set; }
    }

    [MessageContract]
    public class DeleteFavouriteResponse
    {
        [MessageBodyMember]
        public bool DeletionSuccessful { get; set; }
    }

    [MessageContract]
    public class AddFolderToFavouritesRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string FolderName { get; set; }

        /// <summary>
        /// A null ParentFavouriteID sends no parent. IndexPosition is always sent, 0 if unset.
        /// </summary>
        [MessageBodyMember]
        public long? ParentFavouriteID { get; set; }

        [MessageBodyMember]
        public int UserID { get; set; }

        [MessageBodyMember]
        public int IndexPosition { get; set; }
    }

    [MessageContract]
    public class AddFolderToFavouritesResponse
    {
        [MessageBodyMember]
        public SAAFavourite Favourite { get; set; }
    }

    [MessageContract]
    public class AddFavouriteRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string Action { get; set; }

        [MessageBodyMember]
        public string Title { get; set; }

        /// <summary>
        /// Reuses the TargetType enum to give the kind of the favourite being added.
        /// </summary>
        [MessageBodyMember]
        public TargetType FavouriteType { get; set; }

        [MessageBodyMember]
        public int UserID { get; set; }

        [MessageBodyMember]
        public long? ParentFavouriteID { get; set; }

        [MessageBodyMember]
        public int IndexPosition { get; set; }
    }

    [MessageContract]
    public class AddFavouriteResponse
    {
        [MessageBodyMember]
        public SAAFavourite Favourite { get; set; }
    }

    [MessageContract]
    public class UpdateFavouritesRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public List<SAAFavourite> Favourites { get; set; }
    }

    [MessageContract]
    public class UpdateFavouritesResponse
    {
        [MessageBodyMember]
        public List<SAAFavourite> Favourites { get; set; }
    }

    [MessageContract]
    public class NavigationItemListRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int UserID { get; set; }

        /// <summary>
        /// These two members let one request type serve both the full and the top-level navigation
        /// reads.
        /// </summary>
        [MessageBodyMember]
        public bool ReturnSearchTags { get; set; }

        [MessageBodyMember]
        public UITypeEnum UITypeEnum { get; set; }
    }

    [MessageContract]
    public class NavigationItemListResponse
    {
        [MessageBodyMember]
        public List<SAANavigationItem> NavigationItems { get; set; }
    }

    [MessageContract]
    public class DeleteNavigationItemRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// A Guid value is always well formed, unlike the string GUIDs elsewhere in this file.
        /// </summary>
        [MessageBodyMember]
        public Guid NavigationItemID { get; set; }
    }

    [MessageContract]
    public class DeleteNavigationItemResponse
    {
        [MessageBodyMember]
        public bool DeletionSuccessful { get; set; }
    }

    [MessageContract]
    public class AddFolderToNavigationCentreRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string FolderName { get; set; }

        /// <summary>
        /// An optional parent, like ParentFavouriteID, but keyed by Guid.
        /// </summary>
        [MessageBodyMember]
        public Guid? ParentNavigationItemID { get; set; }

        [MessageBodyMember]
        public bool MenuEdit { get; set; }
    }

    [MessageContract]
    public class AddFolderToNavigationCentreResponse
    {
        [MessageBodyMember]
        public SAANavigationItem NavigationItem { get; set; }
    }

    [MessageContract]
    public class AddNavigationItemRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// The whole item is sent in, and AddNavigationItemResponse returns an SAANavigationItem
        /// separately.
        /// </summary>
        [MessageBodyMember]
        public SAANavigationItem NavigationItemToAdd { get; set; }
    }

    [MessageContract]
    public class AddNavigationItemResponse
    {
        [MessageBodyMember]
        public SAANavigationItem NavigationItem { get; set; }
    }

    [MessageContract]
    public class UpdateNavigationItemsRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// Request and response carry the same list type.
        /// </summary>
        [MessageBodyMember]
        public List<SAANavigationItem> NavigationItems { get; set; }
    }

    [MessageContract]
    public class UpdateNavigationItemsResponse
    {
        [MessageBodyMember]
        public List<SAANavigationItem> NavigationItems { get; set; }
    }

    [MessageContract]
    public class AnalyticsTrackingConfigurationResponse
    {
        public AnalyticsTrackingConfigurationResponse()
        {
        }

        public AnalyticsTrackingConfigurationResponse(SAAAnalyticsTrackingConfig configuration)
        {
            Configuration = configuration;
        }

        [MessageBodyMember]
        public SAAAnalyticsTrackingConfig Configuration { get; set; }
    }

    [MessageContract]
    public class InstallationTypeResponse
    {
        public InstallationTypeResponse()
        {
        }

        public InstallationTypeResponse(string installationType)
        {
            InstallationType = installationType;
        }

        [MessageBodyMember]
        public string InstallationType { get; set; }
    }

    [MessageContract]
    public class GetLatestSurveyForUserResponse
    {
        public GetLatestSurveyForUserResponse()
        {
        }

        public GetLatestSurveyForUserResponse(string surveyURL)
        {
            SurveyURL = surveyURL;
        }

        /// <summary>
        /// The survey is identified by a URL string, the same form CompleteSurveyRequest sends
        /// back.
        /// </summary>
        [MessageBodyMember]
        public string SurveyURL { get; set; }
    }

    [MessageContract]
    public class CompleteSurveyRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string SurveyURL { get; set; }
    }

    [MessageContract]
    public class GetDiscoverabilityMessagesForUserResponse
    {
        [MessageBodyMember]
        public List<SAADiscoverabilityMessage> Messages { get; set; }
    }

    [MessageContract]
    public class SetDiscoverabilityMessageSeenRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int UndiscoveredFeatureID { get; set; }
    }

    [MessageContract]
    public class AcquireLockRequest : MessagePrincipalHeader
    {
        /// <summary>
        /// The lock is named by a free-form string, and nothing in the contract limits its values.
        /// </summary>
        [MessageBodyMember]
        public string LockType { get; set; }
    }

    [MessageContract]
    public class AcquireLockResponse
    {
        [MessageBodyMember]
        public bool Success { get; set; }

        [MessageBodyMember]
        public string Message { get; set; }
    }

    [MessageContract]
    public class ReleaseLockRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public string LockType { get; set; }
    }

    [MessageContract]
    public class ReleaseLockResponse
    {
        [MessageBodyMember]
        public bool Success { get; set; }
    }

    [MessageContract]
    public class UserFlagEnableRequest : MessagePrincipalHeader
    {
        [MessageBodyMember]
        public int UserID { get; set; }

        /// <summary>
        /// The value to set for the user named by UserID.
        /// </summary>
        [MessageBodyMember]
        public bool Flag { get; set; }
    }

    [MessageContract]
    public class GetThirdPartyAddOnsResponse
    {
        [MessageBodyMember]
        public List<AddOnInfo> AddOnInfos { get; set; }
    }

    [MessageContract]
    public class GetPaymentCloudOrganisationResponse
    {
        /// <summary>
        /// Wire order is PaymentCloudAdminEmail, then PaymentCloudOrganisationID.
        /// </summary>
        [MessageBodyMember]
        public string PaymentCloudOrganisationID { get; set; }

        [MessageBodyMember]
        public string PaymentCloudAdminEmail { get; set; }
    }

    [MessageContract]
    public class GetPowerBIThumbprintsResponse
    {
        [MessageBodyMember]
        public SAAThumbprints Thumbprints { get; set; }
    }

    [MessageContract]
    public class IsPostponedVATEnabledResponse
    {
        [MessageBodyMember]
        public bool IsEnabled { get; set; }
    }

    [MessageContract]
    public class GetIrishVAT3PA1BoxNameResponse
    {
        [MessageBodyMember]
        public string IrishVAT3PA1BoxName { get; set; }
    }

    [MessageContract]
    public class GetUKVATReturnLabelsResponse
    {
        /// <summary>
        /// A null list and an empty list of labels arrive differently, as with the other list
        /// members.
        /// </summary>
        [MessageBodyMember]
        public List<string> UKVATReturnLabels { get; set; }
    }
}
