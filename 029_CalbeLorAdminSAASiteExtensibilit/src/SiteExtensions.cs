using System;
using System.Collections.Generic;
using System.Reflection;
using CalbeLorAdmin.Util;
using CalbeLorAdmin.SAA.SiteExtensibility.Common;
using CalbeLorAdmin.DBSchema;
using CalbeLorAdmin.DBSchema.SiteExtensions;
using System.Data.SqlClient;
using System.Xml;
using CalbeLorAdmin.DBLayer;
using SiteExtensionsDB = CalbeLorAdmin.DBLayer.SiteExtensions;

namespace CalbeLorAdmin.SAA.SiteExtensibility
{
	public class SiteExtensions
	{
		public const string STR_SITE_EXTENSIONS_SUBDIR = @"bin\SiteExtensions";

		/// <summary>
		/// Holds the application directory site extensions (dll-s) come with installation. Additionally there one can manually put site extensions.
		/// </summary>
		public static string SiteExtensionsDir
		{
			get
			{
				// Plain concatenation with no separator, so this relies on BaseDirectory ending in
				// a backslash.
				return AppDomain.CurrentDomain.BaseDirectory + SiteExtensions.STR_SITE_EXTENSIONS_SUBDIR;
			}
		}


		/// <summary>
		/// Returns a list of site extensions that come with the install, with their installed versions taken from the DB.
		/// </summary>
		/// <returns></returns>
		public static List<SiteExtension> ExtensionsGetList()
		{
			var installedPlugins = SiteExtensionsDB.ExtensionsGetList();
			var plugins = GetPlugins(SiteExtensions.SiteExtensionsDir);

			if (installedPlugins != null && installedPlugins.tblComponent.Count > 0)
			{
				foreach (var plugin in plugins)
				{
					foreach (Component.tblComponentRow dbPlugin in installedPlugins.tblComponent.Rows)
					{
						// Matching is by assembly file name, ignoring case. Only the first
						// matching row is used, so a duplicate row for the same name is ignored.
						if (dbPlugin.ComponentAssemblyName.ToLower() == plugin.AssemblyName.ToLower())
						{
							// Only major, minor and build are stored in the database, so the
							// installed revision stays at the 0 set in GetPlugins.
							plugin.InstalledVersion.Major = dbPlugin.ComponentInstalledVersionMajor;
							plugin.InstalledVersion.Minor = dbPlugin.ComponentInstalledVersionMinor;
							plugin.InstalledVersion.Build = dbPlugin.ComponentInstalledVersionBuild;
							plugin.DatabaseId = dbPlugin.ComponentID;
							plugin.OpLock = dbPlugin.OpLock;
							break;
						}
					}
				}

				foreach (Component.tblComponentRow dbPlugin in installedPlugins.tblComponent.Rows)
				{
					bool foundInDLL = false;
					foreach (var plugin in plugins)
					{
						if (dbPlugin.ComponentAssemblyName.ToLower() == plugin.AssemblyName.ToLower())
						{
							foundInDLL = true;
							break;
						}
					}

					if (!foundInDLL)
					{
						SiteExtension newExtension = new SiteExtension();
						newExtension.AssemblyName = dbPlugin.ComponentAssemblyName;
						newExtension.InstalledVersion = new VersionInfo(dbPlugin.ComponentInstalledVersionMajor, dbPlugin.ComponentInstalledVersionMinor, dbPlugin.ComponentInstalledVersionBuild, 0);
						newExtension.AssemblyVersion = new VersionInfo(0, 0, 0, 0); // no matching dll found
						newExtension.Title = dbPlugin.ComponentTitle;

					}
				}

			}
			return plugins;
		}

		/// <summary>
		/// Searches 'path' folder for dll-s matching ISAASiteUpdate interface and twines to SiteExtension class
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private static List<SiteExtension> GetPlugins(string path)
		{
			// The whole folder is scanned, so each implementing type gives one candidate and a dll
			// with several such types yields several entries.
			var assemblyTypes = ReflectionHelper.GetInterfaceImplementations(typeof(ISAASiteUpdate).ToString(), path, "*.dll");
			List<SiteExtension> plugins = new List<SiteExtension>();
			SiteExtension plugin;

			foreach (Type assemblyType in assemblyTypes)
			{
				// A type that throws while being read is skipped, and the rest of the folder is
				// still listed.
				try
				{
					plugin = new SiteExtension();
					plugin.AssemblyName = assemblyType.Module.Name;
					Version assemblyVersion = assemblyType.Assembly.GetName().Version;
					plugin.AssemblyVersion = new VersionInfo(assemblyVersion.Major, assemblyVersion.Minor, assemblyVersion.Build, assemblyVersion.Revision);
					try
					{
						// A missing title attribute makes the index fail, which falls through to
						// an empty title.
						plugin.Title = (assemblyType.Assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute).Title;
					}
					catch
					{
						plugin.Title = String.Empty;
					}

					plugin.InstalledVersion = new VersionInfo(0, 0, 0, 0);	// just to try to match with installed versions later on (case insensitive)

					if (!plugins.Contains(plugin))
					{
						plugins.Add(plugin);
					}
				}
				catch
				{
				}
			}

			return plugins;
		}
		/// <summary>
		/// Runs an ISAASiteUpdate implementation class which in turn updates a site extension (dll). Expects to find a class in 'SiteExtensions' dir.
		/// </summary>
		/// <param name="configDBServerName">Server of the Configuration Database</param>
		/// <param name="configDBName">Name of the Configuration Database</param>
		/// <param name="userName">Updater user name</param>
		/// <param name="userPassword">Updater user password</param>
		/// <param name="extensionToRun">The Site Extension with site extension name and version to use for updating. It is also in/out parameter: Contains installed version as well that gets updated after this call..</param>
		/// <returns>List of update process messages</returns>
		public static XmlDocument ExtensionRun(string configDBServerName, string configDBName, string userName, string userPassword, ref SiteExtension extensionToRun)
		{
			XmlDocument extensionUpdateProcess = null;
			ISAASiteUpdate plugin = null;

			//CREATE A NEW PLUGIN INSTANCE BASED ONTO 'extensionToRun.AssemblyName' STRING
			try
			{
				// Here the file pattern is the assembly name itself, so only that dll is searched.
				var pluginType = ReflectionHelper.GetInterfaceImplementations(typeof(ISAASiteUpdate).ToString(), SiteExtensions.SiteExtensionsDir, extensionToRun.AssemblyName);
				// Only the first implementing type is run. If none is found, indexing the empty
				// result throws out of this method.
				plugin = (ISAASiteUpdate)Activator.CreateInstance(pluginType[0]);
			}
			catch
			{
				throw;
			}
			//EXECUTE Update() METHOD BASED ONTO THE assemblyToRun.InstalledVersion.Major / .Minor vars
			Version newInstalledVersion = new Version(0, 0, 0, 0);
			SqlConnectionStringBuilder connectionBuilder = new SqlConnectionStringBuilder();
			// The builder's setters reject null, so null arguments become empty strings instead.
			connectionBuilder.DataSource = configDBServerName ?? String.Empty;
			connectionBuilder.InitialCatalog = configDBName ?? String.Empty;
			// With pooling off, closing the connection ends it for real, so no connection with
			// these credentials stays in the pool.
			connectionBuilder.Pooling = false;
			connectionBuilder.UserID = userName ?? String.Empty;
			connectionBuilder.Password = userPassword ?? String.Empty;
			string configDBConnection = connectionBuilder.ConnectionString;
			try
			{
				using (SqlConnection c = new SqlConnection(configDBConnection))
				{
					//OPEN THE CONNECTION FIRST
					c.Open();
					//UPDATE AND GET RESULTS
					Version currentVersion = new Version(extensionToRun.InstalledVersion.Major, extensionToRun.InstalledVersion.Minor, extensionToRun.InstalledVersion.Build, extensionToRun.InstalledVersion.Revision);
					plugin.Update(c, currentVersion, out newInstalledVersion, out extensionUpdateProcess);
					//CLOSE
					c.Close();
				}
			}
			catch (Exception e)
			{
				// With no messages, a bare rethrow keeps the original stack. Otherwise the
				// messages ride along in Data under "extensionUpdateProcess", and "throw e"
				// restarts the stack trace here.
				if (extensionUpdateProcess == null) { throw; }
				e.Data.Add("extensionUpdateProcess", extensionUpdateProcess);
				throw e;
			}
			//RECORD THE NEW INSTALLED VERSION OF 'extensionToRun' IN THE DB
			try
			{
				// A zero version means the plugin reported nothing to record, so the database and
				// extensionToRun are left unchanged.
				if ((newInstalledVersion != null) && (newInstalledVersion.CompareTo(new Version(0, 0, 0, 0)) != 0))
				{
					Component dsComponentExtensions = new Component();
					Component.tblComponentRow componentExtensionRow = dsComponentExtensions.tblComponent.NewtblComponentRow();
					// The OpLock read by ExtensionsGetList is sent back with the row, so that
					// value has to come from the same read as DatabaseId.
					componentExtensionRow.ComponentID = extensionToRun.DatabaseId;
					componentExtensionRow.ComponentAssemblyName = extensionToRun.AssemblyName;
					componentExtensionRow.ComponentTitle = extensionToRun.Title;
					componentExtensionRow.OpLock = extensionToRun.OpLock;
					componentExtensionRow.ComponentInstalledVersionMajor = newInstalledVersion.Major;
					componentExtensionRow.ComponentInstalledVersionMinor = newInstalledVersion.Minor;
					componentExtensionRow.ComponentInstalledVersionBuild = newInstalledVersion.Build;
					// This is local time, not UTC.
					componentExtensionRow.ComponentLastUpdate = DateTime.Now;
					int extensionId = extensionToRun.DatabaseId;
					// A positive id means the row was already read from the database, so it is
					// updated. Otherwise a new row is added and its id is kept.
					if (extensionToRun.DatabaseId > 0)
					{
						SiteExtensionsDB.ExtensionUpdate(componentExtensionRow);
					}
					else
					{
						extensionId = SiteExtensionsDB.ExtensionAdd(componentExtensionRow).Id;
					}
					// Writing the id back means a second run on the same object updates the row
					// instead of adding another.
					extensionToRun.DatabaseId = extensionId;
					extensionToRun.InstalledVersion.Major = newInstalledVersion.Major;
					extensionToRun.InstalledVersion.Minor = newInstalledVersion.Minor;
					extensionToRun.InstalledVersion.Build = newInstalledVersion.Build;
				}
			}
			catch (Exception e)
			{
				// The messages from a successful update are still attached if recording the
				// version fails.
				if (extensionUpdateProcess == null) { throw; }
				e.Data.Add("extensionUpdateProcess", extensionUpdateProcess);
				throw e;

			}
			return extensionUpdateProcess;
		}

	}

	public class SiteExtension
	{
		private string _assemblyName;
		private string _assemblyTitle;
		private VersionInfo _assemblyVersion;
		private VersionInfo _installedVersion;
		private int _Id;
		private byte[] _OpLock;

		public string AssemblyName { get { return _assemblyName; } set { _assemblyName = value; } }
		public string Title { get { return _assemblyTitle; } set { _assemblyTitle = value; } }
		public VersionInfo AssemblyVersion { get { return _assemblyVersion; } set { _assemblyVersion = value; } }
		public VersionInfo InstalledVersion { get { return _installedVersion; } set { _installedVersion = value; } }
		public int DatabaseId { get { return _Id; } set { _Id = value; } }
		public byte[] OpLock { get { return _OpLock; } set { _OpLock = value; } }

	}
}
