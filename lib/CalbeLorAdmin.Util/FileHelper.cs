using System;
using System.IO;

namespace CalbeLorAdmin.Util
{
    public static class FileHelper
    {
        /// <summary>
        /// The part of <paramref name="filePath"/> from the first of <paramref name="rootFolders"/> (relative folders such as
        /// @"Reporting\Default\Reports\") it lies under; the path unchanged where it lies under none. Either separator
        /// matches, and case does not matter.
        /// </summary>
        public static string StripRootFromPath(string filePath, string[] rootFolders)
        {
            if (string.IsNullOrEmpty(filePath) || rootFolders == null)
                return filePath;
            string normalised = filePath.Replace('/', '\\');
            foreach (string folder in rootFolders)
            {
                int at = normalised.IndexOf(folder.Replace('/', '\\'), StringComparison.OrdinalIgnoreCase);
                if (at >= 0)
                    return filePath.Substring(at);
            }
            return filePath;
        }
    }
}
