/*
 * Attribute carrying a minimum and maximum OS version as strings. Both are parsed once in the
 * constructor so malformed values fail early, and each property returns a freshly parsed Version.
 */
using System;

namespace Telbezo.Palplus.Base
{
    public sealed class RequiredOsVersionAttribute : Attribute
    {
        private readonly string minVersion;
        private readonly string maxVersion;

        public RequiredOsVersionAttribute(string minVersion, string maxVersion)
        {
            // verify input versions (throws FormatExceptions in case of invalid versions)
            new Version(minVersion);
            // System.Version needs two to four numeric parts, such as "6.1"; a null string throws
            // ArgumentNullException.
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
