/*
 * Reads and writes per-user preference records in a database table, keyed by a preferences key,
 * after resolving the caller's session to a user ID through SessionHelper. Reads accept rows for
 * the session's user or rows with UserID -1, and sort by UserID descending so a user's own row
 * comes before the -1 row when the user's ID is above -1. The list read then keeps one row per key
 * through RemoveDuplicateSetting. Saves touch only the user's own row and stamp it with a fresh
 * GUID version. Each public method opens its own connection from the default Enterprise Library
 * database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalbeLorAdmin.DBSchema;
using System.Data;
using System.Data.Linq;
using CalbeLorAdmin.DBLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace CalbeLorAdmin.UserPreferences
{
    using Sage.Common.Contracts;

    /// <summary>
    /// Class to handle retrieval and assignment of preferences
    /// </summary>
    public class UserPreferencesProvider
    {
        /// <summary>
        /// Gets the preferences based on a given key and sessionID
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="key">The preferences key.</param>
        /// <returns>User Preferences based on the parameters</returns>
        public UserPreferences GetUserPreferences(string sessionID, string key)
        {
            // Stays null when the key is empty, the session is not found, or no row matches.
            UserPreferences pref = null;

            SAASession sessionInfo = SessionHelper.SessionInfo(sessionID);

            if (!String.IsNullOrEmpty(key) && sessionInfo != null)
            {
                Database database = DatabaseFactory.CreateDefault();
                using (IDbConnection connection = database.CreateConnection())
                {
                    // With UserID descending, FirstOrDefault takes the user's own row over the -1
                    // row; for example, user 42 with rows for 42 and -1 gets 42's row.
                    UserPreferencesModel userprefModel = new UserPreferencesModel(connection);
                    // Protect against an accidental match with a USERID=-1
                    var userpref = (from us in userprefModel.UserPreferences
                                    where us.PreferencesKey == key && (us.UserID == sessionInfo.UserID || us.UserID == -1)
                                    orderby us.UserID descending
                                    select us).FirstOrDefault();

                    if (userpref != null)
                    {
                        // Only Configuration and Version are copied, so PreferencesKey is left
                        // unset on this result.
                        pref = new UserPreferences { Configuration = userpref.Preferences, Version = userpref.Version };
                    }
                }
            }

            return pref;
        }

        /// <summary>
        /// Gets the preferences based on the list of keys and sessionID
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="keys">The list of preferences key.</param>
        /// <returns>List of User Preferences based on the parameters</returns>
        public List<UserPreferences> GetUserPreferences(string sessionID, List<string> keys)
        {
            // Returns null, not an empty list, when keys is null or empty or the session is not
            // found; it returns an empty list when keys are given but no rows match.
            List<UserPreferences> pref = null;

            SAASession sessionInfo = SessionHelper.SessionInfo(sessionID);

            if (keys != null && keys.Count > 0 && sessionInfo != null)
            {
                Database database = DatabaseFactory.CreateDefault();
                using (IDbConnection connection = database.CreateConnection())
                {
                    using (UserPreferencesModel userprefModel = new UserPreferencesModel(connection))
                    {
                        // LINQ to SQL translates Contains over this in-memory key list into an IN
                        // list in the generated query.
                        var keysVar = from t in keys select t;

                        // Protect against an accidental match with a USERID=-1
                        List<UserPreferences> matches = (from us in userprefModel.UserPreferences
                                                    where keysVar.Contains(us.PreferencesKey) && (us.UserID == sessionInfo.UserID || us.UserID == -1)
                                                    orderby us.UserID descending
                                                    select new UserPreferences
                                                    {
                                                        Configuration = us.Preferences,
                                                        Version = us.Version,
                                                        PreferencesKey = us.PreferencesKey
                                                    }).ToList<UserPreferences>();

                        // The rows arrive sorted by UserID descending, so keeping the first row
                        // per key prefers the user's row; rows for key K from users 42 and -1
                        // reduce to 42's row.
                        pref = RemoveDuplicateSetting(matches);
                    }
                }
            }
            return pref;
        }

        /// <summary>
        /// Walks the list in order and keeps the first entry for each PreferencesKey, so the output
        /// follows first appearance. matchKeys.Contains is a linear search, which makes the cost
        /// quadratic in the number of rows.
        /// </summary>
        private List<UserPreferences> RemoveDuplicateSetting(List<UserPreferences> prefs)
        {
            List<UserPreferences> firstPerKey = new List<UserPreferences>();
            List<string> matchKeys = new List<string>();

            foreach (UserPreferences t in prefs)
            {
                if (!matchKeys.Contains(t.PreferencesKey))
                {
                    matchKeys.Add(t.PreferencesKey);
                    firstPerKey.Add(t);
                }
            }

            return firstPerKey;
        }
       
        /// <summary>
        /// Saves user specific preferences into the UserPreferences table.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="prefs">The preferences to be saved.</param>
        /// <returns>Identifier for the saved preference.</returns>
        public string SaveUserPreferences(string sessionID, IUserPreferences prefs)
        {
            // An empty string is returned when prefs is null or the session is not found, which
            // signals that nothing was saved.
            string version = string.Empty;
            SAASession sessionInfo = SessionHelper.SessionInfo(sessionID);

            if (prefs != null && sessionInfo != null)
            {
                // Create a new version identifier for the updated preferences
                version = Guid.NewGuid().ToString();
                Database database = DatabaseFactory.CreateDefault();
                using (IDbConnection connection = database.CreateConnection())
                {
                    UserPreferencesModel userprefModel = new UserPreferencesModel(connection);
                    // Matches only the user's own row, so -1 rows are never overwritten; an insert
                    // here then shadows the -1 row in later reads. SingleOrDefault throws if more
                    // than one row exists for this user and key.
                    var userpref = (from us in userprefModel.UserPreferences
                                    where us.PreferencesKey == prefs.PreferencesKey && (us.UserID == sessionInfo.UserID)
                                    select us).SingleOrDefault();

                    if (userpref == null)
                    {
                        userpref = new UserPreference
                        {
                            UserID = sessionInfo.UserID,
                            PreferencesKey = prefs.PreferencesKey,
                            Preferences = prefs.Configuration,
                            Version = version
                        };
                        userprefModel.UserPreferences.InsertOnSubmit(userpref);
                    }
                    else
                    {
                        userpref.Preferences = prefs.Configuration;
                        userpref.Version = version;
                    }

                    // Commits either the insert or the update. The new version returned below is
                    // the same value that the reads return as Version.
                    userprefModel.SubmitChanges();
                }
            }

            return version;
        }
    }
}
