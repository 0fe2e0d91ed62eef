namespace CalbeLorAdmin.Surveys
{
    using Config = Sage.Common.Utilities.ConfigurationHelper;
    using Sage.Common.Logging;
    using CalbeLorAdmin.Licensing.Common;
    using CalbeLorAdmin.DBLayer.SAA;
    using CalbeLorAdmin.DBSchema;
    using System;
    using CalbeLor.Admin.Common;
    using Sage.Common;

    /// <summary>
    /// This class encapsulates the Surveys Management APIs.
    /// </summary>
    public static class SurveyManager
    {
        private static readonly ILogger _logger = LoggingManager.GetLoggerForCurrentType();
        /// <summary>
        /// This method gives the ability to defer a survey.
        /// </summary>
        /// <param name="userID">The ID of the user deferring the survey</param>
        public static void DeferSurvey(int userID)
        {
            SurveyHelper.DeferSurvey(userID);

        }

        /// <summary>
        /// This method marks the survey as taken so it only appears once.
        /// </summary>
        /// <param name="userID">The id of the user taking the survey</param>
        /// <param name="surveyURL">The url of the suvery being taken</param>
        public static void CompleteSurvey(int userID, string surveyURL)
        {
            SurveyHelper.CompleteSurvey(userID, surveyURL);
        }

        public static void CompleteSurvey(int tenantID, int userID, string surveyURL)
        {
            SurveyHelper.CompleteSurvey(tenantID, userID, surveyURL);
        }

        /// <summary>
        /// This method gets the next survey to be taken if available.
        /// </summary>
        /// <param name="userID">The if of the user getting the latest survey.</param>
        /// <returns>returns an empty string if none available or the url.</returns>
        public static string GetLatestSurveyForUser(int userID)
        {
            string survey = string.Empty;

            // Get the user..
            SAAUser user = SAAAPI.GetUserById(userID);

            if (user != null)
            {
                // Check with the current date..
                DateTime nextCheckDate = user.NextSurveyDate;

                // Strictly later: at the exact deferral instant the user still gets nothing; a
                // default date always passes.
                if (Clock.Now > nextCheckDate)
                {
                    survey = SurveyHelper.GetLatestSurveyForUser(userID);
                }
            }

            return survey;
        }
    }
}
