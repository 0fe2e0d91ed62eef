using System;
using System.Runtime.CompilerServices;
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
            // A web host marks its application domains with ".appPath". Elsewhere System.Web stays untouched: under
            // Mono, starting it in a second application domain of a plain process swaps that domain's configuration.
            if (AppDomain.CurrentDomain.GetData(".appPath") != null)
                UnloadAppDomain();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UnloadAppDomain()
        {
            if (HostingEnvironment.IsHosted)
                HttpRuntime.UnloadAppDomain();
        }
    }
}
