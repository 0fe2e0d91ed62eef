using System;

namespace CalbeLorAdmin.DBSchema
{
    /// <summary>
    /// Where the site stands with the API service.
    /// </summary>
    public enum APIStatusEnum
    {
        NotConfigured,
        Initial,
        Enabled,
        Disabled
    }

    /// <summary>
    /// The site's registration with the API service: its ID there, name, address and status.
    /// </summary>
    [Serializable]
    public class SAASiteAPISettings
    {
        public bool IsEnabled { get; set; }
        public string SiteID { get; set; }
        public string SiteName { get; set; }
        public string SiteUrl { get; set; }
        public APIStatusEnum SiteStatus { get; set; }

        /// <summary>A copy to compare and restore against.</summary>
        public SAASiteAPISettings Clone()
        {
            return (SAASiteAPISettings)MemberwiseClone();
        }

        /// <summary>Back to a site not registered with the API service.</summary>
        public void Reset()
        {
            IsEnabled = false;
            SiteID = String.Empty;
            SiteName = String.Empty;
            SiteUrl = String.Empty;
            SiteStatus = APIStatusEnum.NotConfigured;
        }
    }
}
