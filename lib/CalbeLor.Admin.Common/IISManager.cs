using System.Web;
using System.Web.Hosting;

namespace CalbeLor.Admin.Common
{
    /// <summary>The web server hosting the admin service.</summary>
    public static class IISManager
    {
        /// <summary>
        /// Restarts the service's application (so that newly deployed assemblies load): the hosting runtime unloads
        /// the application domain once current requests finish. Outside a web host there is nothing to restart.
        /// </summary>
        public static void RestartAppPool()
        {
            if (HostingEnvironment.IsHosted)
                HttpRuntime.UnloadAppDomain();
        }
    }
}
