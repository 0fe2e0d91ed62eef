namespace Telbezo.Palplus.Base.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using NLog;

    /// <summary>
    /// Loads available Extension Libraries
    /// </summary>
    public static class ExtensionLibraryLoader
    {
        /// <summary>
        /// Instance of logging interface
        /// </summary>
        private static readonly NLog.Logger logger;

        /// <summary>
        /// Platform version
        /// </summary>
        private static readonly Version platformVersion;

        /// <summary>
        /// Available providers inside extension libraries
        /// </summary>
        private static readonly List<ExtensionProviderAttribute> providers;

        /// <summary>
        /// Initializes static members of the ExtensionLibraryLoader class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2210:AssembliesShouldHaveValidStrongNames", Justification = "BuildArtifacts is executed after the compilation, therefor the signature can be recovered from the build-server.")]
        static ExtensionLibraryLoader()
        {
            logger = NLog.LogManager.GetLogger("Telbezo.Palplus.Configurator.ExtensionLibraryLoader");
            providers = new List<ExtensionProviderAttribute>();
            // The platform version is the version of this base assembly. Extensions are checked
            // against it in ValidateVersions.
            platformVersion = Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Search path for extension libraries and assemblies that provide
        /// extensions and extension libraries.
        /// </summary>
        /// <param name="paths">search extension libraries and assemblies</param>
        public static void SearchExtensions(params string[] paths)
        {
            // Paths are searched in the given order. Providers found in earlier paths come first
            // in the provider list.
            foreach (var path in paths)
            {
                SearchExtensionRecursive(path);
            }
        }

        /// <summary>
        /// Load extension libraries, which have been found using <seealso cref="SearchExtensionRecursive"/>
        /// </summary>
        /// <typeparam name="TProvider">Type of extension class</typeparam>
        /// <param name="result">Results</param>
        public static void LoadExtensionLibraries<TProvider>(ICollection<TProvider> result)
            where TProvider : class
        {
            foreach (var providerAttr in providers)
            {
                // Only provider types assignable to TProvider are instantiated. Each call creates
                // fresh instances, so calling it twice adds duplicates to result.
                if (typeof(TProvider).IsAssignableFrom(providerAttr.ProviderType) == true)
                {
                    TProvider provider = LoadProvider<TProvider>(providerAttr);
                    if (provider != null)
                    {
                        // Providers that fail to instantiate or cast come back as null and are
                        // skipped silently.
                        result.Add(provider);
                    }
                }
            }
        }

        /// <summary>
        /// Recursive search in directory for extension libraries
        /// </summary>
        /// <param name="directory">directory for searching assemblies</param>
        private static void SearchExtensionRecursive(string directory)
        {
            try
            {
                // Subdirectories are handled before this directory's own files, so deeper
                // assemblies register first.
                if (Directory.Exists(directory) == true)
                {
                    foreach (var subdir in Directory.GetDirectories(directory))
                    {
                        SearchExtensionRecursive(subdir);
                    }
                }
                else
                {
                    // A path that does not exist is ignored without any log entry.
                    return;
                }
            }
            catch (Exception ex)
            {
                // If listing subdirectories fails, the files in this directory are still scanned
                // below.
                logger.Error("Could not recursively load extension libraries", ex);
            }

            Assembly assembly;

            try
            {
                // .dll files are scanned before .exe files in each directory.
                foreach (var pattern in new[] { "*.dll", "*.exe"})
                {
                    string[] filenames = Directory.GetFiles(directory, pattern);
                    foreach (var assemblyPath in filenames)
                    {
                        try
                        {
                            assembly = Assembly.LoadFrom(assemblyPath);

                            // Check, if assembly is compatible or has extensions
                            // for current platform version
                            if (ValidateVersions(assembly) == false)
                            {
                                continue;
                            }

                            SearchProviderTypes(assembly);
                        }
                        catch (Exception ex)
                        {
                            // One bad file is logged and skipped without stopping the scan of the
                            // remaining files.
                            logger.Warn("Could not load assembly file {0}: ", assemblyPath, ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("Error while loading Extension Libraries", ex);
            }
        }

        /// <summary>
        /// Search for extension libraires in the assembly
        /// </summary>
        /// <param name="assembly">Assembly to search for libraries</param>
        private static void SearchProviderTypes(ICustomAttributeProvider assembly)
        {
            foreach (ExtensionProviderAttribute provider in assembly.GetCustomAttributes(typeof(ExtensionProviderAttribute), true))
            {
                Type type = provider.ProviderType;
                if (type != null)
                {
                    // Duplicate detection uses Attribute.Equals, which compares field values, so
                    // the same Name and ProviderType seen again are not added twice.
                    if(providers.Contains(provider) == false)
                    {
                        logger.Info("Found extension library {0}", provider.ProviderType);
                        providers.Add(provider);

                        // Only non-public static methods are searched. A public initializer is
                        // never called.
                        var privateStatics = type.GetMethods(BindingFlags.Static | BindingFlags.NonPublic);
                        foreach (var method in privateStatics)
                        {
                            if(method.GetCustomAttributes(typeof(ExtensionTypeInitializerAttribute), false).Length > 0)
                            {
                                logger.Info("Calling extension type initializer for {0}", type);
                                // Initializers are invoked with no arguments; one that takes
                                // parameters makes Invoke throw. That exception reaches the
                                // per-file catch in SearchExtensionRecursive.
                                method.Invoke(null, new object[0]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create and initialize an instance of the provider
        /// </summary>
        /// <typeparam name="TProvider">Type of the provider class</typeparam>
        /// <param name="attribute">Description of the provider</param>
        /// <returns>Instance of the provider class</returns>
        private static TProvider LoadProvider<TProvider>(ExtensionProviderAttribute attribute)
            where TProvider : class
        {
            try
            {
                // CreateInstance needs a public parameterless constructor. A type that is not a
                // TProvider yields null through the as cast rather than throwing.
                TProvider providerInstance = attribute.ProviderType.Assembly.CreateInstance(attribute.ProviderType.FullName) as TProvider;

                if (providerInstance != null)
                {
                    logger.Info("Loaded Extension Provider {0} from type {1} ({2}).", attribute.Name, providerInstance.GetType().FullName, attribute.ProviderType.Assembly.FullName);
                }

                return providerInstance;
            }
            catch (Exception ex)
            {
                logger.Error("Could not create an instance of the Extension Provider {0}", attribute.ProviderType, ex);
            }

            return null;
        }

        /// <summary>
        /// Validate platform and assembly version. Pass, if the platform version is compatible to the
        /// required platform version range or there is no required platform version.
        /// </summary>
        /// <param name="assembly">assembly with version demands</param>
        /// <returns>true, if platform version is compatible</returns>
        private static bool ValidateVersions(Assembly assembly)
        {
            // Only the first RequiredPlatformVersionAttribute found decides the result; any others
            // are ignored.
            foreach (var attrib in assembly.GetCustomAttributes(true))
            {
                RequiredPlatformVersionAttribute requiredVersion = attrib as RequiredPlatformVersionAttribute;
                if (requiredVersion != null)
                {
                    // Both bounds are inclusive. For example, Min 2.0 and Max 2.5 accept platform
                    // 2.5.0.0.
                    bool versionMatch = WithZeros(requiredVersion.MinVersion) <= platformVersion && WithZeros(requiredVersion.MaxVersion) >= platformVersion;

                    if (versionMatch == false)
                    {
                        logger.Error(CultureInfo.InvariantCulture, "Assembly {0} was not loaded because it is not compatible with found platform version. Platform version: {1} Required: {2} - {3}",
                            assembly.GetName().Name, platformVersion, requiredVersion.MinVersion, requiredVersion.MaxVersion);
                    }

                    return versionMatch;
                }
            }

            logger.Debug(CultureInfo.InvariantCulture, "Assembly {0} was loaded but it did not provide a RequiredPlatformVersionAttribute.", assembly.GetName().Name);
            // An assembly without a version requirement is accepted.
            return true;
        }

        /// <summary>
        /// Counts missing version parts as zero, so "2.5" compares as 2.5.0.0.
        /// </summary>
        private static Version WithZeros(Version version)
        {
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }
    }
}
