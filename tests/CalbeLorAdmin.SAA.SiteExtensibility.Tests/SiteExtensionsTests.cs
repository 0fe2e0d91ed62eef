/*
 * Compiles a small site-update assembly at run time into the folder the extension listing scans,
 * records an installed version for it in the configuration database, then lists extensions from an
 * application domain set up like a site's and checks every reported field. The order matters: the
 * dll is written to disk first, then the database row is added, then the domain that reads both is
 * created. The second test shows that recording an installed version through the data layer needs
 * the row's current OpLock.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace CalbeLorAdmin.SAA.SiteExtensibility.Tests
{
    public class SiteExtensionsTests
    {
        /// <summary>
        /// Its AssemblyTitle and AssemblyVersion are what the listing reports as the extension's
        /// title and assembly version.
        /// </summary>
        private const string ExtensionSource = @"
using System;
using System.Reflection;
using System.Xml;
[assembly: AssemblyTitle(""Test site extension"")]
[assembly: AssemblyVersion(""2.1.0.0"")]
public class TestSiteUpdate : CalbeLorAdmin.SAA.SiteExtensibility.Common.ISAASiteUpdate
{
    public void Update(System.Data.SqlClient.SqlConnection connection, Version currentVersion, out Version newVersion, out XmlDocument updateProcess)
    {
        newVersion = new Version(2, 1, 0, 0);
        updateProcess = new XmlDocument();
    }
}";

        /// <summary>Builds an extension dll into the folder the part scans: BaseDirectory + bin\SiteExtensions.</summary>
        private static void BuildExtension(string fileName)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "SiteExtensions");
            Directory.CreateDirectory(folder);
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Data.dll", "System.Xml.dll",
                typeof(CalbeLorAdmin.SAA.SiteExtensibility.Common.ISAASiteUpdate).Assembly.Location }, Path.Combine(folder, fileName));
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, ExtensionSource);
            Assert.False(results.Errors.HasErrors, string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>()));
        }

        /// <summary>
        /// Lists the extensions the way the site does it: in an application domain whose base directory ends in a
        /// separator, as a site's does (xunit's own domain's does not), with the same .config.
        /// </summary>
        private sealed class Site : MarshalByRefObject
        {
            /// <summary>
            /// Each extension becomes one pipe-joined string, so only strings cross back to the
            /// test's domain.
            /// </summary>
            public string[] ExtensionsGetList()
            {
                return SiteExtensions.ExtensionsGetList().Select(e => string.Join("|", e.AssemblyName, e.Title, e.DatabaseId, e.OpLock.Length,
                    e.AssemblyVersion.Major, e.AssemblyVersion.Minor, e.AssemblyVersion.Build, e.AssemblyVersion.Revision,
                    e.InstalledVersion.Major, e.InstalledVersion.Minor, e.InstalledVersion.Build, e.InstalledVersion.Revision)).ToArray();
            }
        }

        [Fact]
        public void ListsTheExtensionDllWithItsInstalledVersionFromTheDatabase()
        {
            BuildExtension("TestSiteExtension.dll");
            ConfigDb.Scalar("DELETE FROM tblComponent WHERE ComponentAssemblyName = @p0", "testsiteextension.dll");
            // RETURNING hands the new ComponentID back through Scalar; the revision column is left
            // unset.
            int id = (int)ConfigDb.Scalar(@"INSERT INTO tblComponent (ComponentAssemblyName, ComponentTitle, ComponentInstalledVersionMajor, ComponentInstalledVersionMinor, ComponentInstalledVersionBuild)
VALUES (@p0, 'Recorded title', 1, 4, 7) RETURNING ComponentID", "testsiteextension.dll");

            // TrimEnd followed by appending '/' leaves exactly one trailing separator: ".../bin"
            // and ".../bin/" both become ".../bin/". Reusing the configuration file gives the new
            // domain the same connection strings.
            AppDomain domain = AppDomain.CreateDomain("site", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/",
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            });
            try
            {
                var site = (Site)domain.CreateInstanceAndUnwrap(typeof(Site).Assembly.FullName, typeof(Site).FullName);
                Assert.Contains("TestSiteExtension.dll|Test site extension|" + id + "|8|2|1|0|0|1|4|7|0", site.ExtensionsGetList());
            }
            finally
            {
                // Unloading in finally releases the domain even when the assertion fails.
                AppDomain.Unload(domain);
            }
        }
    
        [Fact]
        public void RecordingAnInstalledVersionNeedsTheRowsCurrentOpLock()
        {
            // What ExtensionRun records after an update (the update itself needs SQL Server: see the README).
            var rows = new CalbeLorAdmin.DBSchema.SiteExtensions.Component().tblComponent;
            var row = rows.NewtblComponentRow();
            row.ComponentAssemblyName = "Locked" + Guid.NewGuid() + ".dll";
            row.ComponentTitle = "Locked";
            row.ComponentInstalledVersionMajor = 1;
            row.ComponentInstalledVersionMinor = row.ComponentInstalledVersionBuild = 0;
            var added = CalbeLorAdmin.DBLayer.SiteExtensions.ExtensionAdd(row);

            row.ComponentID = added.Id;
            // An update is accepted only with the OpLock the row holds now.
            row.OpLock = added.OpLock;
            row.ComponentInstalledVersionMajor = 2;
            var updated = CalbeLorAdmin.DBLayer.SiteExtensions.ExtensionUpdate(row);
            Assert.NotEqual(added.OpLock, updated.OpLock);

            row.ComponentInstalledVersionMajor = 3;
            // row.OpLock still holds the value from the add, which the update above replaced, so
            // this attempt is refused and the stored major version stays 2.
            Assert.Throws<System.Data.DBConcurrencyException>(() => CalbeLorAdmin.DBLayer.SiteExtensions.ExtensionUpdate(row));
            Assert.Equal(2, ConfigDb.Scalar("SELECT ComponentInstalledVersionMajor FROM tblComponent WHERE ComponentID = @p0", added.Id));
        }
    }
}
