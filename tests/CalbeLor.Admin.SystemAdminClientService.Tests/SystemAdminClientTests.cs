/*
 * Drives the admin client service end to end through the example host's channel, shared by every
 * test of this class through the fixture. Each test seeds its own users, sessions, companies,
 * roles and features with the ExampleHost helpers. IDs and names come from fresh GUIDs, so data
 * left by other tests or runs can't change the results. Requests carry the caller's session
 * through With or Header, and a GUID that was never inserted stands for an unknown session. Where
 * the service's effect isn't visible in a reply, the test reads the table directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using CalbeLor.Admin.Common;
using CalbeLor.Admin.Common.DTO;
using CalbeLor.Admin.Contracts;
using CalbeLorAdmin.DBSchema;
using Sage.Common.Contracts;
using Sage.Web.Common.Contracts;
using Xunit;
using static CalbeLor.Admin.SystemAdminClientService.Tests.ExampleHost;

namespace CalbeLor.Admin.SystemAdminClientService.Tests
{
    /// <summary>The admin client service's jobs, called through a client channel on the example host.</summary>
    public class SystemAdminClientTests : IClassFixture<ExampleHost>
    {
        private readonly ISystemAdminClient client;

        public SystemAdminClientTests(ExampleHost host)
        {
            client = host.Client;
        }

        private static string NewID()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>The site parameter as a flag ("1" or "true"), read straight from the database.</summary>
        private static bool Flag(string name)
        {
            // Convert.ToString turns a missing parameter (null) into an empty string, so the flag
            // is then false. Examples: "1" or "TRUE" give true; "0" or no row give false.
            string value = Convert.ToString(Scalar("SELECT ParameterValue FROM tblParameters WHERE ParameterName = @p0", name));
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void Sessions_are_kept_alive_and_read_and_connecting_a_company_is_refused_by_the_licence()
        {
            string session = NewID();
            int user = User(session);
            int company = Company();
            // Links the session to the company, so that the context data and the active-users list
            // below report that company.
            Scalar("UPDATE tblSessionInfo SET CompanyID = @p0 WHERE SessionID = @p1", company, session);

            Assert.True(client.KeepAlive(With(new KeepAliveRequest { AuthenticationTicket = session }, session)).IsAlive);
            // The principal's session is valid here, but the ticket is an unknown GUID. IsAlive
            // follows the AuthenticationTicket, not the principal.
            Assert.False(client.KeepAlive(With(new KeepAliveRequest { AuthenticationTicket = NewID() }, session)).IsAlive);
            var context = client.GetSessionContextData(Header(session)).SessionContextData;
            Assert.Equal(user, context.UserID);
            Assert.Equal(company, context.CompanyID);
            // An unknown session gets a null context rather than a fault.
            Assert.Null(client.GetSessionContextData(Header(NewID())).SessionContextData);
            // Single holds because the company is new and only this session was linked to it.
            Assert.Equal(session, client.GetActiveUsers(With(new ActiveUsersRequest { CompanyId = company }, session)).ActiveUsers.Single().SessionID);
            // The expected values are read from tblParameters, so these assertions hold whatever
            // the site has configured.
            Assert.Equal(Flag("RequireClientLogon"), client.RequireClientLogon(Header(session)).Flag);
            Assert.Equal(Flag("SiteRestrictedMode"), client.SiteInRestrictedMode().Restricted);

            // This request sends Computer but no IPAddress. The refusal is still expected to come
            // from the licence.
            var fault = Assert.Throws<FaultException>(() => client.ConnectCompany(With(new ConnectRequest { CompanyID = company, Computer = "PC1" }, session)));
            Assert.Contains("licence", fault.Message);
        }

        [Fact]
        public void Directory_lists_users_companies_and_roles_and_who_belongs_where()
        {
            string session = NewID();
            int member = User(session);
            int other = User();
            int company = Company();
            Scalar("INSERT INTO refUserCompany (UserID, CompanyID) VALUES (@p0, @p1)", member, company);
            string roleName = "Role " + NewID();
            int role = (int)Scalar("INSERT INTO tblRole (RoleName) VALUES (@p0) RETURNING RoleID", roleName);
            Scalar("INSERT INTO refUserRole (UserID, RoleID) VALUES (@p0, @p1)", member, role);

            // The other user has no session and no company, yet GetUsers is expected to list it.
            Assert.Contains(client.GetUsers(Header(session)).Users, u => u.UserID == other);
            Assert.Contains(client.GetAllCompanies(Header(session)).Companies, c => c.CompanyNo == company);
            Assert.Contains(client.GetCompanies(Header(session)).Companies, c => c.CompanyNo == company);
            Assert.Contains(client.GetRoles(Header(session)).Roles, r => r.RoleName == roleName);
            // Assert.Equal on sequences checks both content and order. The role is new, so its
            // only user is member.
            Assert.Equal(new[] { member }, client.GetUsersForRole(With(new RoleUsersRequest { RoleID = role }, session)).Users.Select(u => u.UserID));
            Assert.Equal(new[] { roleName }, client.GetRolesForUser(With(new UserRolesRequest { UserID = member }, session)).Roles.Select(r => r.RoleName));
            var companyUsers = client.GetUsersForCompany(With(new CompanyUserListRequest { CompanyID = company }, session)).Users.Select(u => u.UserID).ToList();
            Assert.Contains(member, companyUsers);
            // Only member was linked through refUserCompany, so the other user must be absent from
            // the company's users.
            Assert.DoesNotContain(other, companyUsers);
            Assert.Equal("Test user", client.GetUserById(With(new UserRequest { UserID = member }, session)).User.UserName);
            // An ID with no user gives a null User rather than a fault.
            Assert.Null(client.GetUserById(With(new UserRequest { UserID = -5 }, session)).User);
            // The request lists other first, yet member is expected first. Member was inserted
            // first, so this expects the result ordered by UserID, not by the order of the
            // request.
            Assert.Equal(new[] { member, other }, client.GetUsersByIds(With(new UserListRequest { UserIDs = new List<int> { other, member } }, session)).Users.Select(u => u.UserID));
        }

        [Fact]
        public void Authorisation_follows_the_roles_features_are_assigned_to()
        {
            string session = NewID();
            int user = User(session);
            int outsider = User();
            string roleName = "Role " + NewID(), featureGuid = NewID(), targetGuid = NewID(), action = "Form" + NewID();
            int role = (int)Scalar("INSERT INTO tblRole (RoleName) VALUES (@p0) RETURNING RoleID", roleName);
            Scalar("INSERT INTO refUserRole (UserID, RoleID) VALUES (@p0, @p1)", user, role);
            int feature = (int)Scalar("INSERT INTO tblFeature (FeatureGUID, FeatureName, FeatureFeatureSourceID) VALUES (@p0, 'Feature', 1) RETURNING FeatureID", featureGuid);
            Scalar("INSERT INTO tblFeatureTarget (FeatureTargetFeatureID, FeatureTargetFeatureTargetType, FeatureTargetGUID, FeatureTargetName, FeatureTargetAction) VALUES (@p0, 1, @p1, 'Target', @p2)", feature, targetGuid, action);
            Scalar("INSERT INTO refRoleFeature (RoleID, FeatureID) VALUES (@p0, @p1)", role, feature);
            int group = (int)Scalar("INSERT INTO tblFeatureGroup (FeatureGroupName) VALUES ('Group') RETURNING FeatureGroupID");
            Scalar("INSERT INTO refFeatureGroupFeature (FeatureGroupID, FeatureID) VALUES (@p0, @p1)", group, feature);

            Assert.Equal(new[] { roleName }, client.GetRolesAuthorisedForFeature(With(new FeatureGuidRequest { Guid = featureGuid }, session)).Roles.Select(r => r.RoleName));
            // Target access is asked by the target's GUID, sent in the FeatureID field. The
            // outsider has no role, so it gets false.
            Assert.True(client.HasUserAccessToTarget(With(new UserAccessRequest { UserID = user, FeatureID = targetGuid }, session)).HasAccess);
            Assert.False(client.HasUserAccessToTarget(With(new UserAccessRequest { UserID = outsider, FeatureID = targetGuid }, session)).HasAccess);
            Assert.True(client.HasUserAccessToTargetTypeAction(With(new UserAccessRequest { UserID = user, TargetType = TargetType.Form, FeatureID = action }, session)).HasAccess);
            Assert.False(client.HasUserAccessToTargetTypeAction(With(new UserAccessRequest { UserID = user, TargetType = TargetType.Report, FeatureID = action }, session)).HasAccess);
            Assert.True(client.HasUserAccessToFeature(With(new UserAccessRequest { UserID = user, FeatureID = featureGuid }, session)).HasAccess);
            // Only the header is sent, so the user is the one behind the session. Its single role
            // yields exactly the one target.
            Assert.Equal(new[] { targetGuid }, client.GetFeatureTargetsForUser(Header(session)).Targets.Select(t => t.TargetGUID));
            Assert.Equal(new[] { targetGuid }, client.GetFeatureTargetsForRoles(With(new TargetListRequest { Roles = new List<string> { roleName } }, session)).Targets.Select(t => t.TargetGUID));
            Assert.Empty(client.GetFeatureTargetsForRoleType(With(new TargetTypeRoleRequest { Role = roleName, TargetType = TargetType.Report }, session)).Targets);
            GroupedFeatureResponse grouped = client.GetGroupedFeaturesForRoles(With(new RoleNameListRequest { RoleNames = new List<string> { roleName } }, session));
            // Features holds the role's feature. Relations holds its link to the group seeded
            // through refFeatureGroupFeature.
            Assert.Equal(feature, grouped.Features.Single().FeatureID);
            Assert.Equal(group, grouped.Relations.Single().GroupID);
        }

        [Fact]
        public void FeatureCreateForWorkspace_creates_feature_target_and_role_assignment_only_for_users_who_may_edit_workspaces()
        {
            string session = NewID(), refused = NewID(), roleName = "Role " + NewID(), workspace = NewID();
            User(session, canEditWorkspaces: 1);
            User(refused);
            Scalar("INSERT INTO tblRole (RoleName) VALUES (@p0)", roleName);
            // The role is inserted without RETURNING, so its ID is looked up by its unique name.
            int role = (int)Scalar("SELECT RoleID FROM tblRole WHERE RoleName = @p0", roleName);
            // The same request object serves both calls. With replaces its principal, so only the
            // caller's session differs between them.
            var request = new FeatureCreateForWorkspaceRequest { WorkspaceID = workspace, WorkspaceName = "Workspace " + workspace, RoleID = role, SourceEnum = FeatureSourceEnum.User2 };

            // The refused user was created with the default UserCanEditWorkspaces of 0. The
            // expected result is a failure that carries errors, not a fault.
            FeatureCreateForWorkspaceResponse notAllowed = client.FeatureCreateForWorkspace(With(request, refused));
            Assert.False(notAllowed.Success);
            Assert.NotEmpty(notAllowed.Errors);
            Assert.True(client.FeatureCreateForWorkspace(With(request, session)).Success);

            // Single requires that the successful call created exactly one target for the role.
            // Its action is the workspace ID plus ".xml", and its type is Workspace.
            SAATarget target = client.GetFeatureTargetsForRoles(With(new TargetListRequest { Roles = new List<string> { roleName } }, session)).Targets.Single();
            Assert.Equal(workspace + ".xml", target.Action);
            Assert.Equal(TargetType.Workspace, target.TargetType);
        }

        [Fact]
        public void Navigation_centre_and_favourites_are_added_reordered_deleted_and_reverted()
        {
            string session = NewID();
            int user = User(session);
            var folder = client.AddFolderToNavigationCentre(With(new AddFolderToNavigationCentreRequest { FolderName = "Folder " + NewID(), MenuEdit = true }, session)).NavigationItem;
            var web = new SAANavigationItem { NavigationItemID = Guid.NewGuid(), ParentNavigationItemID = folder.NavigationItemID, Title = "Web", ItemType = NavigationItemType.Item, WebURL = "http://127.0.0.1/web", PositionIndex = 1 };
            client.AddNavigationItem(With(new AddNavigationItemRequest { NavigationItemToAdd = web }, session));
            var navRequest = With(new NavigationItemListRequest { UserID = user, UITypeEnum = UITypeEnum.Web }, session);
            Assert.Contains(client.GetNavigationItems(navRequest).NavigationItems, i => i.NavigationItemID == web.NavigationItemID);
            Assert.Contains(client.GetNavigationItemsTopLevel(navRequest).NavigationItems, i => i.NavigationItemID == folder.NavigationItemID);
            navRequest.UITypeEnum = UITypeEnum.Desktop;
            Assert.DoesNotContain(client.GetNavigationItems(navRequest).NavigationItems, i => i.NavigationItemID == web.NavigationItemID);
            web.PositionIndex = 0;
            client.UpdateNavigationItems(With(new UpdateNavigationItemsRequest { NavigationItems = new List<SAANavigationItem> { web } }, session));
            // NavigationItemID is stored as text, so the Guid is passed as a string to read back
            // the new position.
            Assert.Equal(0, (int)Scalar("SELECT PositionIndex FROM tblNavigationItem WHERE NavigationItemID = @p0", web.NavigationItemID.ToString()));
            Assert.True(client.DeleteNavigationItem(With(new DeleteNavigationItemRequest { NavigationItemID = folder.NavigationItemID }, session)).DeletionSuccessful);
            // Deleting the folder is expected to remove its child as well. The missing row reads
            // back as null through Scalar.
            Assert.Null(Scalar("SELECT Title FROM tblNavigationItem WHERE NavigationItemID = @p0", web.NavigationItemID.ToString()));
            string original = Guid.NewGuid().ToString();
            Scalar("INSERT INTO tblOriginalNavigationItem (NavigationItemID, Title, ItemType) VALUES (@p0, 'Original', 0)", original);
            client.AddFolderToNavigationCentre(With(new AddFolderToNavigationCentreRequest { FolderName = "Mine" }, session));
            client.RevertToDefaultNavigationItems(Header(session));
            Assert.Equal("Original", Scalar("SELECT Title FROM tblNavigationItem WHERE NavigationItemID = @p0", original));
            // Removes only the seeded default, so that reverts in later runs don't bring it back.
            Scalar("DELETE FROM tblOriginalNavigationItem WHERE NavigationItemID = @p0", original);

            var first = client.AddFavourite(With(new AddFavouriteRequest { Action = "A1", Title = "First", FavouriteType = TargetType.Form, UserID = user }, session)).Favourite;
            var second = client.AddFavourite(With(new AddFavouriteRequest { Action = "A2", Title = "Second", FavouriteType = TargetType.Report, UserID = user }, session)).Favourite;
            var favFolder = client.AddFolderToFavourites(With(new AddFolderToFavouritesRequest { FolderName = "Favourites", UserID = user, IndexPosition = 0 }, session)).Favourite;
            client.AddFavourite(With(new AddFavouriteRequest { Action = "A3", Title = "Inside", UserID = user, ParentFavouriteID = favFolder.FavouriteID, IndexPosition = 0 }, session));
            // The expected order is the folder at position 0 first, then the two favourites in the
            // order they were added, and the folder's child last.
            Assert.Equal(new[] { "Favourites", "First", "Second", "Inside" }, client.GetFavourites(With(new FavouriteListRequest { UserID = user }, session)).Favourites.Select(f => f.Title));
            second.IndexPosition = 0;
            favFolder.IndexPosition = 2;
            client.UpdateFavourites(With(new UpdateFavouritesRequest { Favourites = new List<SAAFavourite> { second, favFolder } }, session));
            // A caller with an unknown session can't delete the favourite. The same delete then
            // succeeds for its owner's session.
            Assert.False(client.DeleteFavourite(With(new DeleteFavouriteRequest { FavouriteID = first.FavouriteID }, NewID())).DeletionSuccessful);
            Assert.True(client.DeleteFavourite(With(new DeleteFavouriteRequest { FavouriteID = first.FavouriteID }, session)).DeletionSuccessful);
            // After the reorder, Second (position 0) comes before the folder (position 2). The
            // child still comes last.
            Assert.Equal(new[] { "Second", "Favourites", "Inside" }, client.GetFavourites(With(new FavouriteListRequest { UserID = user }, session)).Favourites.Select(f => f.Title));
        }

        [Fact]
        public void Preferences_surveys_and_discoverability_messages_belong_to_the_callers_user()
        {
            string session = NewID(), other = NewID();
            User(session);
            User(other);
            string key = "Key" + NewID();
            string version = client.SaveUserPreferences(With(new SaveUserPreferencesRequest { Preferences = new UserPreferences { PreferencesKey = key, Configuration = "<a/>" } }, session)).Version;
            Assert.Equal(version, client.GetUserPreferences(With(new GetUserPreferencesRequest { PreferencesKey = key }, session)).Preferences.Version);
            // The key is the same, but the other session belongs to another user. Preferences are
            // kept per user, so that user gets null.
            Assert.Null(client.GetUserPreferences(With(new GetUserPreferencesRequest { PreferencesKey = key }, other)).Preferences);

            string survey = client.GetLatestSurveyForUser(Header(session)).SurveyURL;
            // Both new users are expected to be offered the same fixed survey URL. Completing the
            // survey for one user, or deferring it for the other, leaves an empty URL for that
            // user.
            Assert.Equal("http://127.0.0.1/surveys/admin-services", survey);
            client.CompleteSurvey(With(new CompleteSurveyRequest { SurveyURL = survey }, session));
            Assert.Equal(string.Empty, client.GetLatestSurveyForUser(Header(session)).SurveyURL);
            client.DeferSurvey(Header(other));
            Assert.Equal(string.Empty, client.GetLatestSurveyForUser(Header(other)).SurveyURL);

            client.SetDiscoverabilityMessageSeen(With(new SetDiscoverabilityMessageSeenRequest { UndiscoveredFeatureID = 7 }, session));
            // Single holds because the user is new. The ID 7 that was marked seen comes back as
            // its UndiscoveredFeature.
            Assert.Equal(7, client.GetDiscoverabilityMessagesForUser(Header(session)).Messages.Single().UndiscoveredFeature);
            Assert.Empty(client.GetDiscoverabilityMessagesForUser(Header(other)).Messages);
        }

        [Fact]
        public void Report_spool_is_added_printed_and_deleted_and_configuration_is_read()
        {
            string session = NewID();
            int user = User(session), company = Company();
            var spooled = new SpoolMetadataItem { UserID = user, CompanyID = company, Title = "Aged debtors", FileName = "r1.pdf" };
            int number = client.AddSpoolMetadata(With(new AddSpoolMetadataRequest { Metadata = spooled }, session)).ReportNumber;
            // The filters are unprinted reports of this user and company whose title matches
            // "debtors". "Aged debtors" matches, so the title filter matches on part of the title.
            var query = With(new GetSpoolMetadataRequest { UserID = user, CompanyID = company, PrintStatus = false, Title = "debtors" }, session);
            Assert.Equal(number, client.GetSpoolMetadata(query).Metadata.Single().ReportNumber);
            client.UpdateSpoolMetadataPrintStatus(With(new UpdateSpoolMetadataPrintStatusRequest { ReportNumber = number }, session));
            // Once the report is marked printed, the unprinted query no longer finds it. Setting
            // PrintStatus to true then finds it with Printed set.
            Assert.Empty(client.GetSpoolMetadata(query).Metadata);
            query.PrintStatus = true;
            Assert.True(client.GetSpoolMetadata(query).Metadata.Single().Printed);
            client.DeleteSpoolMetadata(With(new DeleteSpoolMetadataRequest { ReportNumber = number }, session));
            // A null PrintStatus drops the print filter, so the empty result shows that the delete
            // removed the row.
            query.PrintStatus = null;
            Assert.Empty(client.GetSpoolMetadata(query).Metadata);

            // A random level between 100000 and 199999 makes the seeded row easy to pick out and
            // remove.
            int level = 100000 + new Random().Next(100000);
            string server = "smtp-" + NewID(), site = "http://127.0.0.1/" + NewID();
            Scalar("INSERT INTO tblLogging (LoggingLevel) VALUES (@p0)", level);
            Scalar("INSERT INTO tblEmailServerConfiguration (ServerName, Port) VALUES (@p0, 25)", server);
            Scalar("INSERT INTO tblRemoteAuthorisationConfiguration (WebSite, IncludeLink) VALUES (@p0, 1)", site);
            try
            {
                Assert.Contains(level, client.GetLoggingLevels(Header(session)).LoggingLevels);
                Assert.Contains(client.GetEmailNotificationConfig(Header(session)).Data._EmailServerConfiguration, r => r.ServerName == server && r.Port == 25);
                Assert.Contains(client.GetRemoteAuthorisationConfig(Header(session)).Data.RemoteAuthorisationConfiguration, r => r.WebSite == site);
            }
            finally
            {
                // These rows are shared configuration that other tests may read, so they are
                // removed even when an assertion fails.
                Scalar("DELETE FROM tblLogging WHERE LoggingLevel = @p0", level);
                Scalar("DELETE FROM tblEmailServerConfiguration WHERE ServerName = @p0", server);
                Scalar("DELETE FROM tblRemoteAuthorisationConfiguration WHERE WebSite = @p0", site);
            }
        }

        [Fact]
        public void Calls_without_their_principal_header_or_request_get_the_error_handlers_fault()
        {
            // The header has no principal. The fault message is expected to carry the
            // null-reference text, passed on by the service's error handler.
            var noHeader = Assert.Throws<FaultException>(() => client.GetUsers(new MessagePrincipalHeader()));
            Assert.Contains("Object reference", noHeader.Message);
            // The request object carries no principal either, and this fault is expected to name
            // the missing sessionID.
            var noSession = Assert.Throws<FaultException>(() => client.GetNavigationItems(new NavigationItemListRequest()));
            Assert.Contains("sessionID", noSession.Message);
            // Mono's client can't send a null message contract: its proxy throws before anything is sent.
            Assert.Throws<NullReferenceException>(() => client.GetRoles(null));
        }
    }
}
