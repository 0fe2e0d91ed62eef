/*
 * Drives the survey and discoverability calls against the configuration database, with each test
 * on a freshly inserted user so tests don't see each other's rows. GetLatestSurveyForUser answers
 * with a survey address, or an empty string when nothing is to be offered; completing or deferring
 * then changes that answer.
 */
using System;
using System.Linq;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBLayer.SAA;
using CalbeLorAdmin.Licensing.Common;
using Xunit;

namespace CalbeLorAdmin.Surveys.Tests
{
    public class SurveyTests
    {
        // With capitals: SurveyHelper looks the taken survey up by its lower-cased Url.
        private const string Latest = "https://surveys.example/Premise-2026-Q3";

        [Fact]
        public void DueUserIsOfferedTheLatestSurveyUntilCompletingIt()
        {
            int user = ConfigDb.NewUser();
            Assert.Equal(Latest, SurveyManager.GetLatestSurveyForUser(user));

            SurveyManager.CompleteSurvey(user, Latest);
            Assert.Equal(string.Empty, SurveyManager.GetLatestSurveyForUser(user));
        }

        [Fact]
        public void CompletingForATenantRecordsTheTenant()
        {
            int user = ConfigDb.NewUser();
            // The overload with a leading tenant id stores it, here 42, on the user's survey row.
            SurveyManager.CompleteSurvey(42, user, Latest);

            Assert.Equal(string.Empty, SurveyManager.GetLatestSurveyForUser(user));
            Assert.Equal(42, ConfigDb.Scalar("SELECT TenantID FROM tblUserSurvey WHERE UserID = @p0", user));
        }

        [Fact]
        public void DeferringPutsTheNextCheckAWeekAhead()
        {
            int user = ConfigDb.NewUser();
            SurveyManager.DeferSurvey(user);

            Assert.Equal(string.Empty, SurveyManager.GetLatestSurveyForUser(user));
            // The window is the minute just before now plus seven days, which allows for the time
            // between the deferral and this check.
            Assert.InRange(SAAAPI.GetUserById(user).NextSurveyDate, DateTime.Now.AddDays(7).AddMinutes(-1), DateTime.Now.AddDays(7));
        }

        [Fact]
        public void UnknownUserIsOfferedNothing()
        {
            // No user has id -12345, so the answer is the empty string rather than an error.
            Assert.Equal(string.Empty, SurveyManager.GetLatestSurveyForUser(-12345));
        }

        [Fact]
        public void SurveysForUnlicensedModulesAreNotOffered()
        {
            // The licensing stand-in refuses: no module is licensed, so the later Payroll survey is passed over.
            Assert.Empty(LicenceReader.LicenceRead().Modules);
            Assert.Equal(Latest, SurveyManager.GetLatestSurveyForUser(ConfigDb.NewUser()));

            // Behind the check: with Payroll enabled it would be the one offered, and on a cloud site the cloud one.
            var payroll = new[] { new ModuleEntitlement { ModuleDisplayName = "Payroll", Enabled = true } };
            // GetSurveyURL picks from Surveys.xml by site type and module entitlements: on an
            // OnPremise site an enabled Payroll module selects the Payroll survey.
            Assert.Equal("https://surveys.example/payroll-2026-q4", SAASurvey.GetSurveyURL("Surveys.xml", "OnPremise", payroll));
            payroll[0].Enabled = false;
            // With Payroll disabled on an OnCloud site, the cloud survey is chosen instead.
            Assert.Equal("https://surveys.example/cloud-2026-q4", SAASurvey.GetSurveyURL("Surveys.xml", "OnCloud", payroll));
        }

        [Fact]
        public void SeenMessageIsInsertedOnceThenItsDateUpdated()
        {
            int user = ConfigDb.NewUser();
            Assert.Empty(DiscoverabilityMessage.GetMessagesForUser(user));

            DiscoverabilityMessage.SetDiscoverabilityMessageSeen(user, 5);
            // Single proves the first call inserted exactly one row.
            SAADiscoverabilityMessage first = DiscoverabilityMessage.GetMessagesForUser(user).Single();
            Assert.Equal(5, first.UndiscoveredFeature);
            Assert.InRange(first.LastSeenDate, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));

            // Moving the stored date back a day makes the next Seen call's update show up as a
            // strictly later date.
            ConfigDb.Scalar("UPDATE tblDiscoverabilityMessage SET LastSeenDate = LastSeenDate - interval '1 day' WHERE UserID = @p0", user);
            DiscoverabilityMessage.SetDiscoverabilityMessageSeen(user, 5);
            DiscoverabilityMessage.SetDiscoverabilityMessageSeen(user, 7);

            var messages = DiscoverabilityMessage.GetMessagesForUser(user).ToList();
            // There are still two rows, one per feature, with 7, which was marked last, listed
            // ahead of 5.
            Assert.Equal(new[] { 7, 5 }, messages.Select(m => m.UndiscoveredFeature));
            Assert.True(messages[1].LastSeenDate > first.LastSeenDate);
        }
    }
}
