/*
 * Assembly-level attribute giving the platform version range an assembly requires, with the same
 * early validation and per-call Version parsing as the OS version attribute.
 */
using System;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// Allowed only on assemblies and at most once per assembly, so each assembly declares a single
    /// range.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public sealed class RequiredPlatformVersionAttribute : Attribute
    {
        private readonly string minVersion;
        private readonly string maxVersion;

        public RequiredPlatformVersionAttribute(string minVersion, string maxVersion)
        {
            // verify input versions (throws FormatExceptions in case of invalid versions)
            new Version(minVersion);
            new Version(maxVersion);

            this.minVersion = minVersion;
            this.maxVersion = maxVersion;
        }

        public Version MaxVersion
        {
            get { return new Version(maxVersion); }
        }

        public Version MinVersion
        {
            get { return new Version(minVersion); }
        }
    }

}
