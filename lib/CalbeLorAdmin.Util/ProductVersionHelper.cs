using System;
using System.Reflection;

namespace CalbeLorAdmin.Util
{
    public static class ProductVersionHelper
    {
        /// <summary>The product version an assembly carries (its informational version, else its file version, else its version).</summary>
        public static Version GetProductVersion(Assembly assembly)
        {
            var info = (AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyInformationalVersionAttribute));
            var file = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            Version version;
            if (info != null && Version.TryParse(info.InformationalVersion.Split('+', '-')[0], out version))
                return version;
            if (file != null && Version.TryParse(file.Version, out version))
                return version;
            return assembly.GetName().Version;
        }

        /// <summary>The version as customers see it: major.minor.build, with the revision where asked.</summary>
        public static string BuildCustomerFacingVersion(Version version, bool includeRevision)
        {
            int build = Math.Max(version.Build, 0);
            return includeRevision
                ? string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, build, Math.Max(version.Revision, 0))
                : string.Format("{0}.{1}.{2}", version.Major, version.Minor, build);
        }
    }
}
