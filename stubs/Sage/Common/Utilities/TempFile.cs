// Stand-in for the accounting host's utilities (Sage.Common.Utilities): temporary files.
using System.IO;

namespace Sage.Common.Utilities
{
    public static class TempFile
    {
        public static string GetTempFileName()
        {
            return Path.GetTempFileName();
        }

        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }
    }
}
