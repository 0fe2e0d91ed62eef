namespace CalbeLor.Admin.Common
{
    /// <summary>The services a client asks the admin service the address of.</summary>
    public enum ServiceTypeEnum
    {
        SAAService,
        SystemAdminClientService,
        SSCAAIService,
        PaymentCloudService,
        PriceAdvisorClientService,
        HHSClientService,
        CyraliaCardProcessingWebService,
        PassportService,
        NotificationsWebService,
        RemoteAuthorisationService,
        PluginService
    }

    /// <summary>Where each service of the site is reached, relative to the site's address.</summary>
    public static class ServiceEndPointHelper
    {
        /// <summary>The service's file on the web server: its type's name, without "Service", as a .svc.</summary>
        public static string GetServiceName(ServiceTypeEnum serviceType)
        {
            string name = serviceType.ToString();
            if (name.EndsWith("Service"))
            {
                name = name.Substring(0, name.Length - "Service".Length);
            }
            return name + ".svc";
        }
    }
}
