using System;
using System.Configuration;

namespace CalbeLorAdmin.Util
{
    public static partial class Paths
    {
        /// <summary>The folder the client programs are installed in (the "RootPath" setting, by default beside the program).</summary>
        public static string RootPath
        {
            get { return ConfigurationManager.AppSettings["RootPath"] ?? AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
