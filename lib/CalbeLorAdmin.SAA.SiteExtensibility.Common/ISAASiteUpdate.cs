using System;
using System.Data.SqlClient;
using System.Xml;

namespace CalbeLorAdmin.SAA.SiteExtensibility.Common
{
    /// <summary>
    /// Implemented by a site extension: brings its part of the configuration database up from the installed
    /// version, over the open connection it is given.
    /// </summary>
    public interface ISAASiteUpdate
    {
        /// <param name="connection">An open connection to the configuration database.</param>
        /// <param name="currentVersion">The version installed now (0.0.0.0 when never installed).</param>
        /// <param name="newVersion">The version installed after the update; 0.0.0.0 when there is nothing to record.</param>
        /// <param name="updateProcess">The messages of the update process.</param>
        void Update(SqlConnection connection, Version currentVersion, out Version newVersion, out XmlDocument updateProcess);
    }
}
