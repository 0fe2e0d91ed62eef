/*
 * Parses app product versions from text such as "1.2.3b". Up to four numeric parts go into a
 * System.Version, and an optional trailing letter becomes a postfix. Char.MaxValue marks a
 * released build, so it sorts after any lettered build with the same numbers. AppsInstallLocation
 * pairs such a version with an install path. The comparison operators, CompareTo, Equals and
 * GetHashCode all work on the numeric version plus the postfix.
 */
using System;
using System.Linq;
using System.Text;

namespace Telbezo.Palplus.Integration.Driver.Implementation.Apps
{
    /// <summary>
    /// Pairs a parsed version with its path; ToString yields "[version] at path" for logging.
    /// </summary>
    class AppsInstallLocation
    {
        internal AppProdVersion Version { get; set; }
        internal string Path { get; set; }

        public override string ToString()
        {
            return string.Format("[{0}] at {1}", Version, Path);
        }
    }

    class AppProdVersion : IComparable
    {
        /// <summary>
        /// Char.MaxValue means no letter was parsed. Any letter compares lower, so 1.2.3b sorts
        /// before 1.2.3.
        /// </summary>
        internal char PostFix;

        internal Version Version
        {
            get;
            set;
        }

        /// <summary>
        /// The operators delegate to CompareTo on v1, so the left operand must not be null.
        /// </summary>
        public static bool operator >(AppProdVersion v1, AppProdVersion v2)
        {
            return (v1.CompareTo(v2) > 0);
        }

        public static bool operator <(AppProdVersion v1, AppProdVersion v2)
        {
            return (v1.CompareTo(v2) < 0);
        }

        public static bool operator <=(AppProdVersion v1, AppProdVersion v2)
        {
            return (v1.CompareTo(v2) <= 0);
        }

        public static bool operator >=(AppProdVersion v1, AppProdVersion v2)
        {
            return (v1.CompareTo(v2) >= 0);
        }

        internal AppProdVersion()
            : this(new Version())
        {
        }

        internal AppProdVersion(Version version)
        {
            Version = version;
            PostFix = Char.MaxValue;
        }

        internal bool IsReleasedVersion { get { return PostFix == Char.MaxValue; } }
        internal static AppProdVersion Parse(string version)
        {
            AppProdVersion prodVersion = new AppProdVersion();
            if (version == null)
            {
                return prodVersion;
            }
            var majorMinorBuildRevision = new int[] { 0, 0, 0, 0 };

            int vind = 0;
            StringBuilder digitB = new StringBuilder();
            foreach (char chr in version)
            {
                if (Char.IsDigit(chr))
                {
                    digitB.Append(chr);
                    continue;
                }
                if (Char.IsPunctuation(chr))
                {
                    // Terminate Current Number
                    majorMinorBuildRevision[vind] = int.Parse( digitB.ToString());
                    vind++;
                    digitB = new StringBuilder();
                    continue;
                }
                if (Char.IsLetter(chr))
                {
                    prodVersion.PostFix = chr;
                    break;
                }
            }
            // Closes the last number, since a string ends, or breaks at a letter, without a
            // trailing separator.
            if (digitB.Length > 0)
            {
                // Terminate Current Number
                majorMinorBuildRevision[vind] = int.Parse(digitB.ToString());
            }

            prodVersion.Version = new Version(majorMinorBuildRevision[0],
                majorMinorBuildRevision[1],
                majorMinorBuildRevision[2],
                majorMinorBuildRevision[3]);
            return prodVersion;
        }

        #region IComparable Members

        /// <summary>
        /// A null or non-AppProdVersion argument yields -1, so this instance ranks below it.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Return -1 for (this < obj) and 0 for (this == obj) and 1 for (this > obj).

            AppProdVersion other = obj as AppProdVersion;
            if (other == null)
            {
                return -1;
            }
            
            int vcmp = Version.CompareTo(other.Version);

            if (vcmp != 0)
            {
                return vcmp;
            }
            int vPostfix = PostFix.CompareTo(other.PostFix);
            if (vPostfix != 0)
            {
                return vPostfix;
            }
            return 0;
        }

        #endregion
        
        public override bool Equals(object obj)
        {
            var other = obj as AppProdVersion;
            if (other == null)
            {
                return false;
            }
            if (!this.Version.Equals(other.Version))
            {
                return false;
            }
            if (!PostFix.Equals(other.PostFix))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return Version.GetHashCode() ^ PostFix.GetHashCode();
        }

        public override string ToString()
        {
            if (IsReleasedVersion)
            {
                return Version.ToString();
            }
            return string.Format("{0}:{1}", Version, PostFix);
        }
    }
}
