/*
 * Keeps a per-user record in tblDiscoverabilityMessage of when each feature's discoverability
 * message was last seen. GetMessagesForUser reads every row for one user into
 * SAADiscoverabilityMessage objects. SetDiscoverabilityMessageSeen creates or refreshes the row
 * for one user and feature. The two methods share no state, and each builds its own command on the
 * default database from DatabaseFactory.
 */
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace CalbeLorAdmin.Surveys
{
    public class DiscoverabilityMessage
    {

        /// <summary>
        /// Returns a new list, which is empty when the user has no rows, ordered from the highest
        /// DiscoverabilityMessageID down. Only the feature ID and the last-seen date are copied
        /// onto each object.
        /// </summary>
        public static IEnumerable<SAADiscoverabilityMessage> GetMessagesForUser(int userID)
        {
            var messageList = new List<SAADiscoverabilityMessage>();

            var sqlCommand = @"
            SELECT [DiscoverabilityMessageID]
                  ,[UndiscoveredFeatureID]
                  ,[UserID]
                  ,[LastSeenDate]
              FROM [tblDiscoverabilityMessage]
              WHERE UserID = @UserID 
              ORDER BY [DiscoverabilityMessageID] DESC
            ";

            Microsoft.Practices.EnterpriseLibrary.Data.Database database = DatabaseFactory.CreateDefault();

            DbCommand cmd = database.GetSqlStringCommand(sqlCommand);

            database.AddInParameter(cmd, "@UserID", System.Data.DbType.Int32, userID);

            using (IDataReader dataReader = database.ExecuteReaderWithRetry(cmd))
            {
                while (dataReader.Read())
                {
                    SAADiscoverabilityMessage discoverabilityMessage = new SAADiscoverabilityMessage();
                    // Each cast has its own try, so a value that cannot be cast, such as a
                    // database null, leaves that property at its default and the row is still
                    // added.
                    try
                    {
                        discoverabilityMessage.UndiscoveredFeature = ((int)dataReader["UndiscoveredFeatureID"]);
                    }
                    catch (Exception) { }
                    try
                    {
                        discoverabilityMessage.LastSeenDate = ((DateTime)dataReader["LastSeenDate"]);
                    }
                    catch (Exception) { }

                    messageList.Add(discoverabilityMessage);
                }
            }

            return messageList;
        }

        /// <summary>
        /// One batch updates LastSeenDate when a row exists for this user and feature and inserts
        /// one otherwise. The time comes from the database server's GETDATE, not the application
        /// clock.
        /// </summary>
        public static void SetDiscoverabilityMessageSeen(int userID, int undiscoveredFeatureID)
        {
            var sql = @"
              IF EXISTS (
SELECT *
              FROM [tblDiscoverabilityMessage]
              WHERE UserID = @UserID AND UndiscoveredFeatureID = @UndiscoveredFeatureID)
BEGIN 
	UPDATE tblDiscoverabilityMessage SET LastSeenDate = GETDATE() WHERE UserID = @UserID AND UndiscoveredFeatureID = @UndiscoveredFeatureID  
END
ELSE
BEGIN 
	INSERT INTO tblDiscoverabilityMessage (UndiscoveredFeatureID, UserID, LastSeenDate) VALUES (@UndiscoveredFeatureID, @UserID, GETDATE())
END";

            Microsoft.Practices.EnterpriseLibrary.Data.Database database = DatabaseFactory.CreateDefault();

            DbCommand cmd = database.GetSqlStringCommand(sql);

            database.AddInParameter(cmd, "@UserID", System.Data.DbType.Int32, userID);
            database.AddInParameter(cmd, "@UndiscoveredFeatureID", System.Data.DbType.Int32, undiscoveredFeatureID);

            database.ExecuteNonQuery(cmd);
        }
    }
}
