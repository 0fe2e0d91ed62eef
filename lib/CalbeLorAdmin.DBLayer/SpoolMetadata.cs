using System;
using System.Collections.Generic;
using CalbeLor.Admin.Common.DTO;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>The reports in the spool (tblSpoolMetadata), by user and company.</summary>
    public static class SpoolMetadata
    {
        /// <summary>
        /// The user's reports for the company, newest first. Where given, only those printed (or not), created in the
        /// dates given, and whose title holds the text given.
        /// </summary>
        public static List<SpoolMetadataItem> GetSpoolMetadata(int userID, int companyID, bool? printStatus, DateTime? dateFrom, DateTime? dateTo, string title)
        {
            return ConfigDb.List(@"SELECT ReportNumber, UserID, CompanyID, Title, FileName, DateCreated, Printed FROM tblSpoolMetadata
WHERE UserID = @userID AND CompanyID = @companyID AND (@printed::int IS NULL OR Printed = @printed::int)
 AND (@from::timestamp IS NULL OR DateCreated >= @from::timestamp) AND (@to::timestamp IS NULL OR DateCreated <= @to::timestamp)
 AND (@title = '' OR Title ILIKE '%' || @title || '%')
ORDER BY DateCreated DESC, ReportNumber DESC", r => new SpoolMetadataItem
            {
                ReportNumber = r.GetInt32(0),
                UserID = r.GetInt32(1),
                CompanyID = r.GetInt32(2),
                Title = ConfigDb.Text(r, 3),
                FileName = ConfigDb.Text(r, 4),
                DateCreated = r.GetDateTime(5),
                Printed = ConfigDb.Int(r, 6) != 0
            }, "@userID", userID, "@companyID", companyID, "@printed", printStatus, "@from", dateFrom, "@to", dateTo, "@title", title ?? string.Empty);
        }

        /// <summary>Records a report in the spool, not yet printed; returns its number.</summary>
        public static int AddSpoolMetadata(SpoolMetadataItem metadata)
        {
            return Convert.ToInt32(ConfigDb.Scalar(@"INSERT INTO tblSpoolMetadata (UserID, CompanyID, Title, FileName)
VALUES (@userID, @companyID, @title, @fileName) RETURNING ReportNumber",
                "@userID", metadata.UserID, "@companyID", metadata.CompanyID, "@title", metadata.Title, "@fileName", metadata.FileName));
        }

        /// <summary>Marks the report printed.</summary>
        public static void UpdateSpoolMetadataPrintStatus(int reportNumber)
        {
            ConfigDb.NonQuery("UPDATE tblSpoolMetadata SET Printed = 1 WHERE ReportNumber = @number", "@number", reportNumber);
        }

        public static void DeleteSpoolMetadata(int reportNumber)
        {
            ConfigDb.NonQuery("DELETE FROM tblSpoolMetadata WHERE ReportNumber = @number", "@number", reportNumber);
        }
    }
}
