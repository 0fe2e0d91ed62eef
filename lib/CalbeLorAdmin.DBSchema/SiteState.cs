using System;

namespace CalbeLorAdmin.DBSchema
{
    /// <summary>
    /// The state of the site's configuration database, as flags: a site may be registered and
    /// dormant at once.
    /// </summary>
    [Flags]
    public enum SiteState
    {
        None = 0,
        Registered = 1,
        Incomplete = 2,
        Dormant = 4
    }

    public static class SiteStateExtensions
    {
        public static bool HasFlagSet(this SiteState state, SiteState flag)
        {
            return (state & flag) == flag;
        }

        public static bool FlagNotSet(this SiteState state, SiteState flag)
        {
            return (state & flag) != flag;
        }
    }
}
