using System;
using System.Globalization;
using System.IO;

namespace Telbezo.Palplus.Base
{
    /// <summary>
    /// The environment the application runs in: clock, cultures and storage folders.
    /// </summary>
    public static class AppEnvironment
    {
        /// <summary>
        /// The current local time.
        /// </summary>
        public static DateTime CurrentTime
        {
            get { return DateTime.Now; }
        }

        public static CultureInfo CurrentCulture
        {
            get { return CultureInfo.CurrentCulture; }
        }

        public static CultureInfo CurrentUICulture
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        public static bool IsWindowsCE
        {
            get { return Environment.OSVersion.Platform == PlatformID.WinCE; }
        }

        /// <summary>
        /// The folder the application was started from.
        /// </summary>
        public static string RootPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// The folder that holds the stored machine objects and their data, below <see cref="RootPath"/>;
        /// made on first use.
        /// </summary>
        public static string ObjectDataStorePath
        {
            get { return Directory.CreateDirectory(Path.Combine(RootPath, "ObjectDataStore")).FullName; }
        }

        public static string TempPath
        {
            get { return Path.GetTempPath(); }
        }

        /// <summary>
        /// Frees unused memory between two jobs.
        /// </summary>
        public static void RunOptimization()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
