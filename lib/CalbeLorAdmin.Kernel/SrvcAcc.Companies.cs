using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalbeLorAdmin.DBLayer;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.Others;
using CalbeLorAdmin.DBSchema.Payments;
using Npgsql;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// The admin service's calls on the site's companies (CalbeLorAdmin.DBLayer.Companies), their users and payment
    /// configurations, and the companies' databases. A company's database is made on a PostgreSQL server (the
    /// configuration database's where the company names none): it records the company, the start of its financial
    /// year and the site version it was last brought to (tblCompanyDBVersion).
    /// </summary>
    public static partial class SrvcAcc
    {
        public static bool CompanyGetList(IWin32Window owner, out Company companies)
        {
            companies = null;
            try
            {
                companies = Companies.GetList();
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the companies failed.", ex);
            }
        }

        /// <summary>The company, with the site's users and those given the company.</summary>
        public static bool CompanyGetCompanyForEditByID(IWin32Window owner, int companyID, out CompanyForEdit company)
        {
            company = null;
            try
            {
                company = Companies.GetForEdit(companyID);
                return company.tblCompany.Count == 0 && Failed(owner, "There is no company " + companyID + ".", null);
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the company failed.", ex);
            }
        }

        /// <summary>Records the company in the first row of <paramref name="company"/>; a name another company has is refused.</summary>
        public static bool CompanyAdd(IWin32Window owner, Company company, out int companyID)
        {
            companyID = 0;
            try
            {
                companyID = Companies.Add(company.tblCompany[0]);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Adding the company failed.", ex);
            }
        }

        public static bool CompanyUpdate(IWin32Window owner, CompanyForEdit company, out LockingInfo info)
        {
            info = null;
            try
            {
                CompanyForEdit.tblCompanyRow row = company.tblCompany[0];
                info = new LockingInfo(row.CompanyID, Companies.Update(row));
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the company failed.", ex);
            }
        }

        /// <summary>Removes the company's record; its database stays.</summary>
        public static bool CompanyDelete(IWin32Window owner, int companyID)
        {
            try
            {
                Companies.Delete(companyID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Removing the company failed.", ex);
            }
        }

        public static bool CompanyUpdateUsersAssignment(IWin32Window owner, int companyID, List<int> userIDs, List<int> switchOffAllCompaniesAccess)
        {
            try
            {
                Companies.SetUsers(companyID, userIDs, switchOffAllCompaniesAccess);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the company's users failed.", ex);
            }
        }

        /// <summary>
        /// Starts making the company database <paramref name="database"/> on <paramref name="server"/> as the task
        /// <paramref name="taskId"/>, for the company <paramref name="companyName"/> whose financial year starts in
        /// <paramref name="month"/> of <paramref name="year"/>; the task's result is the database's version.
        /// </summary>
        public static bool CompanyDBStartCreate(IWin32Window owner, Guid taskId, string server, string database, int year, int month, string companyName)
        {
            return StartTask(owner, taskId, "Creating the company's database failed.", () =>
            {
                using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionTo(server, MAINTENANCE_DATABASE).ConnectionString))
                {
                    connection.Open();
                    using (NpgsqlCommand exists = new NpgsqlCommand("SELECT COUNT(*) FROM pg_database WHERE datname = @name", connection))
                    {
                        exists.Parameters.AddWithValue("name", database);
                        if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                            throw new InvalidOperationException("A database named \"" + database + "\" already exists on server \"" + connection.Host + "\".");
                    }
                    using (NpgsqlCommand create = new NpgsqlCommand("CREATE DATABASE " + QuoteIdentifier(database), connection))
                        create.ExecuteNonQuery();
                }
                string version = SiteVersion();
                CompanyDatabase(server, database, @"CREATE TABLE tblCompanyDBVersion (
    CompanyName        varchar(256) NULL,
    FinancialYearStart date NOT NULL,
    ActiveVersion      varchar(32) NOT NULL
);
INSERT INTO tblCompanyDBVersion (CompanyName, FinancialYearStart, ActiveVersion) VALUES (@company, make_date(@year, @month, 1), @version)",
                    "company", companyName, "year", year, "month", month, "version", version);
                Companies.SetActualDatabase(database, database);
                return version;
            });
        }

        /// <summary>
        /// A bacpac is a SQL Server export, and the company databases here are PostgreSQL databases: the service
        /// refuses to create one from it.
        /// </summary>
        public static bool CompanyDBStartCreateFromBacpac(IWin32Window owner, Guid taskId, string database, string bacpacUri, string companyName)
        {
            return Failed(owner, "Creating the company's database failed.", new NotSupportedException(
                "A bacpac is a SQL Server export (" + bacpacUri + "): a company database on PostgreSQL cannot be created from it."));
        }

        /// <summary>Starts removing the company with its database, as the task <paramref name="taskId"/>.</summary>
        public static bool CompanyDBStartDelete(IWin32Window owner, Guid taskId, string server, int companyID)
        {
            return StartTask(owner, taskId, "Removing the company failed.", () =>
            {
                CompanyForEdit company = Companies.GetForEdit(companyID);
                if (company.tblCompany.Count == 0)
                    throw new InvalidOperationException("There is no company " + companyID + ".");
                CompanyForEdit.tblCompanyRow row = company.tblCompany[0];
                if (!string.IsNullOrEmpty(row.ActualDatabaseName))
                {
                    using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionTo(server, MAINTENANCE_DATABASE).ConnectionString))
                    {
                        connection.Open();
                        using (NpgsqlCommand drop = new NpgsqlCommand("DROP DATABASE IF EXISTS " + QuoteIdentifier(row.ActualDatabaseName), connection))
                            drop.ExecuteNonQuery();
                    }
                }
                Companies.Delete(companyID);
                return null;
            });
        }

        /// <summary>Starts bringing the company database to the site's version as the task <paramref name="taskId"/>; its result is that version.</summary>
        public static bool CompanyDBStartUpdate(IWin32Window owner, Guid taskId, string server, string database)
        {
            return StartTask(owner, taskId, "Updating the company's database failed.", () =>
            {
                string version = SiteVersion();
                CompanyDatabase(server, database, "UPDATE tblCompanyDBVersion SET ActiveVersion = @version", "version", version);
                return version;
            });
        }

        /// <summary>Starts recording the company's database as the one its record names, as the task <paramref name="taskId"/>.</summary>
        public static bool CompanyStartUpdate(IWin32Window owner, Guid taskId, string server, string database, int companyID)
        {
            return StartTask(owner, taskId, "Updating the company failed.", () =>
            {
                CompanyDatabase(server, database, "SELECT 1 FROM tblCompanyDBVersion");
                Companies.SetActualDatabase(database, database);
                return null;
            });
        }

        /// <summary>Every payment configuration, and the one the company uses.</summary>
        public static bool PaymentsGetListWithSelectedConfiguration(IWin32Window owner, int companyID, out PaymentConfiguration payments)
        {
            payments = null;
            try
            {
                payments = Payments.GetListWithSelectedConfiguration(companyID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the payment configurations failed.", ex);
            }
        }

        /// <summary>Has the company use the payment configuration; -1: none.</summary>
        public static bool PaymentsCompanyAssignmentUpdate(IWin32Window owner, int paymentConfigurationID, int companyID)
        {
            try
            {
                Payments.AssignToCompany(paymentConfigurationID, companyID);
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Saving the company's payment configuration failed.", ex);
            }
        }

        /// <summary>The version the configuration database was last brought to: the version of the site.</summary>
        private static string SiteVersion()
        {
            Version active, initial;
            if (!ReadVersions(ConfigConnection(), out active, out initial))
                throw new InvalidOperationException("The configuration database records no version.");
            return active.ToString();
        }

        /// <summary>Runs <paramref name="sql"/> in the company database, in one transaction.</summary>
        private static void CompanyDatabase(string server, string database, string sql, params object[] nameValuePairs)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionTo(server, database).ConnectionString))
            {
                connection.Open();
                using (NpgsqlTransaction transaction = connection.BeginTransaction())
                using (NpgsqlCommand command = new NpgsqlCommand(sql, connection, transaction))
                {
                    for (int i = 0; i < nameValuePairs.Length; i += 2)
                        command.Parameters.AddWithValue((string)nameValuePairs[i], nameValuePairs[i + 1] ?? DBNull.Value);
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
        }
    }
}
