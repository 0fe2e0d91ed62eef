namespace CalbeLorAdmin.SAA.SiteExtensibility.Common
{
    /// <summary>A site extension's version, its parts settable one by one.</summary>
    public class VersionInfo
    {
        public VersionInfo(int major, int minor, int build, int revision)
        {
            Major = major;
            Minor = minor;
            Build = build;
            Revision = revision;
        }

        public int Major { get; set; }
        public int Minor { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }
    }
}
