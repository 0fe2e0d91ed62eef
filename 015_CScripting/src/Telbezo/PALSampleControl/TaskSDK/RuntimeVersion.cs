/*
 * Exposes one static read-only four-part Version value that identifies the runtime library's
 * release.
 */
using System;

namespace Telbezo.PALSampleControl.TaskSDK
{
    public class RuntimeVersion
    {
        /// <summary>
        ///     运行库的版本，每次改动都升级版本
        ///     主版本.衍生版本.修正版本.编译版本号
        /// </summary>
        public static readonly Version VERSION = new Version(0, 9, 1, 4);
    }
}
