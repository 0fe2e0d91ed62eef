using System.Collections.Generic;
using System.Linq;
using CalbeLor.Admin.Common.DTO;

namespace CalbeLorAdmin.DBLayer.SAA
{
    /// <summary>What the site's clients read of its configuration, and its information-management models.</summary>
    public static partial class SAAAPI
    {
        /// <summary>The logging levels switched on for the clients (tblLogging), lowest first.</summary>
        public static List<int> GetLoggingLevels()
        {
            return ConfigDb.List("SELECT LoggingLevel FROM tblLogging ORDER BY LoggingLevel", r => r.GetInt32(0));
        }

        public static string ParametersGetCyraliaCardProccessingWebService()
        {
            return Parameters.Get("CyraliaCardProcessingWebService");
        }

        public static string ParametersGetCyraliaNotificationsWebService()
        {
            return Parameters.Get("Notifications Address");
        }

        public static string GetInstallationType()
        {
            return AnalyticsTracking.GetInstallationType();
        }

        public static SAAAnalyticsTrackingConfig GetTrackingConfiguration()
        {
            return new SAAAnalyticsTrackingConfig
            {
                TrackingEnabled = Parameters.GetFlag("AnalyticsTrackingEnabled"),
                TrackingID = Parameters.Get("AnalyticsTrackingID"),
                InstallationType = GetInstallationType()
            };
        }

        public static List<IMModelInfo> IMGetModels()
        {
            return ConfigDb.List("SELECT ModelID, ModelName, ModelDescription, ModelVersionNo FROM tblModel ORDER BY ModelName", r => new IMModelInfo
            {
                ModelID = r.GetInt32(0),
                ModelName = r.GetString(1),
                ModelDescription = ConfigDb.Text(r, 2),
                ModelVersionNo = r.GetInt32(3)
            });
        }

        /// <summary>
        /// The data source of the model and its connection for the company: the company's own database ("server;database")
        /// where the source uses the company's connection, else the source's. Null where there is no such model.
        /// </summary>
        public static IMDataSourceInformation IMGetDataSourceInformation(string modelName, int companyNumber)
        {
            bool useCompany = false;
            IMDataSourceInformation info = ConfigDb.List(@"SELECT d.DataSourceName, c.ConnectionInfoType, c.ConnectionInfoParameters, d.DataSourceUseCompanyConnectionString
FROM tblModel m JOIN tblDataSource d ON d.DataSourceID = m.ModelDataSourceID LEFT JOIN tblConnectionInfo c ON c.ConnectionInfoID = d.DataSourceDefaultConnectionInfoID
WHERE m.ModelName = @name", r =>
            {
                useCompany = ConfigDb.Int(r, 3) != 0;
                return new IMDataSourceInformation { DataSourceName = r.GetString(0), ConnectionType = ConfigDb.Text(r, 1), ConnectionParameters = ConfigDb.Text(r, 2) };
            }, "@name", modelName).FirstOrDefault();
            if (info != null && useCompany)
            {
                SAACompany company = GetCompanies().FirstOrDefault(c => c.CompanyNo == companyNumber);
                info.ConnectionParameters = company == null ? null : company.DbServerParams;
            }
            return info;
        }
    }
}
