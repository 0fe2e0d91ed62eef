using System;

namespace CalbeLor.Admin.Common
{
    /// <summary>The time the admin code goes by (survey deferral and due dates): this machine's local time.</summary>
    public static class Clock
    {
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }
    }
}
