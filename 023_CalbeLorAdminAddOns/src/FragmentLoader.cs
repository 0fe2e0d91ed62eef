/*
 * Unpacks each installed add-on's data-model-extension package for one model into that model's
 * folder on disk, one subfolder per add-on GUID, so that Aggregator can gather them afterwards.
 * LoadModelFragments walks all manifests. For each file of that type whose DataModel matches the
 * model name, it calls LoadSingleFragment, which fetches the file's bytes, opens them as an OPC
 * package and copies every part into the subfolder. A fragment that fails to load aborts the whole
 * run with an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Packaging;
using Sage.Common.Logging;
using CalbeLorAdmin.DBLayer.AOM;
using CalbeLorAdmin.ManifestSchema;
using CalbeLorAdmin.Util;

namespace CalbeLorAdmin.AddOns
{
    internal class FragmentLoader
    {
        private string ModelName { get; set; }

        internal FragmentLoader(string modelName)
        {
            ModelName = modelName;
        }

        /// <summary>
        /// Creates the model root if needed but does not empty it; ModelBuilder deletes the folder
        /// before calling this. Matching on DataModel is exact, case-sensitive string equality.
        /// </summary>
        internal void LoadModelFragments()
        {

            // Clean up first!
            string modelRootDir = Paths.GetModelRootPath(ModelName);
            if (!Directory.Exists(modelRootDir))
            {
                Directory.CreateDirectory(modelRootDir);
            }
            AddOnInfoHelper helper = new AddOnInfoHelper();
            IList manifests = helper.GetManifests();
            foreach (Manifest mFragment in manifests)
            {
                foreach (CalbeLorAdmin.ManifestSchema.File file in mFragment.Files)
                {
                    if (file.Type == FileType.DataModelExtension)
                    {
                        // The Type check and the cast together guard the DataModel read; a file
                        // flagged as an extension but of another class is skipped without error.
                        ModelExtensionFile extensionFile = file as ModelExtensionFile;
                        if (extensionFile != null)
                        {
                            // check the model against the required model that has to be build
                            if ((extensionFile.DataModel == ModelName))
                            {
                                // Load a single fragment
                                if (!LoadSingleFragment(mFragment.Guid, file.Path))
                                {
                                    throw new ApplicationException(string.Format("Failed to load model source file '{0}' for model '{1}", 
                                        file.Path, ModelName));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The folder is named by the add-on GUID string, which is what lets
        /// Aggregator.GatherExtensions accept it. On any exception the whole fragment folder is
        /// deleted before rethrowing, so no half-extracted fragment is left for the gather step.
        /// </summary>
        private bool LoadSingleFragment(string addOnGuid, string fragmentPath)
        {        
            bool loadResult = false;
            string modelRootDir = Paths.GetModelRootPath(ModelName);
            string fragmentDir = Path.Combine(modelRootDir, addOnGuid);
            try
            {
                Directory.CreateDirectory(fragmentDir);

                // Convert the fragment to a package based on its path
                byte[] fragmentData = AddOnInfoHelper.FileGet(addOnGuid, fragmentPath, FileType.DataModelExtension.ToString());
                MemoryStream ms = new MemoryStream(fragmentData);

                // get the package contents
                Package package = Package.Open(ms);

                // if we have any contents - extract them
                if (package != null)
                {
                    // A trailing separator is added so that the prefix test below rejects sibling
                    // folders whose names merely start with the same text; for example, root
                    // C:\M\g\ does not match C:\M\g2\x.
                    string fragmentRoot = Path.GetFullPath(fragmentDir);
                    if (!fragmentRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        fragmentRoot += Path.DirectorySeparatorChar;
                    }
                    foreach (PackagePart part in package.GetParts())
                    {
                        // Extrat the part into the fragment subdirectory
                        string fn = part.Uri.ToString().TrimStart(new char[] { '/' });
                        // GetFullPath resolves any .. segments before the containment check, so a
                        // part cannot climb out of the fragment folder unnoticed.
                        string extractedFile = Path.GetFullPath(Path.Combine(fragmentDir, fn));
                        if (!extractedFile.StartsWith(fragmentRoot, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new ApplicationException(string.Format("Package part '{0}' in model fragment '{1}' lies outside the fragment folder.",
                                part.Uri, fragmentPath));
                        }
                        // Parts are copied in 10 KB chunks. The parent directory is created first
                        // because parts can sit in nested folders such as Source subdirectories.
                        byte[] buff = new byte[10 * 1024];
                        Directory.CreateDirectory(Path.GetDirectoryName(extractedFile));
                        using (FileStream extractedFileStream = new FileStream(extractedFile, FileMode.Create, FileAccess.Write))
                        {
                            Stream partStream = part.GetStream();
                            int read = 0;
                            while ((read = partStream.Read(buff, 0, buff.Length)) > 0)
                            {
                                extractedFileStream.Write(buff, 0, read);
                            }
                            extractedFileStream.Close();
                        }
                    }
                    loadResult = true;
                }

            }
            catch
            {
                Directory.Delete(fragmentDir, true);
                throw;
            }
            return loadResult;
        }

    }
}
