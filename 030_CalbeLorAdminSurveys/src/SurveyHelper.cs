/*
 * Stores and looks up survey state per user. DeferSurvey moves tblUser.NextCheckSurvey a week
 * ahead, and CompleteSurvey records a taken survey URI in tblUserSurvey. GetLatestSurveyForUser
 * picks the current survey from a configuration file for this installation type and these licensed
 * modules, then drops it if tblUserSurvey already holds it for the user. SurveyManager calls these
 * members, each of which opens its own command on the default database, and Debug messages with
 * braces mark method entry and exit.
 */
namespace CalbeLorAdmin.Surveys
{
    using MsSql = CalbeLorAdmin.DBLayer;
    using Config = Sage.Common.Utilities.ConfigurationHelper;
    using Microsoft.Practices.EnterpriseLibrary.Data;

    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Sage.Common.Logging;
    using CalbeLorAdmin.Licensing.Common;
    using CalbeLor.Admin.Common;
    using CalbeLorAdmin.DBSchema;

    using System.Data.Common;
    using CalbeLorAdmin.DBLayer;
    using Sage.Common;
    using CalbeLorAdmin.DBLayer.SAA;

    /// <summary>
    /// This class encapsulates helper methods for surveys.
    /// </summary>
    public class SurveyHelper
    {
        private const string NEXT_SURVEY_CHECK_DATE = "NextSurveyCheckDate";
        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();

        /// <summary>
        /// The date is computed from Clock.Now, the same clock SurveyManager compares against, so a
        /// call at 10:00 on the 1st sets the next check to 10:00 on the 8th.
        /// </summary>
        internal static void DeferSurvey(int userID)
        {
            _logger.Debug("{DeferSurvey");

            // defer for 1 week
            DateTime nextSurveyDate = Clock.Now.AddDays(7);
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = MsSql.DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand(@"
UPDATE tblUser 
SET NextCheckSurvey = @nextCheckSurvey 
WHERE UserID = @userID");
            db.AddInParameter(cmd, "@nextCheckSurvey", DbType.DateTime, nextSurveyDate);
            db.AddInParameter(cmd, "@userID", DbType.Int32, userID);
            db.ExecuteNonQueryWithRetry(cmd);

            _logger.Debug("DeferSurvey}");
        }

        /// <summary>
        /// Adds a row without a TenantID on every call; nothing here checks for an existing row
        /// with the same user and URI.
        /// </summary>
        internal static void CompleteSurvey(int userID, string surveyURL)
        {
            _logger.Debug("{CompleteSurvey");

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = MsSql.DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand(@"
INSERT INTO tblUserSurvey 
(UserID, SurveyUri) 
VALUES 
(@userID, @surveyUri)");
            db.AddInParameter(cmd, "@userID", DbType.Int32, userID);
            db.AddInParameter(cmd, "@surveyUri", DbType.String, surveyURL);
            db.ExecuteNonQuery(cmd);

            _logger.Debug("CompleteSurvey}");
        }

        /// <summary>
        /// Runs the same insert as the two-argument overload, but also records the tenant and uses
        /// the retrying execute.
        /// </summary>
        internal static void CompleteSurvey(int tenantID, int userID, string surveyURL)
        {
            _logger.Debug("{CompleteSurvey");

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = MsSql.DatabaseFactory.CreateDefault();
            DbCommand cmd = db.GetSqlStringCommand(@"
INSERT INTO tblUserSurvey 
(TenantID, UserID, SurveyUri) 
VALUES 
(@tenantID, @userID, @surveyUri)");
            db.AddInParameter(cmd, "@tenantID", DbType.Int32, tenantID);
            db.AddInParameter(cmd, "@userID", DbType.Int32, userID);
            db.AddInParameter(cmd, "@surveyUri", DbType.String, surveyURL);
            db.ExecuteNonQueryWithRetry(cmd);

            _logger.Debug("CompleteSurvey}");
        }

        /// <summary>
        /// Returns an empty string when the configuration yields no survey, when the user already
        /// has a row with that URI, or when any step inside the try throws, which is logged and
        /// swallowed. Reading the config setting and the licence happens before the try, so
        /// failures there reach the caller.
        /// </summary>
        internal static string GetLatestSurveyForUser(int userID)
        {
            _logger.Debug("{GetLatestSurveyForUser");
            string survey = string.Empty;
            // get the path of the config file containing the list of surveys
            string configPath = Config.ClientAppSettings["SurveyConfigFile"];
            //  check if the latest survey is supported for mte user license (EK-3509)
            var currentLicense = LicenceReader.LicenceRead();
            try
            {
                survey = SAASurvey.GetSurveyURL(configPath, AnalyticsTracking.GetInstallationType(), currentLicense.Modules);

                if (!string.IsNullOrEmpty(survey))
                {
                    Microsoft.Practices.EnterpriseLibrary.Data.Database db = MsSql.DatabaseFactory.CreateDefault();
                    DbCommand cmd = db.GetSqlStringCommand(@"
SELECT TOP 1 UserID, SurveyUri 
FROM tblUserSurvey 
WHERE UserID = @userID 
AND SurveyUri = @surveyUri");
                    db.AddInParameter(cmd, "@userID", DbType.Int32, userID);
                    // The lookup uses the lowercased survey URL, while the survey string returned
                    // keeps its original case.
                    db.AddInParameter(cmd, "@surveyUri", DbType.String, survey.ToLower());

                    using (IDataReader reader = db.ExecuteReaderWithRetry(cmd))
                    {
                        // TOP 1 limits this loop to at most one pass, and any row means the user
                        // has already taken this survey.
                        while (reader.Read())
                        {
                            // don't return this survey, because this user has taken it already
                            survey = string.Empty;
                        }
                        // return survey if not null/empty, so long as it was not in the database already, in which case it's blank
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error getting latest survey", ex);
            }

            _logger.Debug("GetLatestSurveyForUser}");

            return survey;
        }
    }
}
