using System;
using System.Collections.Generic;
using System.Data;
using CalbeLorAdmin.DBSchema.Others;

namespace CalbeLorAdmin.DBLayer
{
    /// <summary>
    /// The site's companies as the admin console edits them (tblCompany) and the users who may open each
    /// (refUserCompany, or every company for a user with UserAllCompaniesAccess). A company's parent 0 is none.
    /// </summary>
    public static class Companies
    {
        // Quoted aliases give the DataSets' column names their case (PostgreSQL returns unquoted names in lower case). The
        // company forms read the texts as they are: one not set is empty (no database yet, the default banner, ...).
        private const string COLUMNS = @"c.CompanyID AS ""CompanyID"", c.CompanyName AS ""CompanyName"", COALESCE(c.CompanyDBName, '') AS ""CompanyDBName"",
 COALESCE(c.CompanyDBServerName, '') AS ""CompanyDBServerName"", COALESCE(c.ActualDatabaseName, '') AS ""ActualDatabaseName"",
 c.CompanyParentCompanyID AS ""CompanyParentCompanyID"", COALESCE(c.CompanySpoolUNC, '') AS ""CompanySpoolUNC"",
 COALESCE(c.CompanyAttachmentsUNC, '') AS ""CompanyAttachmentsUNC"", c.CompanyUsage AS ""CompanyUsage"",
 COALESCE(c.CompanyBannerColourHexadecimal, '') AS ""CompanyBannerColourHexadecimal"", c.ShowCompanyNameInBanner AS ""ShowCompanyNameInBanner"", c.OpLock AS ""OpLock""";

        public static Company GetList()
        {
            Company ds = new Company();
            ConfigDb.Load(ds, ds.tblCompany.TableName, "SELECT " + COLUMNS + @", p.CompanyName AS ""CompanyParentCompanyName""
FROM tblCompany c LEFT JOIN tblCompany p ON p.CompanyID = c.CompanyParentCompanyID ORDER BY c.CompanyName");
            return ds;
        }

        /// <summary>The company with every user of the site and those given the company.</summary>
        public static CompanyForEdit GetForEdit(int companyID)
        {
            CompanyForEdit ds = new CompanyForEdit();
            ConfigDb.Load(ds, ds.tblCompany.TableName, "SELECT " + COLUMNS + " FROM tblCompany c WHERE c.CompanyID = @companyID", "@companyID", companyID);
            ConfigDb.Load(ds, ds.tblUser.TableName, @"SELECT UserID AS ""UserID"", UserLoginName AS ""UserLoginName"", UserAllCompaniesAccess AS ""UserAllCompaniesAccess"",
 IsSystemAccount AS ""IsSystemAccount"" FROM tblUser ORDER BY UserLoginName");
            ConfigDb.Load(ds, ds.refUserCompany.TableName, @"SELECT UserID AS ""UserID"", CompanyID AS ""CompanyID"" FROM refUserCompany WHERE CompanyID = @companyID",
                "@companyID", companyID);
            return ds;
        }

        /// <summary>Records the company; returns its ID. A name another company has (in any case) is refused.</summary>
        public static int Add(Company.tblCompanyRow row)
        {
            object id = ConfigDb.Scalar(@"INSERT INTO tblCompany (CompanyName, CompanyDBName, CompanyDBServerName, CompanyParentCompanyID, CompanySpoolUNC,
 CompanyAttachmentsUNC, CompanyBannerColourHexadecimal, ShowCompanyNameInBanner)
SELECT @name, @dbName, @server, NULLIF(@parent, 0), @spool, @attachments, @banner, @showName = 1
WHERE NOT EXISTS (SELECT 1 FROM tblCompany WHERE lower(CompanyName) = lower(@name)) RETURNING CompanyID",
                "@name", row.CompanyName, "@dbName", Text(row, "CompanyDBName"), "@server", Text(row, "CompanyDBServerName"),
                "@parent", row.IsCompanyParentCompanyIDNull() ? 0 : row.CompanyParentCompanyID, "@spool", Text(row, "CompanySpoolUNC"),
                "@attachments", Text(row, "CompanyAttachmentsUNC"), "@banner", Text(row, "CompanyBannerColourHexadecimal"),
                "@showName", !row.IsShowCompanyNameInBannerNull() && row.ShowCompanyNameInBanner);
            if (id == null)
                throw new DuplicateNameException("A company named '" + row.CompanyName + "' already exists.");
            return Convert.ToInt32(id);
        }

        /// <summary>
        /// Writes the row over the recorded company, provided that still has the row's version stamp; returns the new
        /// stamp. A company changed or deleted meanwhile is not overwritten: DBConcurrencyException.
        /// </summary>
        public static byte[] Update(CompanyForEdit.tblCompanyRow row)
        {
            byte[] stamp = ConfigDb.Scalar(@"UPDATE tblCompany SET CompanyName = @name, CompanyDBName = @dbName, CompanyDBServerName = @server,
 CompanyParentCompanyID = NULLIF(@parent, 0), CompanySpoolUNC = @spool, CompanyAttachmentsUNC = @attachments, CompanyUsage = @usage,
 CompanyBannerColourHexadecimal = @banner, ShowCompanyNameInBanner = @showName = 1
WHERE CompanyID = @companyID AND OpLock = @opLock RETURNING OpLock",
                "@name", row.CompanyName, "@dbName", Text(row, "CompanyDBName"), "@server", Text(row, "CompanyDBServerName"),
                "@parent", row.IsCompanyParentCompanyIDNull() ? 0 : row.CompanyParentCompanyID, "@spool", Text(row, "CompanySpoolUNC"),
                "@attachments", Text(row, "CompanyAttachmentsUNC"), "@usage", row.IsCompanyUsageNull() ? int.MaxValue : row.CompanyUsage,
                "@banner", Text(row, "CompanyBannerColourHexadecimal"), "@showName", !row.IsShowCompanyNameInBannerNull() && row.ShowCompanyNameInBanner,
                "@companyID", row.CompanyID, "@opLock", row.IsOpLockNull() ? new byte[0] : row.OpLock) as byte[];
            if (stamp == null)
                throw new DBConcurrencyException("The company " + row.CompanyName + " was changed or removed by someone else since it was read: open it again to see the changes.");
            return stamp;
        }

        /// <summary>Removes the company's record (its users' and payment assignments go with it).</summary>
        public static void Delete(int companyID)
        {
            ConfigDb.NonQuery("DELETE FROM tblCompany WHERE CompanyID = @companyID", "@companyID", companyID);
        }

        /// <summary>
        /// Gives the company to exactly the users listed, and takes access to all companies from those in
        /// <paramref name="switchOffAllCompaniesAccess"/>.
        /// </summary>
        public static void SetUsers(int companyID, IEnumerable<int> userIDs, IEnumerable<int> switchOffAllCompaniesAccess)
        {
            AddOnStore.InTransaction((db, tran) =>
            {
                AddOnStore.NonQuery(db, tran, "DELETE FROM refUserCompany WHERE CompanyID = @companyID", "@companyID", companyID);
                AddOnStore.NonQuery(db, tran, "INSERT INTO refUserCompany (UserID, CompanyID) SELECT unnest(string_to_array(@ids, ',')::int[]), @companyID",
                    "@ids", ConfigDb.Join(userIDs), "@companyID", companyID);
                AddOnStore.NonQuery(db, tran, "UPDATE tblUser SET UserAllCompaniesAccess = 0 WHERE UserID = ANY (string_to_array(@ids, ',')::int[])",
                    "@ids", ConfigDb.Join(switchOffAllCompaniesAccess));
            });
        }

        /// <summary>Records the database made for the companies named <paramref name="database"/> (NULL: none).</summary>
        public static void SetActualDatabase(string database, string actualDatabase)
        {
            ConfigDb.NonQuery("UPDATE tblCompany SET ActualDatabaseName = @actual WHERE CompanyDBName = @database", "@actual", actualDatabase, "@database", database);
        }

        private static string Text(DataRow row, string column)
        {
            return row.IsNull(column) ? null : (string)row[column];
        }
    }
}
