using System;
using System.Collections.Generic;

namespace CalbeLor.Admin.Common.DTO
{
    /// <summary>A user signed on now: the session, when it started and the company it is connected to.</summary>
    public class ActiveUser
    {
        public int UserID { get; set; }

        public string UserLoginName { get; set; }

        public string UserName { get; set; }

        public string SessionID { get; set; }

        public DateTime SessionStart { get; set; }

        public int CompanyID { get; set; }
    }

    /// <summary>Whether a session a client holds is still open on the site.</summary>
    public class SessionStatus
    {
        public string SessionID { get; set; }

        public bool IsActive { get; set; }
    }

    /// <summary>A report in the spool (tblSpoolMetadata): who ran it for which company, its file, and whether it was printed.</summary>
    public class SpoolMetadataItem
    {
        public int ReportNumber { get; set; }

        public int UserID { get; set; }

        public int CompanyID { get; set; }

        public string Title { get; set; }

        public string FileName { get; set; }

        public DateTime DateCreated { get; set; }

        public bool Printed { get; set; }
    }

    /// <summary>An add-on installed on the site that is not one of the product's own components.</summary>
    public class AddOnInfo
    {
        public string Guid { get; set; }

        public string Title { get; set; }

        public string Version { get; set; }

        public string Author { get; set; }
    }

    /// <summary>An information-management data model (tblModel).</summary>
    public class IMModelInfo
    {
        public int ModelID { get; set; }

        public string ModelName { get; set; }

        public string ModelDescription { get; set; }

        public int ModelVersionNo { get; set; }
    }

    /// <summary>Where a data model's data comes from for a company: the data source and the connection to use.</summary>
    public class IMDataSourceInformation
    {
        public string DataSourceName { get; set; }

        public string ConnectionType { get; set; }

        public string ConnectionParameters { get; set; }
    }

    /// <summary>The site's usage-analytics settings.</summary>
    public class SAAAnalyticsTrackingConfig
    {
        public bool TrackingEnabled { get; set; }

        public string TrackingID { get; set; }

        public string InstallationType { get; set; }
    }

    /// <summary>The thumbprints of the certificates the site accepts from its reporting (Power BI) service.</summary>
    public class SAAThumbprints
    {
        public List<string> Thumbprints { get; set; }
    }
}
